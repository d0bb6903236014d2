/*
 * Keeps the level being played in a static field that any script reads.
 */
using UnityEngine;

public class GameLevel : MonoBehaviour
{
    public static int current_level_id = 1;//当前关卡，从1开始
}
