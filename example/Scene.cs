// Does the Unity player's part, as Unity's scenes are not written: builds the scene that the scripts expect,
// runs it past the load, prints the sheet, and turns each typed line "ROW OPTION" into a click.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    public static void Main()
    {
        var sheet = Load();
        Print(sheet);
        string line;
        // The loop ends when input runs out (ReadLine gives null) or at the line quit, and
        // Quit_App runs after either one.
        while ((line = Console.ReadLine()) != null && line != "quit")
        {
            Click(sheet, line);
            Print(sheet);
        }
        sheet.Quit_App();
    }

    public static AnswerSheet Load()
    {
        var prefab = new GameObject("AnswerThingy");
        new GameObject("Text AnswerThingy Title").AddComponent<TextMeshProUGUI>().transform.SetParent(prefab.transform);
        foreach (var option in new[] { "A", "B", "C", "D" })
            new GameObject(option).AddComponent<Button>().transform.SetParent(prefab.transform);
        // The chooser is added last, so its title and four buttons are already attached when
        // AddComponent sends it Awake.
        prefab.AddComponent<OneTimeChooser>();

        var canvas = new GameObject("Canvas");
        var content = new GameObject("Content");
        content.transform.SetParent(canvas.transform);
        var sheet = canvas.AddComponent<AnswerSheet>();
        sheet.answerThingyPrefab = prefab;
        sheet.answerThingiesParent = content.transform;
        sheet.resizeable = (RectTransform)content.transform;

        var saveLoad = new GameObject("SaveLoad");
        // SaveData is assigned only after AddComponent has sent SaveLoad its Awake, so that Awake
        // runs before this assignment.
        saveLoad.AddComponent<SaveLoad>().saveData = saveLoad.AddComponent<SaveData>();
        // This runs about ten frames of 0.02 s, enough for each behaviour's Start and first
        // Updates and for any Invoke due within 0.2 s.
        Player.Run(0.2f);
        return sheet;
    }

    public static void Click(AnswerSheet sheet, string line)
    {
        // Split() cuts on whitespace, so 1 B gives two words and clicks option B of the row titled
        // 1.; a line with any other word count, an unknown title or option, or an already disabled
        // button changes nothing.
        var words = line.Split();
        foreach (var chooser in Rows(sheet))
        {
            var button = chooser.transform.Find(words[^1])?.GetComponent<Button>();
            if (words.Length == 2 && Title(chooser) == words[0] + "." && button && button.interactable)
                chooser.Options_Chosen(button);
        }
    }

    static void Print(AnswerSheet sheet)
    {
        // A chosen option shows in brackets and a disabled one between dashes, so after 1 B the
        // first row reads 1. -A- [B] -C- -D-.
        foreach (var chooser in Rows(sheet))
            Console.WriteLine(Title(chooser) + " " + string.Join(" ", chooser.buttons.Select((b, i) =>
                i == chooser.choiceMade ? "[" + b.gameObject.name + "]" : b.interactable ? b.gameObject.name : "-" + b.gameObject.name + "-")));
    }

    /// <summary>
    /// Rows come depth-first, in the order they were attached under the content object.
    /// </summary>
    public static OneTimeChooser[] Rows(AnswerSheet sheet) => sheet.answerThingiesParent.GetComponentsInChildren<OneTimeChooser>();

    public static string Title(OneTimeChooser chooser) => chooser.transform.Find("Text AnswerThingy Title").GetComponent<TextMeshProUGUI>().text;
}
