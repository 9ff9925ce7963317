/*
 * Runs the main room's game logic once per frame from shared static state. Buttons and other
 * managers raise public static flags, and Update checks each one, clears it and acts: opening and
 * closing popups, exchanging hair for money, collecting hairs and starting item use. Update also
 * counts down the food, cleaner and toy timers, starts the mouse event after 300 seconds of play
 * without an open popup, and redraws the top labels. Many statics are saved values, and setting
 * DataManager.saveData asks for a save. Start resets the flags and asks DBMgr to load; RoomSet
 * runs half a second later to restore timed items from the item DB.
 */
using UnityEngine;
using System.Collections.Generic;
using GooglePlayGames;

/// <summary>
/// 게임 매니저. 버튼이 올린 플래그를 Update 에서 처리하고 지운다.
/// </summary>
public class GM : MonoBehaviour
{
    // 팝업
    public GameObject shopPop;
    public GameObject infoPop;
    public GameObject itemPop;
    public GameObject makePop;
    public GameObject helpPop;
    public GameObject optionPop;
    public GameObject quitPop;
    public GameObject firstPop;
    public GameObject fullPop;
    public GameObject rewardPop;

    public CatAi catAi;
    public FeverManager feverManager;

    // 상단 표시
    public UILabel moneyText;
    public UILabel cashText;
    public UILabel hairText;

    // 저장 값
    public static long money;
    /// <summary>
    /// Special exchange spends 1 of this to double the payout.
    /// </summary>
    public static float cash;           // 개다래
    public static float hairGetGram;    // 모은 털 (g)
    /// <summary>
    /// The room counts as full when this reaches houseBuff.
    /// </summary>
    public static int hairCount;        // 방에 있는 털 개수
    public static bool gameFirstChk;
    public static int cat_01_Hairuse;
    public static int cat_02_Hairuse;
    public static int cat_03_Hairuse;
    public static int cat_04_Hairuse;
    public static int cat_05_Hairuse;
    public static int cat_06_Hairuse;
    public static int cat_07_Hairuse;
    public static int cat_08_Hairuse;
    public static int cat_09_Hairuse;
    public static int cat_10_Hairuse;
    public static int cat_11_Hairuse;
    public static int cat_12_Hairuse;
    public static int cat_13_Hairuse;
    public static int cat_14_Hairuse;
    public static int cat_15_Hairuse;
    public static int cat_16_Hairuse;
    public static int cat_17_Hairuse;
    public static int cat_18_Hairuse;
    public static int cat_19_Hairuse;
    public static int cat_20_Hairuse;
    public static int cat_21_Hairuse;
    public static int cat_22_Hairuse;
    public static int cat_23_Hairuse;
    public static int cat_24_Hairuse;
    public static int cat_25_Hairuse;
    public static int cat_26_Hairuse;
    /// <summary>
    /// These timers are in seconds. Item VALUE is in minutes, so VALUE 5 gives 300.
    /// </summary>
    public static float FoodTimer;
    public static float CleanTimer;
    public static float ToyTimer;
    /// <summary>
    /// The saved IDs let RoomSet reselect the running items after a restart.
    /// </summary>
    public static int foodId;
    public static int cleanId;
    public static int toyId;
    public static int lastPlayTimeSecond;
    public static float unityAdsTime;   // 쥐 이벤트까지 플레이 시간
    public static float carBuff;        // 교환 보너스 %
    public static float houseBuff = 30; // 방에 쌓이는 털 최대 개수
    public static bool renewReward;
    public static bool resetReward;

    /// <summary>
    /// Items keyed by ID. Reading a missing ID throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<int, ItemInfo> DB = new Dictionary<int, ItemInfo>();

    /// <summary>
    /// Spawned list entries; ListReset destroys the ones in the inventory and info lists.
    /// </summary>
    public static List<ItemScript> m_IItems = new List<ItemScript>();
    public static List<ItemScript> m_InvenCatItem = new List<ItemScript>();
    public static List<ItemScript> m_InvenDeaireItem = new List<ItemScript>();
    public static List<ItemScript> m_InvenCleanItem = new List<ItemScript>();
    public static List<ItemScript> m_InvenToyItem = new List<ItemScript>();
    public static List<ItemScript> m_InvenFoodItem = new List<ItemScript>();

    // 1 상점, 2 정보, 6 인벤토리
    public static int menuChk;
    /// <summary>
    /// One flag serves every popup: PopOpen sets it and any PopClose clears it. The mouse event
    /// only starts while it is false.
    /// </summary>
    public static bool mainPopUpOpneChk;
    public static bool MouseEvt;
    public static bool firstChk;

    public static bool shopFirstChk;
    public static bool catFirstChk;
    public static bool toyFirstChk;
    public static bool foodFirstChk;
    public static bool brushFirstChk;
    public static bool desireFirstChk;

