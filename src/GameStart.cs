/*
 * Loads every config table and then the player's save, once, when the start object wakes.
 */
using UnityEngine;

//第一个场景的启动脚本：加载配置，创建并读取用户数据
public class GameStart : MonoBehaviour
{
    void Awake()
    {
        LevelConfig.Instance.Load();
        GoldPropConfig.Instance.Load();
        MoneyPropConfig.Instance.Load();
        MoneyGoldConfig.Instance.Load();
        NpcPropConfig.Instance.Load();
        // Creating comes before reading so that a fresh folder has a save to read.
        GameData.Instance.CreateUserData();
        GameData.Instance.ReadUserData();
    }
}
