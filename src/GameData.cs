/*
 * Persists the UserData singleton as XML in UserData.xml under Utils.getDataPath(). CreateUserData
 * seeds a first-run profile and writes it only when the file is absent. WriteUserData overwrites
 * the file from UserData.Instance, and ReadUserData parses the file and replaces
 * UserData.Instance. The serializer is always built for the UserData type, and text passes through
 * UTF-8 in both directions.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Xml; 
using System.Xml.Serialization;

public class GameData
{

	private static GameData instance = new GameData ();
    public static GameData Instance
    {
        get { return instance; }
    }
    
	private string UTF8ByteArrayToString(Byte[] characters)
	{    
		System.Text.UTF8Encoding encoding=new System.Text.UTF8Encoding(); 
		return encoding.GetString(characters); 
	} 
	
	private Byte[] StringToUTF8ByteArray(string pXmlString) 
	{ 
		var encoding=new UTF8Encoding(); 
		return encoding.GetBytes(pXmlString); 
	} 
	
	// xmlSerializer позволяет экземпляру класса сохраняться в виде XML-документа 
	private string SerializeObject(object pObject) 
	{ 
		MemoryStream memoryStream=new MemoryStream(); 

		// The serializer targets UserData whatever object is passed, so only UserData instances
		// serialize here.
		XmlSerializer xs=new XmlSerializer(typeof(UserData)); 
		//XmlTextWriter,使用常规XML用于编写流，流包含文本，在.Net Framework,通过Stream类表达流 
		XmlTextWriter xmlTextWriter=new XmlTextWriter(memoryStream,Encoding.UTF8); 
		//将XmlTextWriter与给定对象序列化 
		xs.Serialize(xmlTextWriter,pObject); 
		
		return UTF8ByteArrayToString(memoryStream.ToArray()); 
	} 
	
	/// <summary> 
	/// 反序列化获得对象 
	/// </summary> 
	private object DeserializeObject(string pXmlizedString) 
	{ 
		XmlSerializer xs=new XmlSerializer(typeof(UserData)); 
		MemoryStream memoryStream=new MemoryStream(StringToUTF8ByteArray(pXmlizedString)); 
		return xs.Deserialize(memoryStream); 
	} 

	//创建用户数据 
	public void CreateUserData()
	{
        string fileName = Utils.getDataPath () + "/UserData.xml";
        FileInfo fi = new FileInfo(fileName);
        if (fi.Exists)
        {
            // An existing file means a profile already exists, so seeding is skipped and no gold
            // or props are added twice.
            return;
        }
        
        UserData.Instance.AddGold(1800);//初始1800金币  
        
        foreach (DictionaryEntry de in MoneyPropConfig.Instance.money_prop_list)
        {
            MoneyProp p = (MoneyProp)de.Value;
            // Each configured money prop starts at count 2 with its configured ratio.
            UserData.Instance.AddUserProp(p.prop_id, 2, p.ratio);
        } 
        
        StreamWriter writer = new StreamWriter(fileName, false);
        string data = SerializeObject(UserData.Instance);	
		// The file is already opened and truncated before this check, so an empty result still
		// leaves an empty file.
		if (data.Length > 0)
		{
			writer.Write(data);
		}
		writer.Close();
	}
	
	/// <summary> 
	/// 将UserData实例化对象的数据写到userdata.xml中 
	/// </summary> 
	public void WriteUserData()
	{
		string fileName = Utils.getDataPath () + "/UserData.xml";
        
        StreamWriter writer = new StreamWriter(fileName, false);
        string data = SerializeObject(UserData.Instance);
        if (data.Length > 0)
        {
            writer.Write(data);
        }
        writer.Close();
	}
	
	//从文件中读取并反序列化 
	public void ReadUserData()
	{
		// FileMode.Open requires the file to exist, so CreateUserData or WriteUserData must have
		// run first.
		string fileName = Utils.getDataPath () + "/UserData.xml";
		using FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
        using StreamReader reader = new StreamReader(fs);
        string data = reader.ReadToEnd();
        // Assigning a new instance means references to the old UserData held elsewhere stop
        // reflecting saved state.
        UserData.Instance = (UserData)DeserializeObject(data);

		Debug.Log("player_gold_num = " + UserData.Instance.player_gold_num);
	}

} 