    /// <summary>
    /// 1 normally, 2 while food is active and during the mouse event.
    /// </summary>
    public static float HairMakeTimer = 1;
    public static float catTowerBuff;
    public static float ToyUseIndex;
    public static float CleanUseIndex;
    /// <summary>
    /// Copied into CleanUseIndex when a cleaner is used, and added to every collected hair.
    /// </summary>
    public static int destroyHair_Item;
    public static int hairUSe;

    // 버튼 플래그
    public static bool shopOpenOn;
    public static bool shopCloseOn;
    public static bool InfoPopOpen;
    public static bool InfoPopClose;
    public static bool itemOpenOn;
    public static bool itemCloseOn;
    public static bool makeOpenOn;
    public static bool makeCloseOn;
    public static bool makeCancle;
    public static bool makeNorBtn;
    public static bool makeSpBtn;
    public static bool helpOpenOn;
    public static bool helpCloseOn;
    public static bool optionOpenOn;
    public static bool optionCloseOn;
    public static bool soundOn;
    public static bool soundOff;
    public static bool firstPopChk;
    public static bool destroyHair;
    public static bool hairCountResetChk;
    public static bool foodUse;
    public static bool cleanUse;
    public static bool toyUse;
    public static bool quitPopYes;
    public static bool quitPopNo;
    public static bool achivmentOn;
    public static bool leaderBdOn;
    public static bool logoutOn;

    /// <summary>
    /// Keeps the full-room popup from reopening every frame.
    /// </summary>
    private bool fullPopChk;

    void Start()
    {
        // Statics outlive scene loads, so stale presses from before are cleared here.
        shopOpenOn = false;
        shopCloseOn = false;
        InfoPopOpen = false;
        InfoPopClose = false;
        itemOpenOn = false;
        itemCloseOn = false;
        makeOpenOn = false;
        makeCloseOn = false;
        makeCancle = false;
        makeNorBtn = false;
        makeSpBtn = false;
        helpOpenOn = false;
        helpCloseOn = false;
        optionOpenOn = false;
        optionCloseOn = false;
        soundOn = false;
        soundOff = false;
        firstPopChk = false;
        destroyHair = false;
        hairCountResetChk = false;
        foodUse = false;
        cleanUse = false;
        toyUse = false;
        quitPopYes = false;
        quitPopNo = false;
        achivmentOn = false;
        leaderBdOn = false;
        logoutOn = false;
        shopFirstChk = false;
        catFirstChk = false;
        toyFirstChk = false;
        foodFirstChk = false;
        brushFirstChk = false;
        desireFirstChk = false;
        menuChk = 0;
        mainPopUpOpneChk = false;
        MouseEvt = false;

        // Asks DBMgr to load the item data and saved values.
        DBMgr.loadData = true;

        if (gameFirstChk == false)
            PopOpen(firstPop);

        // 아이템 DB 를 불러온 뒤 방을 되살린다.
        Invoke("RoomSet", 0.5f);
    }

    /// <summary>
    /// Restores the room: it brings cats in and, for each saved timer still running, reselects that
    /// item and takes its HAIR_GRAM from DB. It depends on DB being loaded first.
    /// </summary>
    void RoomSet()
    {
        hairUSe = hairCount;
        catAi.RoomInCat();

        if (CleanTimer > 0)
        {
            CleanObjMgr._selectedCleanId = cleanId;
            CleanObjMgr.cleanUseChk = true;
            CleanUseIndex = DB[cleanId].HAIR_GRAM;
        }
        if (ToyTimer > 0)
        {
            ToyObjMgr._selectedToyId = toyId;
            ToyObjMgr.toyUseChk = true;
            ToyUseIndex = DB[toyId].HAIR_GRAM;
        }

        SoundMgr.norBgmOn = true;
    }

