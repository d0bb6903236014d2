/*
 * Player health and state kept as statics, so scripts share them without an instance.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public enum PlayerState { Resurrection }

    public static float playerHP;//玩家血量
    public static PlayerState playerState;
}
