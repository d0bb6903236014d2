/*
 * Loads NpcProps.xml for the current language into npc_prop_list, mapping each NPC id to its list
 * of droppable props with integer weights. RandomNpcProp picks one drop per kill by weighted
 * random choice. Load must run before RandomNpcProp.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

using System.Xml;
using System.Xml.XPath;

public class Prop
{
    public int prop_id;
    public string name;
    public int num;
    /// <summary>
    /// An integer weight relative to the other props of the same NPC, not a percentage.
    /// </summary>
    public int ratio;
}

public class NpcProp
{
    public int npc_id;
    public List<Prop> prop_list;
    
}

public class NpcPropConfig
{
	
	private static NpcPropConfig instance = new NpcPropConfig ();
    public static NpcPropConfig Instance
    {
        get { return instance; }
    }
    
    public Hashtable npc_prop_list;
    
    //加载配置文件NpcProps.xml
    public bool Load()
    {
        string config = Utils.LoadConfig("Config/" + GameConfig.Instance.lang + "/NpcProps.xml");
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(config);
        XmlNode root = xmlDoc.ChildNodes.Item(1);
        npc_prop_list = new Hashtable();
        for (int i = 0; i < root.ChildNodes.Count; i++)
        {
            XmlNode node = root.ChildNodes.Item(i);
            NpcProp npc_prop = new NpcProp();
            npc_prop.npc_id = int.Parse(node.Attributes["NpcId"].Value);
            npc_prop.prop_list = new List<Prop>();
            for (int j = 0; j < node.ChildNodes.Count; j++)
            {
                XmlNode item = node.ChildNodes.Item(j);
                Prop prop = new Prop();
                prop.prop_id = int.Parse(item.Attributes["PropId"].Value);
                prop.name = item.Attributes["Name"].Value.ToString();
                prop.num = int.Parse(item.Attributes["Num"].Value);
                prop.ratio = int.Parse(item.Attributes["Ratio"].Value);
                npc_prop.prop_list.Add(prop);
            }
            npc_prop_list.Add(npc_prop.npc_id, npc_prop);
        }
        return true;
    }

    //根据死亡的npc_id,按比例随机决定掉落的道具
    public Prop RandomNpcProp(int npc_id) {
		if(npc_prop_list[npc_id] != null){
			NpcProp npc_prop = (NpcProp)npc_prop_list [npc_id];
			
			int ratios = 0;
			foreach (Prop prop in npc_prop.prop_list) {
				ratios += prop.ratio;
			}
			
			// Unity's integer Range excludes the upper bound, so weights 50, 30 and 20 give a roll
			// from 0 to 99.
			int random_ratio = UnityEngine.Random.Range(0,ratios);
			
			foreach (Prop prop in npc_prop.prop_list) {
				// Subtracting each weight in order picks its band: a roll of 65 passes the first
				// (65-50=15) and lands in the second, since 15-30 is negative.
				if((random_ratio - prop.ratio) < 0){
					return prop;
				}else{
					random_ratio -= prop.ratio;
				}
			}
		}
		// Also reached for an unknown NPC or when all weights are zero, since a roll of 0 never
		// falls below a weight of 0.
		return null;
	}
	
}