    /// <summary>
    /// Each flag is cleared before it is handled, so one press acts once.
    /// </summary>
    void Update()
    {
        // 팝업
        if (shopOpenOn)
        {
            shopOpenOn = false;
            PopOpen(shopPop);
            menuChk = 1;
            ShopController.shopPopChk = true;
        }
        if (shopCloseOn)
        {
            shopCloseOn = false;
            PopClose(shopPop);
        }
        if (InfoPopOpen)
        {
            InfoPopOpen = false;
            PopOpen(infoPop);
            menuChk = 2;
            // Lists are emptied before the cat tab is requested, so the rebuild starts from
            // nothing.
            ListReset();
            ShopController.catBtnOn = true;
        }
        if (InfoPopClose)
        {
            InfoPopClose = false;
            PopClose(infoPop);
        }
        if (itemOpenOn)
        {
            itemOpenOn = false;
            PopOpen(itemPop);
            menuChk = 6;
            ListReset();
            ShopController.cleanBtnOn = true;
        }
        if (itemCloseOn)
        {
            itemCloseOn = false;
            PopClose(itemPop);
        }
        if (makeOpenOn)
        {
            makeOpenOn = false;
            PopOpen(makePop);
        }
        // Close and cancel do the same thing.
        if (makeCloseOn || makeCancle)
        {
            makeCloseOn = false;
            makeCancle = false;
            PopClose(makePop);
        }
        if (helpOpenOn)
        {
            helpOpenOn = false;
            PopOpen(helpPop);
        }
        if (helpCloseOn)
        {
            helpCloseOn = false;
            PopClose(helpPop);
        }
        if (optionOpenOn)
        {
            optionOpenOn = false;
            PopOpen(optionPop);
        }
        if (optionCloseOn)
        {
            optionCloseOn = false;
            PopClose(optionPop);
        }
        if (firstPopChk)
        {
            firstPopChk = false;
            PopClose(firstPop);
            // Saved as true so Start does not show the first popup again.
            gameFirstChk = true;
            DataManager.saveData = true;
        }

        // 털 교환
        if (makeNorBtn)
        {
            makeNorBtn = false;
            MakeMoney(1);
        }
        if (makeSpBtn)
        {
            makeSpBtn = false;
            // 개다래 1개로 두 배
            if (cash >= 1)
            {
                cash -= 1;
                MakeMoney(2);
            }
            else
            {
                EftSoundMgr.warningOn = true;
            }
        }

        // 사운드
        if (soundOn)
        {
            soundOn = false;
            SoundMgr.soundChk = true;
            SoundMgr.norBgmOn = true;
            DataManager.saveData = true;
        }
        if (soundOff)
        {
            soundOff = false;
            SoundMgr.soundChk = false;
            DataManager.saveData = true;
        }

        // 털
        if (destroyHair)
        {
            destroyHair = false;
            // 청소기로 지운 털은 목록에서 뺀다.
            CatAi.hairList.RemoveAll(h => h == null);
            if (CatAi.hairList.Count > 0)
            {
                // Collects the oldest hair, one per raised flag. For example, hairGram 2 plus
                // CleanUseIndex 1 adds 3 g.
                GameObject hair = CatAi.hairList[0];
                CatAi.hairList.RemoveAt(0);
                hairGetGram += hair.GetComponent<Hair>().hairGram + CleanUseIndex;
                hairCount--;
                Destroy(hair);
                EftSoundMgr.coinEftOn = true;
                DataManager.saveData = true;
            }
        }

        // 방이 가득 차면 한 번만 알린다.
        if (hairCount >= houseBuff)
        {
            if (!fullPopChk)
            {
                fullPopChk = true;
                PopOpen(fullPop);
                EftSoundMgr.warningOn = true;
            }
        }
        else
        {
            // Dropping below the limit re-arms the popup for the next time the room fills.
            fullPopChk = false;
        }
        if (hairCountResetChk)
        {
            hairCountResetChk = false;
            PopClose(fullPop);
            hairCount = 0;
            CatAi.clearCat = true;
        }

        // 아이템 사용
        if (foodUse)
        {
            foodUse = false;
            // Uses the item last selected in ShopController. Its VALUE in minutes becomes the
            // timer.
            ItemInfo item = DB[ShopController.selectedNum];
            foodId = item.ID;
            FoodTimer = item.VALUE * 60;
            CatObjMgr.catEatChk = true;
            // Stays 2 until FoodTimer runs out.
            HairMakeTimer = 2;
            DataManager.saveData = true;
        }
        if (cleanUse)
        {
            cleanUse = false;
            ItemInfo item = DB[ShopController.selectedNum];
            cleanId = item.ID;
            CleanTimer = item.VALUE * 60;
            CleanObjMgr._selectedCleanId = cleanId;
            CleanObjMgr.cleanUseChk = true;
            CleanUseIndex = destroyHair_Item;
            CatObjMgr.catCleanChk = true;
            DataManager.saveData = true;
        }
        if (toyUse)
        {
            toyUse = false;
            ItemInfo item = DB[ShopController.selectedNum];
            toyId = item.ID;
            ToyTimer = item.VALUE * 60;
            ToyObjMgr._selectedToyId = toyId;
            ToyObjMgr.toyUseChk = true;
            ToyUseIndex = item.HAIR_GRAM;
            CatObjMgr.catToyChk = true;
            DataManager.saveData = true;
        }

        // An overshoot is clamped to 0 and the expiry action runs once. For example, 0.02 s left
        // minus a 1/30 s frame goes below 0, so the timer becomes 0 and HairMakeTimer goes back to
        // 1.
        if (FoodTimer > 0)
        {
            FoodTimer -= Time.deltaTime;
            if (FoodTimer <= 0)
            {
                FoodTimer = 0;
                HairMakeTimer = 1;
            }
        }
        if (CleanTimer > 0)
        {
            CleanTimer -= Time.deltaTime;
            if (CleanTimer <= 0)
            {
                CleanTimer = 0;
                CleanObjMgr.cleanDelete = true;
                CleanUseIndex = 0;
            }
        }
        if (ToyTimer > 0)
        {
            ToyTimer -= Time.deltaTime;
            if (ToyTimer <= 0)
            {
                ToyTimer = 0;
                ToyObjMgr.toyDelete = true;
                ToyUseIndex = 0;
            }
        }

        // 쥐 이벤트
        if (MouseEvt == false)
        {
            // The time keeps growing while a popup is open, so the event starts on the first frame
            // after it closes.
            unityAdsTime += Time.deltaTime;
            // At 30 frames a second, 300 s is 9000 frames.
            if (unityAdsTime >= 300 && mainPopUpOpneChk == false)
            {
                unityAdsTime = 0;
                MouseEvtStart();
            }
        }

        // 종료
        if (Input.GetKeyDown(KeyCode.Escape))
            PopOpen(quitPop);
        if (quitPopYes)
        {
            quitPopYes = false;
            Application.Quit();
        }
        if (quitPopNo)
        {
            quitPopNo = false;
            PopClose(quitPop);
        }

        // 구글 플레이 게임즈
        if (achivmentOn)
        {
            achivmentOn = false;
            Social.ShowAchievementsUI();
        }
        if (leaderBdOn)
        {
            leaderBdOn = false;
            // Sends the current money as the score before showing the leaderboard.
            Social.ReportScore(money, GPGSIds.leaderboard_rich_raking, (bool success) =>
            {
                Debug.Log(" - Social:ReportScore= " + success);
            });
            Social.ShowLeaderboardUI();
        }
        if (logoutOn)
        {
            logoutOn = false;
            PlayGamesPlatform.Instance.SignOut();
        }

        // 상단 표시
        moneyText.text = string.Format("{0:#,0}", money);
        cashText.text = cash.ToString();
        // For example: "12.5 g  3 / 30".
        hairText.text = hairGetGram + " g  " + hairCount + " / " + houseBuff;
    }

