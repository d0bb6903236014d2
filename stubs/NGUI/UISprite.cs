// Stand-in for NGUI's UISprite: a sprite of the UI whose alpha the game sets (only what src/ calls; nothing is drawn).
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public float alpha = 1;
}
