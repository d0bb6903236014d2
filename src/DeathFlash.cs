using UnityEngine;

public class DeathFlash : MonoBehaviour
{
    public UISprite deadthSprite;
    private float deathFlash1;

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
                deathFlash1 = Mathf.PingPong(Time.time * 3, 1); 

                deadthSprite.alpha = deathFlash1;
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
