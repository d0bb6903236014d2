/*
 * Exercises UserData's gold, prop, progress, locked-level and volume methods on a newly started
 * game, where the player holds 1800 gold and 2 each of props 11, 12, 14 and 15. The last test
 * writes the save and reads it into a new instance to check that every field comes back.
 */
using Xunit;

public class UserDataTests
{
    private readonly UserData user;

    public UserDataTests()
    {
        Game.Start();
        user = UserData.Instance;
    }

    [Fact]
    public void GoldAndProps()
    {
        // 1800 plus 200 makes 2000.
        user.AddGold(200);
        Assert.Equal(2000, user.player_gold_num);

        // Adding a prop not yet held (7) creates it with the given count.
        Assert.Equal(3, user.AddUserProp(7, 3, 1.2f).num);
        // With no ratio given, the held ratio of 1.5 stays; giving one replaces it.
        UserProp held = user.AddUserProp(12, 1);
        Assert.Equal(3, held.num);
        Assert.Equal(1.5f, held.ratio);
        Assert.Equal(2.5f, user.AddUserProp(12, 1, 2.5f).ratio);

        // Prop 12 now holds 4, so taking 3 leaves 1. Asking for 2 more gives null and leaves the
        // count at 1.
        Assert.Equal(1, user.SubUserProp(12, 3).num);
        Assert.Null(user.SubUserProp(12, 2));
        Assert.Equal(1, user.GetUserProp(12).num);
        Assert.Null(user.GetUserProp(8));
    }

    [Fact]
    public void Progress()
    {
        // Marking 1-2 after 2-1 leaves 1-3 and 2-1 passed; 2-2 and 3-1 were never marked.
        user.setPassedUserLevelAndSubLevelId(1, 3);
        user.setPassedUserLevelAndSubLevelId(2, 1);
        user.setPassedUserLevelAndSubLevelId(1, 2);
        Assert.True(user.isPassedLevelAndSubLevel(1, 3));
        Assert.True(user.isPassedLevelAndSubLevel(2, 1));
        Assert.False(user.isPassedLevelAndSubLevel(2, 2));
        Assert.False(user.isPassedLevelAndSubLevel(3, 1));

        // These read user_levels_info, which is kept apart from the passed progress above.
        Assert.False(user.ExistsLevelId(1));
        Assert.False(user.ExistsLevelAndSubLevelId(1, 1));
        UserLevelInfo level = new UserLevelInfo { level_id = 1 };
        user.user_levels_info.Add(level);
        // A second level with id 1 isn't added, so there is still only one entry.
        user.user_levels_info.Add(new UserLevelInfo { level_id = 1 });
        level.Add(new UserSubLevelInfo { level_id = 1, sub_level_id = 2 });
        Assert.Single(user.user_levels_info.passed_levels);
        Assert.True(user.ExistsLevelId(1));
        Assert.True(user.ExistsLevelAndSubLevelId(1, 2));
        Assert.False(user.ExistsLevelAndSubLevelId(1, 1));
    }

    [Fact]
    public void LockedLevels()
    {
        // The first add returns false and the add after an unlock returns true, yet both leave 2-1
        // locked. Unlocking 3-1, which was never locked, returns false.
        Assert.False(user.AddLockedLevel(2, 1));
        Assert.True(user.isLockedLevel(2, 1));
        Assert.True(user.UnLockLevel(2, 1));
        Assert.False(user.isLockedLevel(2, 1));
        Assert.True(user.AddLockedLevel(2, 1));
        Assert.True(user.isLockedLevel(2, 1));
        Assert.False(user.isLockedLevel(3, 1));
        Assert.False(user.UnLockLevel(3, 1));
    }

    [Fact]
    public void TheSaveGivesTheSameDataBack()
    {
        user.AddGold(7);
        user.AddUserProp(14, 3, 0.9f);
        user.setPassedUserLevelAndSubLevelId(1, 2);
        UserLevelInfo level = new UserLevelInfo { level_id = 1 };
        level.Add(new UserSubLevelInfo { level_id = 1, sub_level_id = 2 });
        user.user_levels_info.Add(level);
        user.AddLockedLevel(2, 1);
        user.setSoundVolume(0.25f);
        user.setMusicVolume(0.5f);
        // Written here and read into a fresh instance by Game.Saved.
        GameData.Instance.WriteUserData();

        UserData saved = Game.Saved();
        // 1800 plus 7 makes 1807; prop 14 goes from 2 to 5 and keeps its 0.9 ratio.
        Assert.Equal(1807, saved.player_gold_num);
        Assert.Equal(5, saved.GetUserProp(14).num);
        Assert.Equal(0.9f, saved.GetUserProp(14).ratio);
        Assert.True(saved.isPassedLevelAndSubLevel(1, 2));
        Assert.False(saved.isPassedLevelAndSubLevel(1, 3));
        Assert.True(saved.ExistsLevelAndSubLevelId(1, 2));
        Assert.True(saved.isLockedLevel(2, 1));
        Assert.Equal(0.25f, saved.user_setting.sound_volume);
        Assert.Equal(0.5f, saved.user_setting.music_volume);
    }
}
