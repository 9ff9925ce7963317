/*
 * Opens and closes the cat popup and the desire popup when other code sets the request flags.
 * Update checks each flag every frame and clears it before acting, so a request takes effect once.
 * The cat popup also sets ItemScript.popChk while it is open.
 */
using UnityEngine;

/// <summary>
/// 정보창의 고양이 팝업과 욕망(타워) 팝업을 플래그로 열고 닫는다.
/// </summary>
public class InfoPopController : MonoBehaviour
{
    public GameObject catPop;
    public GameObject desirePop;

    public static bool catUseChk;
    public static bool popClose;
    public static bool desireOpenChk;
    public static bool desirePopClose;
    public static int desireNum;
    public static bool _InvenSelectYesOn;

    /// <summary>
    /// Static flags outlive the object, so Start clears them. desireNum is left as it is.
    /// </summary>
    void Start()
    {
        catUseChk = false;
        popClose = false;
        desireOpenChk = false;
        desirePopClose = false;
        _InvenSelectYesOn = false;
    }

    void Update()
    {
        if (catUseChk)
        {
            catUseChk = false;
            catPop.SetActive(true);
            // 팝업이 열린 동안 다른 항목 선택은 막는다.
            ItemScript.popChk = true;
        }
        if (popClose)
        {
            popClose = false;
            catPop.SetActive(false);
            ItemScript.popChk = false;
        }
        if (desireOpenChk)
        {
            desireOpenChk = false;
            desirePop.SetActive(true);
        }
        if (desirePopClose)
        {
            desirePopClose = false;
            desirePop.SetActive(false);
        }
    }

    // 인벤토리 아이템 사용 버튼
    public void InvenSelectYes()
    {
        _InvenSelectYesOn = true;
    }
}
