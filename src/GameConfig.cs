/// <summary>
/// One instance, created with the class, that every caller reads settings from through Instance.
/// </summary>
public class GameConfig
{
	private static GameConfig instance = new GameConfig ();
    public static GameConfig Instance
    {
        get { return instance; }
    }

    public string lang = "cn";//配置文件的语言目录
}
