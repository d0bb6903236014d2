/*
 * Game state, the shield count and the skill flag are statics shared by all scripts.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public enum GameState { run, GameOver }

    public static GameState gameState;
    public static int shieldProp;//护盾道具
    public static bool useSkill;

    //按玩家设置的音效音量播放声音
    public static void PlayMusic(AudioClip clip)
    {
        // new Vector3() is all zeros, so every clip plays at the world origin.
        AudioSource.PlayClipAtPoint(clip, new Vector3(), UserData.Instance.user_setting.sound_volume);
    }
}