    void PopOpen(GameObject pop)
    {
        pop.SetActive(true);
        mainPopUpOpneChk = true;
    }

    void PopClose(GameObject pop)
    {
        pop.SetActive(false);
        mainPopUpOpneChk = false;
        // Closing any popup also resets the menu to 0.
        menuChk = 0;
    }

    // 모은 털을 돈으로: 자동차 보너스 % 를 더한다.
    void MakeMoney(int rate)
    {
        // Example: 150 g at rate 2 with carBuff 10 gives 150 * 2 * 110 / 100 = 330. The cast
        // truncates, so 10.7 g at rate 1 gives 10, and all the hair is spent.
        money += (long)(hairGetGram * rate * (100 + carBuff) / 100);
        hairGetGram = 0;
        EftSoundMgr.coinEftOn = true;
        DataManager.saveData = true;
    }

    // 정보창, 인벤토리 목록을 지우고 ShopController 가 다시 만든다.
    void ListReset()
    {
        // DestroyImmediate removes the entries within this frame, before the rebuild that
        // catListAdd asks for. Unity's Destroy would wait until the end of the frame.
        foreach (List<ItemScript> list in new List<ItemScript>[] { m_InvenCatItem, m_InvenDeaireItem, m_InvenCleanItem, m_InvenToyItem, m_InvenFoodItem })
        {
            foreach (ItemScript item in list)
                if (item != null)
                    DestroyImmediate(item.gameObject);
            list.Clear();
        }
        // m_IItems is only emptied; its objects are not destroyed here.
        m_IItems.Clear();
        ShopController.catListAdd = true;
    }

    void MouseEvtStart()
    {
        MouseEvt = true;
        rewardPop.SetActive(true);
        FeverManager.feverStart = true;
        FeverMgr2.fever2Start = true;
        CatObjMgr.catDanceEnd = false;

        // The upper bound is exclusive, so each of the three fevers has an equal chance.
        int fever = Random.Range(1, 4);
        if (fever == 1)
            CatObjMgr.fever1Chk = true;
        else if (fever == 2)
            CatObjMgr.fever2Chk = true;
        else
            CatObjMgr.fever3Chk = true;

        SoundMgr.mouseBgmOn = true;
        HairMakeTimer = 2;
        // Ends the event 10 seconds later, which is 300 frames.
        Invoke("MouseEvtEnd", 10);
    }

    void MouseEvtEnd()
    {
        FeverMgr2.fever2End = true;
        CatObjMgr.catDanceEnd = true;
        feverManager.gameObject.SendMessage("FeverEnd");
        SoundMgr.norBgmOn = true;
        // Hair production goes back to the normal rate when the event ends.
        HairMakeTimer = 1;
    }
}
