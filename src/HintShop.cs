/*
 * Showing this window overwrites MMPurchase.obj, so the last shop window enabled is the one
 * closed.
 */
using UnityEngine;

//商店窗口：显示时交给MMPurchase，购买完成后由它关闭
public class HintShop : MonoBehaviour
{
    void OnEnable()
    {
        MMPurchase.obj = gameObject;
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
