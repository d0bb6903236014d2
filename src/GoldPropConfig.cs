/*
 * Loads GoldProps.xml for the current language into gold_prop_list, mapping each prop id to a
 * GoldProp. Each GoldProp's prop_levels table maps a level number to that level's cost and ratio,
 * and one level can be looked up by prop id and level. Load must run before any lookup.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Globalization;

using System.Xml;
using System.Xml.XPath;

public class PropLevel
{
    public int level;
    public int cost;
    public Single ratio;
}

public class GoldProp
{
    public int prop_id;//PropId
    public string name;//Name
    public int max_level;//MaxLevel
    public Single max_ratio;//MaxRatio
    public string unit;//Unit
    /// <summary>
    /// Keys are boxed int level numbers, values are PropLevel objects.
    /// </summary>
    public Hashtable prop_levels;
    
}

public class GoldPropConfig
{

	private static GoldPropConfig instance = new GoldPropConfig ();
    public static GoldPropConfig Instance
    {
        get { return instance; }
    }

    public Hashtable gold_prop_list;

    //加载配置文件
    public bool Load()
    {
        string config = Utils.LoadConfig("Config/" + GameConfig.Instance.lang + "/GoldProps.xml");
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(config);
        // Item(1) takes the document's second top-level node as root, so one node such as the XML
        // declaration must precede the root element.
        XmlNode root = xmlDoc.ChildNodes.Item(1);
        gold_prop_list = new Hashtable();
        for (int i = 0; i < root.ChildNodes.Count; i++)
        {
            XmlNode node = root.ChildNodes.Item(i);
            GoldProp gold_prop = new GoldProp();
            gold_prop.prop_id = int.Parse(node.Attributes["PropId"].Value);
            gold_prop.max_level = int.Parse(node.Attributes["MaxLevel"].Value);
            // Invariant culture makes "1.5" parse the same under any device locale.
            gold_prop.max_ratio = Single.Parse(node.Attributes["MaxRatio"].Value, CultureInfo.InvariantCulture);
            gold_prop.name = node.Attributes["Name"].Value.ToString();
            gold_prop.unit = node.Attributes["Unit"].Value.ToString();
            gold_prop.prop_levels = new Hashtable();
            for (int j = 0; j < node.ChildNodes.Count; j++)
            {
                XmlNode item = node.ChildNodes.Item(j);
                PropLevel prop_level = new PropLevel();
                prop_level.level = int.Parse(item.Attributes["Level"].Value);
                prop_level.cost = int.Parse(item.Attributes["Cost"].Value);
                prop_level.ratio = Single.Parse(item.Attributes["Ratio"].Value, CultureInfo.InvariantCulture);
                // Hashtable.Add throws on a repeated level within one prop, and the same holds for
                // repeated prop ids below, aborting the load.
                gold_prop.prop_levels.Add(prop_level.level, prop_level);
            }
            gold_prop_list.Add(gold_prop.prop_id, gold_prop);
        }
        return true;
    }

    //根据道具ID和等级来查询该配置项
    public PropLevel GetGoldPropByPropAndLevel(int prop_id, int level)
    {
        // The Hashtable indexer returns null for a missing key, so an unknown prop id or level
        // yields null rather than an exception; for example, a prop with levels 1 to 5 asked for
        // level 6 returns null.
        if (gold_prop_list[prop_id] != null)
        {
            GoldProp gold_prop = (GoldProp)gold_prop_list[prop_id];
            //查找对应等级的配置项
            if(gold_prop.prop_levels != null)
            {
                if (gold_prop.prop_levels[level] != null)
                {
                    return (PropLevel)gold_prop.prop_levels[level];
                }
            }
        }
        return null;
        
    }
}
