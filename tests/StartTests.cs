/*
 * Checks that a first start writes a default save and that a later start in the same folder reads
 * it back instead of replacing it.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstStartCreatesTheSaveAndALaterStartKeepsIt()
    {
        string dataPath = Game.Start();

        UserData saved = Game.Saved();
        Assert.Equal(1800, saved.player_gold_num);
        Assert.Equal(new[] { 11, 12, 14, 15 }, saved.user_props_list.Select(p => p.prop_id).OrderBy(id => id));
        Assert.All(saved.user_props_list, p => Assert.Equal(2, p.num));
        Assert.Equal(1.5f, saved.user_props_list.Single(p => p.prop_id == 12).ratio);

        // 1800 minus 800 is saved as 1000, and the restart must show that value.
        saved.AddGold(-800);
        GameData.Instance.WriteUserData();
        Game.Start(dataPath);
        Assert.Equal(1000, UserData.Instance.player_gold_num);
    }
}
