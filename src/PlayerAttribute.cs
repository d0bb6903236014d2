//玩家属性，随UserData一起保存
public class PlayerAttribute
{
}
