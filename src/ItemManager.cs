/// <summary>
/// 아이템 목록: ID로 ShopController.itemDB 와 GM.DB 에 같은 객체를 넣는다.
/// </summary>
public class ItemManager
{
    public static ItemManager INSTANCE = new ItemManager();

    public void AddItem(ItemInfo item)
    {
        ShopController.itemDB[item.ID] = item;
        GM.DB[item.ID] = item;
    }

    public int GetItemsCount()
    {
        return ShopController.itemDB.Count;
    }

    public ItemInfo GetItem(int id)
    {
        return ShopController.itemDB[id];
    }
}
