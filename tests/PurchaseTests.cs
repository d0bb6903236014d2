/*
 * Calls MMPurchase's billing callback for each kind of shop and checks what the save file then
 * holds. Every test starts a game in a new temp folder and builds a UI parent holding an OpenLibao
 * child and a shop window. It then reads the save back through Game.Saved, so the assertions see
 * only what was written.
 */
using UnityEngine;
using Xunit;

public class PurchaseTests
{
    private GameObject openLibao;

    public PurchaseTests()
    {
        Game.Start();
    }

    //the billing service's call after a paid order, with the shop window TShop open beside OpenLibao
    private UserData Buy<TShop>(string paycode) where TShop : MonoBehaviour, new()
    {
        GameObject ui = new GameObject("UI");
        openLibao = new GameObject("OpenLibao");
        openLibao.transform.parent = ui.transform;
        GameObject window = new GameObject("Shop");
        window.transform.parent = ui.transform;
        window.AddComponent<TShop>();

        // Result:true marks the order as paid.
        MMPurchase.mm.onMMBillingFinish("Paycode:" + paycode + "|OrderCPOrderId:1|TXID:1|Result:true");

        Assert.False(window.activeSelf);
        return Game.Saved();
    }

    [Fact]
    public void UnlockingLevelTwo()
    {
        UserData.Instance.AddLockedLevel(2, 1);
        Assert.False(Buy<LevelShop>("30000001").isLockedLevel(2, 1));
    }

    [Fact]
    public void APropItemAddsFourWithItsRatio()
    {
        UserData.Instance.AddUserProp(14, 0, 0.1f);
        UserProp prop = Buy<HintShop>("30000014").GetUserProp(14);
        // The 2 props held at the start plus the 4 bought make 6. The ratio ends at 0.8 rather
        // than the 0.1 set before buying.
        Assert.Equal(6, prop.num);
        Assert.Equal(0.8f, prop.ratio);
    }

    [Fact]
    public void ReviveBringsThePlayerBack()
    {
        UIManager.gameState = UIManager.GameState.GameOver;
        UIManager.shieldProp = 0;
        UIManager.useSkill = false;
        // Each of these is set opposite to what a revive sets, so every assert below shows a
        // change.
        Time.timeScale = 0;
        Buy<ReviveShop>("30000010");
        Assert.Equal(PlayerManager.PlayerState.Resurrection, PlayerManager.playerState);
        Assert.Equal(UIManager.GameState.run, UIManager.gameState);
        Assert.Equal(1, UIManager.shieldProp);
        Assert.True(UIManager.useSkill);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheGiftPackAddsTwoOfEachPropAndItsGoldAndHidesItsButton()
    {
        UserData saved = Buy<MoneyGoldShop>("30000016");
        Assert.All(new[] { 11, 12, 14, 15 }, id => Assert.Equal(4, saved.GetUserProp(id).num));
        // 1800 starting gold plus 5000 makes 6800; each prop goes from 2 to 4.
        Assert.Equal(6800, saved.player_gold_num);
        Assert.False(openLibao.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("OpenLibao"));
    }

    [Fact]
    public void AGoldPackAddsItsGold()
    {
        // 1800 starting gold plus 2000 makes 3800.
        Assert.Equal(3800, Buy<MoneyGoldShop>("30000002").player_gold_num);
    }

    [Fact]
    public void AnUnknownPayCodeAddsNothing()
    {
        // Gold stays at the starting 1800, and each prop stays at 2.
        UserData saved = Buy<MoneyGoldShop>("40000002");
        Assert.Equal(1800, saved.player_gold_num);
        Assert.All(saved.user_props_list, p => Assert.Equal(2, p.num));
    }

    [Fact]
    public void PayCodeLookUps()
    {
        Assert.Equal(12, MMPurchase.getMoneyGoldIdByPayCode("30000012"));
        Assert.Equal(3, MMPurchase.getMoneyCodeByPayCode("30000003"));
        // An unmatched pay code gives null rather than an id.
        Assert.Null(MMPurchase.getMoneyGoldIdByPayCode("30000099"));
    }
}
