/*
 * Loads MoneyGolds.xml for the current language into money_gold_list, keyed by each entry's Id,
 * and finds entries by id, by price or by product id. Load must run before any lookup. The two
 * search methods scan the table in Hashtable order and return the first match.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Globalization;
using System.Linq;

using System.Xml;
using System.Xml.XPath;

public class MoneyGold
{
    public int id;//Id
    public string name;//Name
    public int gold;//Gold
    public Double money;//Money
    public string money_unit;//MoneyUnit
    public string gold_unit;//GoldUnit
    public Double usd;//USD
    public string product_id;//ProductId
    public string desc;//Desc

    /// <summary>
    /// Declared without override, so it runs only when called through a MoneyGold-typed reference.
    /// </summary>
    public string ToString()
    {
        return "MoneyGold : id = " + id + " ,name =  " + name + " ,gold =  " + gold + " ,money =  " + money + " ,money_unit =  " + money_unit + " ,usd =  " + usd + " ,product_id =  " + product_id + " ,desc =  " + desc;
    }
}

public class MoneyGoldConfig
{
	private static MoneyGoldConfig instance = new MoneyGoldConfig ();
    public static MoneyGoldConfig Instance
    {
        get { return instance; }
    }

    public Hashtable money_gold_list;

    //加载配置文件MoneyGolds.xml
    public bool Load()
    {
        string config = Utils.LoadConfig("Config/" + GameConfig.Instance.lang + "/MoneyGolds.xml");
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(config);
        // Item(1) takes the second top-level node as root, so one node such as the XML declaration
        // must precede the root element.
        XmlNode root = xmlDoc.ChildNodes.Item(1);
        money_gold_list = new Hashtable();
        for (int i = 0; i < root.ChildNodes.Count; i++)
        {
            XmlNode node = root.ChildNodes.Item(i);
            MoneyGold money_gold = new MoneyGold();
           //装载xml节点封装到类中
            money_gold.id = int.Parse(node.Attributes["Id"].Value);
            money_gold.name = node.Attributes["Name"].Value.ToString();
            money_gold.gold = int.Parse(node.Attributes["Gold"].Value);
            money_gold.money = Double.Parse(node.Attributes["Money"].Value, CultureInfo.InvariantCulture);
            money_gold.money_unit = node.Attributes["MoneyUnit"].Value.ToString();
            money_gold.gold_unit = node.Attributes["GoldUnit"].Value.ToString();
            money_gold.usd = Double.Parse(node.Attributes["USD"].Value, CultureInfo.InvariantCulture);
            money_gold.product_id = node.Attributes["ProductId"].Value.ToString();
            money_gold.desc = node.Attributes["Desc"].Value.ToString();
            // Hashtable.Add throws on a repeated Id, aborting the load.
            money_gold_list.Add(money_gold.id, money_gold);
        }
        return true;
    }

    //根据购买物品的id取得获取物品的相关信息
    public MoneyGold getMoneyGoldByItemId(int item_id)
    {
        // Returns null when no entry has this id.
        return (MoneyGold)money_gold_list[item_id];
    }

    //根据购买物品的费用，取得获取物品的相关信息
    public MoneyGold getMoneyGoldByMoneyCode(int money) {
        foreach (DictionaryEntry de in money_gold_list) {
            MoneyGold money_gold = (MoneyGold)de.Value;
            // The int is widened to double and must match exactly: 6 matches 6.0, but nothing
            // matches 5.99.
            if (money == money_gold.money) {
                return money_gold;
            }
        }

        return null;
    }

    //根据物品产品id,取得获取物品的相关信息
    public MoneyGold getMoneyGoldByProductId(string product_id) {
		foreach (DictionaryEntry de in money_gold_list) {
			MoneyGold money_gold = (MoneyGold)de.Value;
			// This is a substring match: a stored product id of "X1234Y" matches a query of
			// "1234", so the query need not be the full id.
			if(money_gold.product_id.Contains(product_id)){
				return money_gold;
			}
		}
		return null;
	}
}
