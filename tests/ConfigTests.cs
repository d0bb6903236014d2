/*
 * Checks the config tables that GameStart loads: the levels and their waves, gold and money props,
 * shop items with their pay codes, and NPC drops. The constructor starts a new game, so every test
 * reads freshly loaded tables. The culture test reloads them under a German locale to show that
 * decimal values come out the same.
 */
using System.Globalization;
using System.Collections;
using Xunit;

public class ConfigTests
{
    public ConfigTests()
    {
        Game.Start();
    }

    [Fact]
    public void LevelsAndTheirWavesComeFromLevelsXml()
    {
        Assert.Equal(2, LevelConfig.Instance.levels_num);
        Assert.Equal(3, LevelConfig.Instance.getLevel(2).sub_level_num);
        SubLevelInfo sub_level = LevelConfig.Instance.getSubLevel(1, 3);
        Assert.Equal("1-3", sub_level.sub_level_name);
        Assert.Equal(4f, sub_level.wave_interval);
        // npcs gives back untyped items, hence the cast; index 3 is the fourth NPC of sub-level
        // 1-3.
        Assert.Equal(1, ((NpcInfo)sub_level.npcs[3]).boss);
    }

    /// <summary>
    /// Level 0 or sub-level 0 leads to 1-1. Sub-level 1-2 leads to 1-3. After 1-3, the last of
    /// level 1's sub-levels, comes 2-1.
    /// </summary>
    [Theory]
    [InlineData(0, 0, 1, 1)]
    [InlineData(1, 0, 1, 1)]
    [InlineData(1, 2, 1, 3)]
    [InlineData(1, 3, 2, 1)]
    public void NextLevelAndSubLevel(int level, int sub_level, int next_level, int next_sub_level)
    {
        Hashtable next = LevelConfig.Instance.getNextLevelAndSubLevelId(level, sub_level);
        // Both sides compare as objects, so the Hashtable must hold boxed ints for these checks to
        // pass.
        Assert.Equal(next_level, next["next_level_id"]);
        Assert.Equal(next_sub_level, next["next_sub_level_id"]);
    }

    [Fact]
    public void GoldPropCostAndRatioByLevel()
    {
        PropLevel prop_level = GoldPropConfig.Instance.GetGoldPropByPropAndLevel(2, 2);
        Assert.Equal(900, prop_level.cost);
        Assert.Equal(1.4f, prop_level.ratio);
        // Prop 2 has no third level, and prop 99 doesn't exist, so both lookups give null.
        Assert.Null(GoldPropConfig.Instance.GetGoldPropByPropAndLevel(3, 3));
        Assert.Null(GoldPropConfig.Instance.GetGoldPropByPropAndLevel(99, 1));
    }

    [Fact]
    public void MoneyPropsByIdAndByName()
    {
        Assert.Equal("护盾", MoneyPropConfig.Instance.getMoneyPropByPropId(14).name);
        // Each name in turn maps to its own prop id, in the order given.
        Assert.Equal(new[] { 15, 11, 14, 12 },
            new[] { "FirePower", "FixBox", "Shield", "Speed" }.Select(n => MoneyPropConfig.Instance.getMoneyPropByPropName(n).prop_id));
        Assert.Null(MoneyPropConfig.Instance.getMoneyPropByPropName("Laser"));
    }

    [Fact]
    public void ShopItemsByIdPriceAndPayCode()
    {
        Assert.Equal(12000, MoneyGoldConfig.Instance.getMoneyGoldByItemId(3).gold);
        Assert.Equal(15, MoneyGoldConfig.Instance.getMoneyGoldByMoneyCode(8).id);
        Assert.Equal(10, MoneyGoldConfig.Instance.getMoneyGoldByProductId("30000010").id);
        // Money code 7 and product 40000001 match no item.
        Assert.Null(MoneyGoldConfig.Instance.getMoneyGoldByMoneyCode(7));
        Assert.Null(MoneyGoldConfig.Instance.getMoneyGoldByProductId("40000001"));
    }

    [Fact]
    public void DecimalsReadTheSameOnACommaLocale()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma, so a parse that followed the current culture would
        // read the dot as a group separator.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Game.Start();
        }
        finally
        {
            // Restored in finally, so a failed start doesn't leave later tests on the German
            // culture.
            CultureInfo.CurrentCulture = culture;
        }
        Assert.Equal(4.5f, LevelConfig.Instance.getSubLevel(1, 2).wave_interval);
        Assert.Equal(1.4f, GoldPropConfig.Instance.GetGoldPropByPropAndLevel(2, 2).ratio);
        Assert.Equal(1.5f, MoneyPropConfig.Instance.getMoneyPropByPropId(12).ratio);
        Assert.Equal(0.3, MoneyGoldConfig.Instance.getMoneyGoldByItemId(2).usd);
    }

    [Fact]
    public void NpcDropsAreWeightedPicksOfThatNpcsProps()
    {
        // 300 weighted draws are expected to turn up exactly props 11, 14 and 15 for NPC 3; an
        // unknown NPC gives null.
        var drops = Enumerable.Range(0, 300).Select(_ => NpcPropConfig.Instance.RandomNpcProp(3).prop_id).ToList();
        Assert.Equal(new[] { 11, 14, 15 }, drops.Distinct().OrderBy(id => id));
        Assert.Null(NpcPropConfig.Instance.RandomNpcProp(99));
    }
}
