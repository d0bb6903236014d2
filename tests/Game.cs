using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    //starts the game as the first scene does: a new run (a new player unless the folder already holds a save)
    public static string Start(string dataPath = null)
    {
        Application.persistentDataPath = dataPath ?? Directory.CreateTempSubdirectory().FullName;
        UserData.Instance = (UserData)Activator.CreateInstance(typeof(UserData), true);
        new GameObject("GameStart").AddComponent<GameStart>();
        new GameObject("MMPurchase").AddComponent<MMPurchase>();
        Engine.Frame();
        return Application.persistentDataPath;
    }

    //what the save file holds: read into a new run's data
    public static UserData Saved()
    {
        UserData.Instance = (UserData)Activator.CreateInstance(typeof(UserData), true);
        GameData.Instance.ReadUserData();
        return UserData.Instance;
    }
}
