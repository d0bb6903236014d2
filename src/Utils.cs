/*
 * Resolves the save folder and reads config text from the streaming assets folder.
 */
using UnityEngine;
using System.IO;

public class Utils
{
    //存放UserData.xml的目录
    public static string getDataPath()
    {
        // Makes sure the folder exists before UserData.xml is written there; this does nothing
        // when the folder is already there.
        Directory.CreateDirectory(Application.persistentDataPath);
        return Application.persistentDataPath;
    }

    //读取StreamingAssets下的配置文件
    public static string LoadConfig(string path)
    {
        return File.ReadAllText(Path.Combine(Application.streamingAssetsPath, path));
    }
}
