/*
 * Loads Levels.xml for the current language into a three-level tree. Levels are keyed by LevelId,
 * each holds sub-levels keyed by SubLevelId, and each of those holds NPC entries keyed by NpcId.
 * The class also computes which level and sub-level follow a given pair, and looks levels and
 * sub-levels up by id. Load must run before the lookups.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Globalization;

using System.Xml;
using System.Xml.XPath;

public class LevelInfo
{
    public int level_id;
    public string level_name;
    public int sub_level_num;
    public Single wave_interval;
    public Hashtable sub_levels;
    
}

public class SubLevelInfo
{
    public int sub_level_id;
    public string sub_level_name;
    public int wave_num;
    public int npc_num;
    public float wave_interval;
    public Hashtable npcs;
}

public class NpcInfo
{
    public int npc_id;
    public Single blood;
    public Single damage;
    public int num;
    public int boss;
}

public class LevelConfig {
	
	public int levels_num;
	
	public Hashtable levels;
	
	/// <summary>
	/// Sub-level count at which getNextLevelAndSubLevelId rolls over to the next level; it is fixed
	/// here, not read from the loaded sub_level_num.
	/// </summary>
	public int max_sub_level_num = 3;
	
	private static LevelConfig instance = new LevelConfig ();
    public static LevelConfig Instance
    {
        get { return instance; }
    }
	
    //加载配置文件
    public bool Load() {
		string config = Utils.LoadConfig ("Config/" + GameConfig.Instance.lang + "/Levels.xml");
		XmlDocument xmlDoc = new XmlDocument ();
		xmlDoc.LoadXml (config);
		// Item(1) takes the second top-level node as root, which assumes one node such as the XML
		// declaration comes first.
		XmlNode root = xmlDoc.ChildNodes.Item (1);
        levels_num = root.ChildNodes.Count;
		levels = new Hashtable ();
		for (int i=0; i<root.ChildNodes.Count; i++) {
			XmlNode node = root.ChildNodes.Item(i);
			LevelInfo level = new LevelInfo();
			level.level_id = int.Parse(node.Attributes["LevelId"].Value);
			level.level_name = node.Attributes["Name"].Value.ToString();
			level.sub_level_num = node.ChildNodes.Count;
			level.sub_levels = new Hashtable();
			// WaveInterval is read at both level and sub-level; parsing with the invariant culture
			// keeps "0.5" valid under any locale.
			level.wave_interval = Single.Parse(node.Attributes["WaveInterval"].Value, CultureInfo.InvariantCulture);
			for(int j=0; j<node.ChildNodes.Count; j++)
			{
				XmlNode sub_node = node.ChildNodes.Item(j);
				SubLevelInfo sub_level = new SubLevelInfo();
				sub_level.sub_level_id = int.Parse(sub_node.Attributes["SubLevelId"].Value);
				sub_level.sub_level_name = sub_node.Attributes["Name"].Value.ToString();
				sub_level.npc_num = int.Parse(sub_node.Attributes["NpcNum"].Value);
				sub_level.wave_num = int.Parse(sub_node.Attributes["WaveNum"].Value);
				sub_level.wave_interval = Single.Parse(sub_node.Attributes["WaveInterval"].Value, CultureInfo.InvariantCulture);
                sub_level.npcs = new Hashtable();
                
                //NPC信息
                for (int m = 0; m < sub_node.ChildNodes.Count; m++)
                {
                    XmlNode item = sub_node.ChildNodes.Item(m);
                    NpcInfo npc = new NpcInfo();
                    npc.npc_id = int.Parse(item.Attributes["NpcId"].Value);
                    npc.blood = Single.Parse(item.Attributes["Blood"].Value, CultureInfo.InvariantCulture);
                    npc.damage = Single.Parse(item.Attributes["Damage"].Value, CultureInfo.InvariantCulture);
                    npc.num = int.Parse(item.Attributes["Num"].Value);
                    npc.boss = int.Parse(item.Attributes["Boss"].Value);
                    // Hashtable.Add throws on a repeated NpcId within a sub-level, just as on
                    // repeated sub-level or level ids, so one duplicate aborts the whole load.
                    sub_level.npcs.Add(npc.npc_id, npc);
                }
                
				level.sub_levels.Add(sub_level.sub_level_id, sub_level);
			}
            levels.Add(level.level_id, level);
		}
        return true;
	}

	//根据当前关卡的id和子关卡id取得下一关卡的id和子关卡id
	public Hashtable getNextLevelAndSubLevelId(int currentLevelId,int currentSubLevelId)
	{
		Hashtable list = new Hashtable ();
		int nextLevelId = 0;
		int nextSubLevelId = 0;
		// Traced with max_sub_level_num 3: (0,0) gives (1,1), (2,0) gives (2,1), (1,2) gives (1,3)
		// and (1,3) gives (2,1). A pair with level 0 but a nonzero sub-level matches no branch and
		// yields (0,0). The levels table is not consulted, so the last level's final sub-level
		// still yields level + 1.
		if(currentLevelId == 0 && currentSubLevelId == 0)
		{
			nextLevelId = 1;
			nextSubLevelId = 1;
		} 
		else if(currentLevelId != 0) 
		{
			if(currentSubLevelId == 0)
			{
				nextLevelId = currentLevelId;
				nextSubLevelId = currentSubLevelId + 1;
			}
			else
			{
				if(currentSubLevelId == max_sub_level_num)
				{
					nextLevelId = currentLevelId + 1;
					nextSubLevelId = 1;
				}
				else
				{
					nextLevelId = currentLevelId;
					nextSubLevelId = currentSubLevelId + 1;
				}
			}
		}
		list.Add("next_level_id", nextLevelId);
		list.Add("next_sub_level_id", nextSubLevelId);
		return list;
	}

	public LevelInfo getLevel(int level_id)
	{
		return (LevelInfo)levels [level_id];
	}

	public SubLevelInfo getSubLevel(int level_id,int sub_level_id)
	{
		// An unknown level_id makes getLevel return null and this dereference throw; an unknown
		// sub_level_id just returns null.
		return (SubLevelInfo)getLevel (level_id).sub_levels [sub_level_id];
	}

}
