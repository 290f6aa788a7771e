using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SaveFilesTest
{
    [Fact]
    public void FirstStartWritesTheDefaultsAndKeepsChangedFiles()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName + "/data";
        string saveData = Application.persistentDataPath + "\\SaveData\\";
        Host.AddScene("MainMenu", () => new GameObject("SaveData").AddComponent<CreateSaveDataFiles>());
        SceneManager.LoadScene("MainMenu");
        Host.RunFrame(0.1f);
        Assert.Equal(new[] { "1", "0", "6", "6" }, File.ReadAllLines(saveData + "shop_stats.txt"));
        Assert.Equal(new[] { "0", "0", "1", "0", "0" }, File.ReadAllLines(saveData + "shop_design.txt"));
        Assert.Equal(new string('1', 11), string.Concat(File.ReadAllLines(saveData + "tutorials_to_show.txt")));

        File.WriteAllLines(saveData + "shop_stats.txt", new[] { "2.5", "1", "3", "4" });
        SceneManager.LoadScene("MainMenu");
        Host.RunFrame(0.1f);
        Assert.Equal(new[] { "2.5", "1", "3", "4" }, File.ReadAllLines(saveData + "shop_stats.txt"));
    }
}
