/*
 * Handles a reward from static flags: when MouseGetVungleOn is set, Update shows entry 92's icon
 * and name, adds one cash, shows the box effect and schedules ClosePop in four seconds;
 * MousePopClose closes at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class VungleRewardPopController : MonoBehaviour
{
    public GameObject _rewardPop;
    public GameObject _rewardBtn;
    public GameObject _closeBtn;
    public GameObject _boxEft;

    public UISprite icon;
    public UILabel nameText;

    public static bool MouseGetVungleOn = false;
    public static bool MousePopClose = false;


    private List<int> RewardList = new List<int>();

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(MouseGetVungleOn == true)
        { // 보상 받았을시
            icon.spriteName = GM.DB[92].ICON;
            nameText.text = GM.DB[92].NAME;

            GM.cash += 1;

            _boxEft.SetActive(true);
            _rewardPop.SetActive(false);
            // Clearing this here drops any close request raised in the same frame, so the effect
            // stays for the full delay.
            MousePopClose = false;
            Invoke("ClosePop", 4);
            MouseGetVungleOn = false;
        }

        if(MousePopClose == true)
        {
            MousePopClose = false;
            ClosePop();
        }
	}

    void ClosePop()
    {
        DBMgr.saveData = true;
        _boxEft.SetActive(false);
        _rewardPop.SetActive(false);
        GM.MouseEvt = false;

    }
}
