/*
 * Each test builds a fresh scene with Scene.Load and checks one thing: the row layout, that a row
 * keeps only its first choice, that quitting writes the choices to SD.json, or that a saved file
 * is restored on load. Before every test the constructor resets state that would otherwise carry
 * over: Application.Quit empties the player loop's static lists, the save file is deleted, and
 * both static instance fields are cleared.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Each row's choice is stored as an option index, with -1 where nothing was chosen, so
    /// clicking 1 B and 3 D puts 1 in the first slot and 3 in the third.
    /// </summary>
    const string saved = "{\"choices\":[\"1\",\"-1\",\"3\",\"-1\",\"-1\"]}";
    static readonly string path = Path.Combine(Application.persistentDataPath, "SD.json");

    public JobTests()
    {
        Application.Quit();
        File.Delete(path);
        AnswerSheet.instance = null;
        SaveLoad.instance = null;
    }

    [Fact]
    public void StartLaysOutFiveNumberedRows()
    {
        var sheet = Scene.Load();
        var rows = Scene.Rows(sheet);
        Assert.Equal(Enumerable.Range(0, 5).Select(i => "AnswerThingy_" + i), rows.Select(r => r.gameObject.name));
        Assert.Equal(Enumerable.Range(1, 5).Select(i => i + "."), rows.Select(Scene.Title));
        Assert.Equal(500f, sheet.resizeable.sizeDelta.y);
    }

    [Fact]
    public void AnswerTakesTheFirstChoiceOnly()
    {
        var sheet = Scene.Load();
        var row = Scene.Rows(sheet)[0];
        Scene.Click(sheet, "1 B");
        // This calls Options_Chosen directly and skips Scene.Click's interactable check, so the
        // assertions show that the chooser itself ignores a second choice.
        row.Options_Chosen(row.buttons[2]);
        Assert.Equal(1, row.choiceMade);
        Assert.Equal(Color.green, row.buttons[1].colors.normalColor);
        Assert.All(row.buttons.Where((b, i) => i != 1), b => Assert.True(!b.interactable && b.colors.disabledColor == Color.red));
    }

    [Fact]
    public void QuitSavesEveryRowThroughTheCleanSaveData()
    {
        var sheet = Scene.Load();
        Assert.Equal("NoPreviousFound-Clean_SaveData", SaveLoad.instance.saveData.gameObject.name);
        Scene.Click(sheet, "1 B");
        Scene.Click(sheet, "3 D");
        sheet.Quit_App();
        Assert.Equal(saved, File.ReadAllText(path));
    }

    [Fact]
    public void RestoreShowsSavedChoicesAndLeavesOthersOpen()
    {
        File.WriteAllText(path, saved);
        var rows = Scene.Rows(Scene.Load());
        Assert.Equal(new[] { 1, -1, 3, -1, -1 }, rows.Select(r => r.choiceMade));
        Assert.Equal(Color.green, rows[2].buttons[3].colors.normalColor);
        Assert.All(rows[1].buttons, b => Assert.True(b.interactable));
    }
}
