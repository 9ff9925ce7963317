/*
 * Turns button presses into requests: each public handler only sets one or more static bool flags
 * on other components, and those components act on them later. CatAi.Update shows the pattern: it
 * checks its flags each frame, clears them, then acts. The popup "open" handlers for shop, info,
 * make and inventory are ignored while GM.MouseEvt is true. Several handlers raise more than one
 * flag at once, for example closing the shop popup or clearing the brush item state, and the help
 * and option popups also request a save through DBMgr.
 */
using UnityEngine;

public class ButtonMg : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
    }

    public void CiButtonOn()
    {
    }

    //택티브씬전환

    public void TitleOn()
    {
        TitleScene.titleBtn = true;
    }

    public void PrologOn()
    {
        PlorogScene.titleBtn = true;
    }

    public void ScreenTouch()
    {
        CatObjMgr.firstTouchChk = true;
    }

	public void HairTouch()
	{
		GM.destroyHair = true;
	}

    #region 상점버튼

    public void CleanButtonOn()
    {
        // The clean, toy and food buttons each raise their category flag, close the shop popup and
        // clear ItemPopController.item_Brush, so switching category also drops the brush item
        // state.
        ShopController.cleanBtnOn = true;
        ShopPopController.shopPopClose = true;
        ItemPopController.item_Brush = false;

    }

    public void ToyButtonOn()
    {
        ShopController.toyBtnOn = true;
        ShopPopController.shopPopClose = true;
        ItemPopController.item_Brush = false;
    }

    public void FoodButtonOn()
    {
        ShopController.foodBtnOn = true;
        ShopPopController.shopPopClose = true;
        ItemPopController.item_Brush = false;
    }

    public void CatButtonOn()
    {
        // Unlike the clean, toy and food buttons, the cat, desire and brush buttons leave
        // ItemPopController.item_Brush as it is and only close the shop popup.
        ShopController.catBtnOn = true;
        ShopPopController.shopPopClose = true;
    }

    public void DesireButtonOn()
    {
        ShopController.desireBtnOn = true;
        ShopPopController.shopPopClose = true;
    }

    public void BrushButtonOn()
    {

        ShopController.brushBtnOn = true;
        ShopPopController.shopPopClose = true;
    }

    public void ShopPopClose()
    {
        // Closing is signalled twice: GM gets a close request, and ShopPopController gets its own
        // close flag.
        GM.shopCloseOn = true;
        ShopPopController.shopPopClose = true;
        ItemPopController.item_Brush = false;
    }

    public void ShopPopOpen()
    {
        // The request is dropped while GM.MouseEvt is true. InfoPopOpen, MakePopOpen and
        // ItemPopOpen use the same gate, but HelpPopOpen and OptionPopOpen do not.
        if (GM.MouseEvt == false)
            GM.shopOpenOn = true;
    }

    #endregion

    #region 정보버튼

    public void InfoPopClose()
    {
        GM.InfoPopClose = true;
    }

    public void InfoPopOpen()
    {
        if (GM.MouseEvt == false)
            GM.InfoPopOpen = true;
    }

    #endregion

    #region 제작버튼

    public void MakePopClose()
    {
        GM.makeCloseOn = true;
    }

    public void MakePopOpen()
    {
        if (GM.MouseEvt == false)
            GM.makeOpenOn = true;
    }

    public void MakeNormal()
    {
        GM.makeNorBtn = true;
    }

    public void MakeSpacail()
    {
        GM.makeSpBtn = true;
    }

    public void MakeCancle()
    {
        GM.makeCancle = true;
    }

    #endregion

    #region FirstPopUp

    public void StartPopClose()
    {
        GM.firstPopChk = true;
    }

    #endregion


    #region 인벤토리버튼

    public void ItemPopClose()
    {
        // Closing the inventory also clears item_Brush and raises inven_Close_Chk, so
        // ItemPopController sees the close as well as GM.
        GM.itemCloseOn = true;
        ItemPopController.item_Brush = false;
        ItemPopController.inven_Close_Chk = true;

    }

    public void ItemPopOpen()
    {
        if (GM.MouseEvt == false)
            GM.itemOpenOn = true;
    }

    #endregion

    #region 헬프버튼

    public void HelpPopClose()
    {
        GM.helpCloseOn = true;
    }

    public void HelpPopOpen()
    {
        GM.helpOpenOn = true;
       
        // Opening help also requests a save, as OptionPopOpen does.
        DBMgr.saveData = true;
       
    }

    //비디오 보상 보기
    public void MouseGetVungle()
    {
        VungleRewardPopController.MouseGetVungleOn = true;
    }

    //비디오보상팝업닫기
    public void MouseGetVungleClose()
    {
        VungleRewardPopController.MousePopClose = true;
    }


    #endregion

    #region 왼쪽버튼
    public void AchvmentOn()
    {
        GM.achivmentOn = true;
    }
    #endregion

    #region 리더보드버튼

    public void LeaderBdOn()
    {
        GM.leaderBdOn = true;
    }

    #endregion

    #region 오른쪽버튼

    public void LogOut()
    {
        GM.logoutOn = true;
    }

    #endregion

    #region 종료버튼

    public void Quit_Yes()
    {
        GM.quitPopYes = true;
    }

    public void Quit_No()
    {
        GM.quitPopNo = true;
    }

    #endregion

    #region 조건확인 버튼
    public void CatUseBtn()
    {
        // CatAi.Update clears this flag on its next frame and calls UseCat_New, which spawns the
        // selected shop cat.
        CatAi.catfreeChk = true;
    }

    public void RoomInCat()
    {
        // CatAi.Update clears this flag, marks the selected item "n", requests a save and rebuilds
        // every placed cat.
        CatAi.roomInCat = true;
    }

    public void CatInfoClose()
    {
        InfoPopController.popClose = true;
    }

    #endregion

    #region 옵션팝업버튼

    public void OptionPopClose()
    {
        GM.optionCloseOn = true;
    }

    public void OptionPopOpen()
    {
        GM.optionOpenOn = true;
       
        DBMgr.saveData = true;
        
    }

    public void SoundOnBtn()
    {
        GM.soundOn = true;
    }

    public void SoundOffBtn()
    {
        GM.soundOff = true;
    }
    #endregion

    #region 캣타워버튼

    public void CatTowerBtn()
    {
        // Only the flag is set here; BGController performs the tower removal.
        BGController.catTowerDelete = true;
    }
    
    public void TowerPopClose()
    {
        InfoPopController.desirePopClose = true;
    }

    #endregion

    #region 확장성 팝업 -  기본값 0으로 초기화시키기
    public void HairCountReset()
    {
        // Only raises GM's reset request; the count itself is not touched here.
        GM.hairCountResetChk = true;
    }

    #endregion
}
