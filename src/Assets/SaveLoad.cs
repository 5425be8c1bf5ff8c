/*
 * Persists the answer choices as JSON in SD.json under the persistent data path. Shortly after
 * start it reads that file into the assigned SaveData and pushes the choices back onto the
 * choosers. When no file exists, it makes a fresh SaveData on a child object instead. On quit it
 * refreshes the SaveData from the choosers and writes it out, replacing the file.
 */
using System.IO;
using UnityEngine;


public class SaveLoad : MonoBehaviour
{
    public static SaveLoad instance;
    private string path;

    public string[] loaded;

    #region 🌠 ⬤ JSON ⬤ 🌠
    [Header("------ JSON ------")]
    public SaveData saveData;
    private string jsonPath;
    private string jsonPersistentPath;
    #endregion

    #region 🔰 ⬤ AWAKE ⬤ 🔰
    private void Awake()
    {
        if (instance == null)
            instance = this;
        else
            Destroy(this);

        path = Application.persistentDataPath + @"/Data.txt";



        #region 🌠 ⬤ JSON ⬤ 🌠
        jsonPath = Application.persistentDataPath + Path.AltDirectorySeparatorChar + "SD.json";
        jsonPersistentPath = Application.persistentDataPath + Path.AltDirectorySeparatorChar + "SD.json";
        #endregion
    }
    #endregion
    #region 🔰 ⬤ START ⬤ 🔰
    private void Start()
    {
        // The short delay gives AnswerSheet.Start time to create the choosers before saved choices
        // are applied to them.
        Invoke("Load_JSON", 0.1f);
    }
    #endregion
    #region 🔰 ⬤ UPDATE ⬤ 🔰
    private void Update()
    {
    }
    #endregion

    #region 🌠 ⬤ JSON ⬤ 🌠
    private void Save_JSON()
    {
        if (saveData != null)
        {
            saveData.Update_Data();

            string json = JsonUtility.ToJson(saveData);
            using (StreamWriter streamWriter = new StreamWriter(jsonPath))
            {
                streamWriter.Write(json);
            }
        }
    }
    private void Load_JSON()
    {
        Debug.Log("JSON Path to look for saves at is :\n" + jsonPath);
        if (File.Exists(jsonPath))
        {
            Debug.Log("File Exists! Doing Load_JSON(" + jsonPath + ")");
            using (StreamReader reader = new StreamReader(jsonPath))
            {
                string json = reader.ReadToEnd();
                // This fills the fields of the existing component instead of creating a new one,
                // so the data lands where Apply_Data_To_Game reads it.
                JsonUtility.FromJsonOverwrite(json, saveData);
                saveData.Apply_Data_To_Game();
            }
        }
        else
        {
            Debug.Log("No file exists at " + jsonPath + ", so can't Load_JSON() -- Creating a new SaveData!");
            var cleanSaveDataGO = new GameObject("NoPreviousFound-Clean_SaveData");
            cleanSaveDataGO.transform.SetParent(this.transform);
            var possibleCleanSaveData = cleanSaveDataGO.AddComponent<SaveData>();
            // Replacing saveData here gives Save_JSON on quit a component to fill and write, even
            // when none was assigned.
            if (possibleCleanSaveData != null)
                saveData = possibleCleanSaveData;
        }
    }


    private void OnApplicationQuit()
    {
        Save_JSON();
    }
    #endregion
}
