using System;

/// <summary>
/// 아이템 한 줄 (Item3.xml). 클래스라서 상점, GM.DB, 목록 항목이 같은 객체를 나눠 쓴다.
/// </summary>
[Serializable]
public class ItemInfo
{
    public int ID;
    public string NAME;
    public string ICON;
    public long BUY_COST;
    public int COST_TYPE;       // 0 돈, 5 현금 결제, 6 개다래
    public float SELL_COST;
    public int TYPE;            // 0 개다래, 1 고양이, 2 먹이, 3 청소, 4 장난감, 5 캐시, 6 욕망
    public int LIKE_TOY;
    public int LIKE_FOOD;
    public float HAIR_GRAM;
    public float VALUE;
    public float AMOUNT;
    public string HAIR;
    public string PHOTO;
    public string Dialog;
    public string Text;
}
