/*
 * Drives the shop's buy popup from static flags that other scripts set: each frame, Update hides
 * BuyPop when a close is requested and shows it when any open flag is set, clearing each flag it
 * acts on. Start hides the popup and drops any pending close.
 */
using UnityEngine;

public class ShopPopController : MonoBehaviour
{

    public GameObject BuyPop;
    public GameObject SuccesPop;
    public UILabel succesMsg;

    public static bool Buy_YesButtonChk = false;

    public static bool shopPopClose = false;


    public static bool cleanPopOpen = false;
    public static bool brushPopOpen = false;
    public static bool toyPopOpen = false;
    public static bool foodPopOpen = false;
    public static bool catPopOpen = false;
    public static bool desirePopOpen = false;

    public static bool InfoPopOnChk = false;
    public static bool infoCatPopOnChk = false;
    public static bool infoDesirePopOnChk = false;


    // Use this for initialization
    void Start()
    { // 시작시 팝창 닫혀있기
        BuyPop.SetActive(false);
        shopPopClose = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Close runs before the opens, so if a close and an open arrive in the same frame the
        // popup ends up shown.
        if(shopPopClose == true)
        { // 팝창 닫기
            BuyPop.SetActive(false);
            shopPopClose = false;
        }
        // Only the first set open flag in this chain is consumed per frame; any others stay set
        // and reopen the popup on later frames.
        if (catPopOpen == true)
        {
            BuyPop.SetActive(true);
            catPopOpen = false;
        }
        else if (brushPopOpen == true)
        { // 브러쉬 팝창 오픈
            BuyPop.SetActive(true);
            brushPopOpen = false;
        }
        else if (cleanPopOpen == true)
        { // 청소 팝창 오픈
            BuyPop.SetActive(true);
            cleanPopOpen = false;
        }
        else if(toyPopOpen == true)
        { // 토이 팝창 오픈
            BuyPop.SetActive(true);
            toyPopOpen = false;
        }
        else if(foodPopOpen == true)
        { // 푸드 팝창 오픈
            BuyPop.SetActive(true);
            foodPopOpen = false;
        }
        else if (desirePopOpen == true)
        { // 욕구 팝창 오픈
            BuyPop.SetActive(true);
            desirePopOpen = false;
        }
    }


    // 팝창 닫기 딜레이
    void PopCloseDelay()
    {
        SuccesPop.SetActive(false);

    }
}
