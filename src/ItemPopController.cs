using UnityEngine;

public class ItemPopController : MonoBehaviour {

    // 아이템 판매 확인 창 - 평범한 창
    public GameObject _itemExam_Normal;

    // 아이템 판매 확인 창 - 빗 창
    public GameObject _itemExam_Brush;

    // 아이템 정보 창
    public GameObject _itemInfoPop;

    // 아이템의 종류가 빗일때
    public static bool item_Brush;

    // 아이템 종류에 따른 iteminventory 의 슬롯 배경 이미지 구분
    public static bool item_Slot_Bg_Clean;
    public static bool item_Slot_Bg_Toy;
    public static bool item_Slot_Bg_Food;

    // 인벤토리 창 on/off
    public static bool inven_Open_Chk;
    public static bool inven_Close_Chk;
    // Use this for initialization
    void Start () {
        // Statics outlive the scene, so they are reset here on load.
        item_Brush                = false;

        item_Slot_Bg_Clean        = false;
        item_Slot_Bg_Toy          = false;
        item_Slot_Bg_Food         = false;

        inven_Open_Chk            = false;
        inven_Close_Chk           = false;
    }
	
	// Update is called once per frame
	void Update () {
        // Exactly one sale window is shown every frame, following item_Brush, overriding any other
        // activation.
        if( item_Brush == true)
            {
            _itemExam_Brush.SetActive(true);
            _itemExam_Normal.SetActive(false);

            }else{

            _itemExam_Brush.SetActive(false);
            _itemExam_Normal.SetActive(true);
                
            }

        // The open and close flags are one-shot requests cleared after use; if both are set in one
        // frame, close runs last and the popup ends hidden.
        if (inven_Open_Chk == true)
        {
            _itemInfoPop.SetActive(true);
            inven_Open_Chk = false;
        }
        if (inven_Close_Chk == true)
        {
            _itemInfoPop.SetActive(false);
            inven_Close_Chk = false;
        }

    }
}
