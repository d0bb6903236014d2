/*
 * Holds the player's persistent profile in a single UserData instance that GameData serializes to
 * XML: gold, props with counts and ratios, passed and locked levels, settings and attributes.
 * Progress is tracked two ways: as a high-water mark of the furthest level and sub-level passed,
 * and as lists of passed levels. Locks are explicit records whose absence means unlocked. Methods
 * here edit state in place and do not save; saving is left to GameData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UserLevelsInfo
{
    /// <summary>
    /// Holds at most one entry per level id, because Add skips ids already present.
    /// </summary>
    public List<UserLevelInfo> passed_levels = new List<UserLevelInfo>();

    public bool ExistsLevelId(int level_id)
    {
        foreach (UserLevelInfo ul in passed_levels)
        {
            if (ul.level_id == level_id)
            {
                return true;
            }
        }
        return false;
    }

    public void Add(UserLevelInfo user_level_info)
    {
        if (!ExistsLevelId(user_level_info.level_id))
        {
            passed_levels.Add(user_level_info);
        }
    }
}

public class UserLevelInfo
{
    public int level_id;
    /// <summary>
    /// Holds at most one entry per sub-level id, because Add skips ids already present.
    /// </summary>
    public List<UserSubLevelInfo> passed_sub_levels = new List<UserSubLevelInfo>();

    public bool ExistsSubLevelId(int sub_level_id)
    {
        foreach (UserSubLevelInfo us in passed_sub_levels)
        {
            if (us.sub_level_id == sub_level_id)
            {
                return true;
            }
        }
        return false;
    }

    public void Add(UserSubLevelInfo user_sub_level_info)
    {
        if (!ExistsSubLevelId(user_sub_level_info.sub_level_id))
        {
            passed_sub_levels.Add(user_sub_level_info);
        }
    }

}

public class UserLockedLevelInfo
{
    public int level_id;
    public int sub_level_id;
    /// <summary>
    /// Only records with isLocked true block a level; missing records read as unlocked.
    /// </summary>
    public bool isLocked; 
}

public class UserSubLevelInfo
{
    public int level_id;
    public int sub_level_id;
    public List<UserNpcInfo> killed_npcs;
    public int stars;

}

public class UserItemInfo
{
    public int item_id;
    public int num;

}

public class UserNpcInfo
{
    public int npc_id;
    public int npc_num;

}

public class UserSetting
{
    public Single sound_volume;
    public Single music_volume;

    public UserSetting()
    {
        // Volumes default to 1 for a fresh profile.
        sound_volume = 1;
        music_volume = 1;
    }
}

public class UserProp
{
    public int prop_id;
    public int num;
    public float ratio = 0;
}

public class UserData
{
    public int max_passed_level_id;
    public int max_passed_sub_level_id;
    public List<UserItemInfo> user_items_info;
    public UserLevelsInfo user_levels_info;
    public PlayerAttribute player_attribute;//玩家属性
    public int player_gold_num;//玩家金币数
    public int player_money_num;
    public UserSetting user_setting;//玩家设置
    public List<UserProp> user_props_list;//玩家道具
    public List<UserLockedLevelInfo> user_locked_level_info;
    /// <summary>
    /// Private, so instances come only from the static field below or from deserialization assigned
    /// through the Instance setter.
    /// </summary>
    private UserData()
    {
        user_items_info = new List<UserItemInfo>();
        user_levels_info = new UserLevelsInfo();
        player_attribute = new PlayerAttribute();
        user_setting = new UserSetting();
        user_props_list = new List<UserProp>();
        user_locked_level_info = new List<UserLockedLevelInfo>();
        max_passed_level_id = 0;
        max_passed_sub_level_id = 0;
        player_gold_num = 0;
        player_money_num = 0;
    }

    private static UserData instance = new UserData();
    public static UserData Instance
    {
        get { return instance; }
        // The public setter lets GameData.ReadUserData swap in the loaded profile; code holding
        // the old reference keeps editing an object that is no longer saved.
        set { instance = value; }
    }

	//设置音量大小
    public void setMusicVolume(Single volume)
    {
        user_setting.music_volume = volume;
    }

    public void setSoundVolume(Single volume)
    {
        user_setting.sound_volume = volume;
    }

    //设置已通过的最大关卡和子关卡
    public void setPassedUserLevelAndSubLevelId(int passed_level_id, int passed_sub_level_id)
    {
        // Example with max (2,3): passing (3,1) moves it to (3,1), (2,1) leaves it unchanged, and
        // (3,2) then raises the sub-level to 2. A higher level takes the given sub-level even when
        // it is smaller.
        if (passed_level_id > max_passed_level_id)
        {
            max_passed_level_id = passed_level_id;
            max_passed_sub_level_id = passed_sub_level_id;
        }
        else if (passed_level_id == max_passed_level_id && passed_sub_level_id > max_passed_sub_level_id)
        {
            max_passed_sub_level_id = passed_sub_level_id;
        }
    }

    public bool ExistsLevelId(int level_id)
    {
        foreach (UserLevelInfo ul in user_levels_info.passed_levels)
        {
            if (ul.level_id == level_id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Searches the passed_levels lists, which are separate from the high-water mark used by
    /// isPassedLevelAndSubLevel.
    /// </summary>
    public bool ExistsLevelAndSubLevelId(int level_id, int sub_level_id)
    {
        foreach(UserLevelInfo ul in user_levels_info.passed_levels)
        {
            if (ul.level_id == level_id)
            {
                foreach (UserSubLevelInfo us in ul.passed_sub_levels)
                {
                    if (us.sub_level_id == sub_level_id)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
	
    //是否已通过该关卡和子关卡
    public bool isPassedLevelAndSubLevel(int level_id, int sub_level_id)
    {
        // Decided from the high-water mark alone: with max (2,2), (1,3) counts as passed, while
        // (2,3) and (3,1) do not.
        if (level_id > max_passed_level_id)
        {
            return false;
        }
        if (level_id == max_passed_level_id && sub_level_id > max_passed_sub_level_id)
        {
            return false;
        }
        return true;
    }

    //增加金币
    public void AddGold(int gold)
    {
		Debug.Log ("前：player_gold_num　=　" + player_gold_num);
        // There is no floor or cap: a negative amount lowers the total and can take it below zero.
        player_gold_num += gold;
		Debug.Log ("后：player_gold_num　=　" + player_gold_num);
    }

    //增加道具
    public UserProp AddUserProp(int prop_id, int num, float ratio = 0)
    {
        // flag stays true until an existing entry with this prop id is found.
        bool flag = true;
        UserProp new_user_prop = new UserProp();
        for (int i = 0; i < user_props_list.Count; i++)
        {
            if (user_props_list[i].prop_id == prop_id)
            {
				Debug.Log("AddUserProp->1user_props_list[i].num = " + user_props_list[i].num + "  ,  num = " + num);
                user_props_list[i].num = user_props_list[i].num + num;
                // A ratio of 0 means keep the stored ratio, so adding 2 with ratio 0 to an entry
                // at 3 units and ratio 1.5 gives 5 units at 1.5.
                if (ratio != 0)
                {
                    user_props_list[i].ratio = ratio;
                }
                flag = false;
                new_user_prop = user_props_list[i];
				Debug.Log("AddUserProp->2up.num = " + new_user_prop.num);

            }
        }
        if (flag)
        {
            new_user_prop.prop_id = prop_id;
            new_user_prop.num = num;
            new_user_prop.ratio = ratio;
            user_props_list.Add(new_user_prop);
        }
        // Returns the updated or newly added entry, so callers can read its resulting count.
        return new_user_prop;
    }

    //减少道具
    public UserProp SubUserProp(int prop_id, int num)
    {

        for (int i = 0; i < user_props_list.Count; i++)
        {

            // Only the first entry holding enough units is reduced; asking for 3 from an entry
            // with 2 changes nothing and returns null.
            if (user_props_list[i].prop_id == prop_id && user_props_list[i].num >= num)
            {
                user_props_list[i].num -= num;
                return user_props_list[i];
            }
        }
        return null;
    }

    //得到道具
    public UserProp GetUserProp(int prop_id)
    {
        for (int i = 0; i < user_props_list.Count; i++)
        {
            if (user_props_list[i].prop_id == prop_id)
            {
                return user_props_list[i];
            }
        }
        return null;
    }

    //增加锁住的关卡和子关卡
    public bool AddLockedLevel(int level_id, int sub_level_id)
    {
        // Relocks every matching record and returns true, or appends a new locked record and
        // returns false.
        UserLockedLevelInfo new_locked_level = new UserLockedLevelInfo();
        new_locked_level.level_id = level_id;
        new_locked_level.sub_level_id = sub_level_id;
        new_locked_level.isLocked = true;
        bool flag = false;
        for (int i = 0; i < user_locked_level_info.Count; i++)
        {
            if (user_locked_level_info[i].level_id == level_id && user_locked_level_info[i].sub_level_id == sub_level_id)
            {
                user_locked_level_info[i].isLocked=true;
                flag = true;
            }
        }
        if (!flag) { 
        user_locked_level_info.Add(new_locked_level);
        }
        return flag;
    }

    //解锁关卡
    public bool UnLockLevel(int level_id, int sub_level_id)
    {
        // Only existing records are flipped; a level with no record stays unrecorded and the
        // method returns false.
        bool flag = false;
        for (int i = 0; i < user_locked_level_info.Count; i++)
        {
            if (user_locked_level_info[i].level_id == level_id && user_locked_level_info[i].sub_level_id == sub_level_id)
            {
                user_locked_level_info[i].isLocked = false;
                flag = true;
            }
        }
        return flag;
    }
	
    //检查关卡是否被锁住
    public bool isLockedLevel(int level_id, int sub_level_id)
    {
        for (int i = 0; i < user_locked_level_info.Count; i++)
        {
            if (user_locked_level_info[i].level_id == level_id && user_locked_level_info[i].sub_level_id == sub_level_id)
            {
                // The first matching record decides; no record means unlocked.
                return user_locked_level_info[i].isLocked;
            }
        }
        return false;
    }

}
