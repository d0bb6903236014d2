/*
 * Handles billing callbacks. Start builds paycode_list from the loaded MoneyGoldConfig.
 * onMMBillingFinish parses a purchase result, grants the matching reward, saves and reloads
 * UserData, then closes whichever shop component sits on the static obj. Awake publishes this
 * component as mm and keeps it across scene loads.
 */
using UnityEngine;
using System.Collections;
using System;

public class MMPurchase : MonoBehaviour
{
    #region MonoBehaviour
    /// <summary>
    /// 保存计费代码与道具或金币对应关系的变量
    /// </summary>
    public static Hashtable paycode_list;

    /// <summary>
    /// Must be set to the open shop's GameObject before a purchase completes; the callback reads
    /// its components and, for id 16, its parent.
    /// </summary>
    public static GameObject obj;
	
	public static MMPurchase mm;

    void Awake()
    {
        mm = this;
        DontDestroyOnLoad(transform.gameObject);
    }
	
	#endregion
	
    // Use this for initialization
    void Start()
    {
        // Maps MoneyGold id to product id; MoneyGoldConfig.Load must have run before this Start.
        paycode_list = new Hashtable();
        foreach (DictionaryEntry de in MoneyGoldConfig.Instance.money_gold_list)
        {
            MoneyGold money_gold = (MoneyGold)de.Value;
            paycode_list.Add(money_gold.id, money_gold.product_id);
        }
    }
	
    // Update is called once per frame
    void Update()
    {

    }
	
    /// <summary>
    ///用户成功进行购买时触发此方法
    /// </summary>
    /// <param name="message">string类型参数，用户购买成功返回的参数</param>
    public void onMMBillingFinish(string message)
    {
        Debug.Log("onMMBillingFinish message:" + message);
        //购买成功后返回的参数:Paycode:<paycode>|OrderCPOrderId:<orderid>|TXID:<txid>|Result:true
        //只有Paycode和Result两个参数有效，其余参数为无效参数
        string[] paycode_array = message.Split(new char[] { '|' });
        Hashtable paycode_hash = new Hashtable();
        foreach (string str in paycode_array)
        {
            string[] param_array = str.Split(new char[] { ':' });
            paycode_hash.Add(param_array[0], param_array[1]);
        }
        string product_id = paycode_hash["Paycode"].ToString();
        print("product_id = " + product_id); //传入的参数
        MoneyGold money_gold = MoneyGoldConfig.Instance.getMoneyGoldByProductId(product_id); // 购买物品的相关信息
		
        print("onMMBillingFinish = " + (money_gold != null ? money_gold.ToString() : "null"));

        // Zero stands for no match; every reward branch below also sits inside the null check.
        int money_gold_id = money_gold != null ? money_gold.id : 0;
		
		if (money_gold != null) {
            //解锁关卡
            if (money_gold_id == 1)
            {
                UserData.Instance.UnLockLevel(2, 1);
            }
            //购买物品
            if (money_gold_id >= 11 && money_gold_id <= 15)
            {
                print("onMMBillingFinish===================四种能力");
                int prop_id = money_gold_id;
                MoneyProp mp = MoneyPropConfig.Instance.getMoneyPropByPropId(prop_id);
                // The purchased money gold id doubles as the prop id; 4 units are added with that
                // prop's configured ratio.
                UserData.Instance.AddUserProp(prop_id, 4, mp.ratio);
            }
            //复活，在用户死亡时触发，此时会进行复活操作
            if (money_gold_id == 10)
            {
                print("onMMBillingFinish===========10========复活");
                // Restores the paused run so play resumes at normal time scale.
                UIManager.shieldProp = 1;
                PlayerManager.playerState = PlayerManager.PlayerState.Resurrection;
                UIManager.gameState = UIManager.GameState.run;
                UIManager.useSkill = true;
                Time.timeScale = 1;
            }
            //解锁礼包
            if (money_gold_id == 16)
            {
                print("onMMBillingFinish==========16=========礼包");
                // Passing -2 raises each count by 2: num >= -2 holds for any non-negative count,
                // and num -= -2 adds 2. Props with no entry get nothing.
                UserData.Instance.SubUserProp(11, -2);
                UserData.Instance.SubUserProp(12, -2);
                UserData.Instance.SubUserProp(14, -2);
                UserData.Instance.SubUserProp(15, -2);
                obj.transform.parent.FindChild("OpenLibao").gameObject.SetActive(false);
                obj.SetActive(false);
                // The stored OpenLibao flag persists across sessions.
                PlayerPrefs.SetInt("OpenLibao", 1);
            }
			
            print("购买金币 = " + money_gold.gold);
            // Gold is granted for every matched product, including the unlock, revive and gift
            // ids, using that product's configured amount.
            UserData.Instance.AddGold(money_gold.gold);//将金币的数目返回到总的数据管理中
		}
		// Writing then reading back replaces UserData.Instance with a deserialized copy; this runs
		// even when no product matched.
		GameData.Instance.WriteUserData();
        GameData.Instance.ReadUserData();//重新读取用户信息返回到配置管理器中

		MoneyGoldShop mgs = obj.GetComponent<MoneyGoldShop> ();
		if (mgs != null) {
			mgs.Close();
		} 

		LevelShop ls = obj.GetComponent<LevelShop> ();
		if (ls != null) {
			ls.Close();
		}

		HintShop hs = obj.GetComponent<HintShop> ();
		if (hs != null) {
			hs.Close();
		}

		ReviveShop rs = obj.GetComponent<ReviveShop> ();
		if (rs != null) {
			rs.Close();
		}
    }
	
    /// <summary>
    /// Reverse lookup that returns the first id whose product id equals paycode exactly, or null.
    /// With duplicate product ids, which id comes first depends on Hashtable order.
    /// </summary>
    public static object getMoneyCodeByPayCode(string paycode)
    {
        foreach (DictionaryEntry de in paycode_list)
        {
            if (paycode.Equals(de.Value.ToString()))
            {
                return de.Key;
            }
        }
        return null;
    }
	
    public static object getMoneyGoldIdByPayCode(string paycode)
    {
        foreach (DictionaryEntry de in paycode_list)
        {
            if (paycode.Equals(de.Value.ToString()))
            {
                return de.Key;
            }
        }
        return null;
    }
}
