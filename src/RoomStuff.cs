/// <summary>
/// Data of one room item.
/// </summary>
public class RoomStuff {
    public int price;
    public int purchaseOrder;
    public string requiredStuff;
    public string localizationMsgId;
}
