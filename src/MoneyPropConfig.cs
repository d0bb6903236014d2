/*
 * Loads MoneyProps.xml for the current language into money_prop_list keyed by ItemId. It finds
 * entries by prop id or by a prop name that maps to a fixed id. Load must run before any lookup.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Globalization;

using System.Xml;
using System.Xml.XPath;

public class MoneyProp{
	public int item_id;//ItemId
	public int prop_id ;//PropId
	public string name ;//Name
	public string desc ;//Desc
	public int num ;//Num
	public float ratio;//Ratio
	public int cost ;//Cost
	public string unit;//Unit

    public string ToString()
    {
        return "MoneyProp : item_id= " + item_id + "  , prop_id = " + prop_id + "  , name = " + name + "  , desc = " + desc + "  , num = " + num + "  , ratio = " + ratio+ "  , cost = " + cost + "  , unit = " + unit;
    }
	
}
public class MoneyPropConfig
{

	private static MoneyPropConfig instance = new MoneyPropConfig ();
    public static MoneyPropConfig Instance
    {
        get { return instance; }
    }
    
    public Hashtable money_prop_list;
    
	public bool Load() {
		string config = Utils.LoadConfig("Config/" + GameConfig.Instance.lang + "/MoneyProps.xml");
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(config);
		// Item(1) takes the second top-level node as root, so one node such as the XML declaration
		// must precede it.
		XmlNode root = xmlDoc.ChildNodes.Item(1);
		money_prop_list = new Hashtable();
		for (int i = 0; i < root.ChildNodes.Count; i++) {
			XmlNode node = root.ChildNodes.Item(i);
			MoneyProp money_prop = new MoneyProp();
			money_prop.item_id = int.Parse(node.Attributes["ItemId"].Value);
			money_prop.prop_id = int.Parse(node.Attributes["PropId"].Value);
			money_prop.name = node.Attributes["Name"].Value.ToString();
			money_prop.desc = node.Attributes["Desc"].Value.ToString();
			money_prop.num = int.Parse(node.Attributes["Num"].Value);
			money_prop.ratio = Single.Parse(node.Attributes["Ratio"].Value, CultureInfo.InvariantCulture);
			money_prop.cost = int.Parse(node.Attributes["Cost"].Value);
			money_prop.unit = node.Attributes["Unit"].Value.ToString();
			// Keys are item ids, not prop ids, so lookups by prop id scan the values below; a
			// repeated ItemId makes Add throw.
			money_prop_list.Add(money_prop.item_id, money_prop);
		}
		return true;
	}

    /// <summary>
    /// Linear scan that returns the first entry with this prop id in Hashtable order, or null.
    /// </summary>
    public MoneyProp getMoneyPropByPropId(int prop_id) {
		foreach (DictionaryEntry de in money_prop_list) {
			MoneyProp mp = (MoneyProp)de.Value;
			if(mp.prop_id == prop_id){
				return mp;
			}
		}
		return null;
	}

	/// <summary>
	/// Matching is case-sensitive: "Shield" gives 14, but "shield" falls to the default -1.
	/// </summary>
	public int StringToPropId(string name){
		switch(name){
			case "FirePower":
				return 15;
			case "FixBox": 
        		return 11;
			case "Shield":
        		return 14;
			case "Speed": 
        		return 12;
			default :
				return -1;
		}
	}

	public MoneyProp getMoneyPropByPropName(string name){
		// An unknown name gives -1, so the result is null unless an entry carries prop id -1.
		int prop_id = StringToPropId(name);
		return getMoneyPropByPropId (prop_id);
	}

}
