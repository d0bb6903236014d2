/*
 * Drives a low-health warning each frame by setting deadthSprite's alpha from UIManager.gameState
 * and PlayerManager.playerHP; other game states leave the alpha untouched.
 */
using UnityEngine;

public class DeathFlash : MonoBehaviour
{
    public UISprite deadthSprite;

    void Update()
    {
        if (UIManager.gameState == UIManager.GameState.run)
        {
            if (PlayerManager.playerHP <= 0)
            {
                deadthSprite.alpha = 0;
            }
            else if (PlayerManager.playerHP < 20)
            {
                // PingPong over length 1 rises from 0 to 1 and back every 2/3 second at this rate.
                deadthSprite.alpha = Mathf.PingPong(Time.time * 3, 1);
            }
            else
            {
                deadthSprite.alpha = 0;
            }
        }
        else if(UIManager.gameState == UIManager.GameState.GameOver)
        {
            deadthSprite.alpha = 0;
        }
    }
}
