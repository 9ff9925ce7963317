/*
 * Runs a cat-hair shop screen and an inventory screen made of NGUI grids, driven by static flags
 * that Update polls each frame and clears after acting on them. Shop lists are built lazily from
 * the static itemDB, keyed by item ID from 1 to allItemList. TYPE picks the grid and COST_TYPE
 * picks the payer: 0 draws on GM.money and 6 on GM.cash. SelectItem and InfoSelectItem store the
 * tapped entry in m_cCurScript and its ID in selectedNum, and the purchase and use branches of
 * Update key on that ID. Each purchase raises saveing and schedules PopCloseDelay, which requests
 * a save, hides the popup and lowers saveing, so the next purchase waits for that close.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

[SerializeField]
public class ShopController : MonoBehaviour
{
    //아이템 유목별 빈오브젝트
    public GameObject m_objItem;

    /// <summary>
    /// Prefab templates that NGUITools.AddChild clones into the shop grids: m_catItem for TYPE 1,
    /// m_foodItem for TYPE 2, m_cleanItem for TYPE 3, m_toyItem for TYPE 4, m_brushItem for TYPE 5
    /// and m_desireItem for TYPE 6.
    /// </summary>
    public GameObject m_catItem;

    public GameObject m_cleanItem;

    public GameObject m_toyItem;

    public GameObject m_foodItem;

    public GameObject m_brushItem;

    public GameObject m_desireItem;

    /// <summary>
    /// Inventory templates: DefultItem clones i_catItem and i_desireItem, and InvenReset clones
    /// i_cleanItem, i_toyItem and i_foodItem.
    /// </summary>
    public GameObject i_catItem;

    public GameObject i_foodItem;

    public GameObject i_cleanItem;

    public GameObject i_toyItem;

    public GameObject i_brushItem;

    public GameObject i_desireItem;

    /// <summary>
    /// Result popup for every purchase attempt, including shortfalls and already-owned items; only
    /// PopCloseDelay hides it again.
    /// </summary>
    public GameObject SuccesPop;

    // 아이템 구매 성공 메세지 
    #region Shop Item Gameobject
    //아이템 타입에 맞는 회색 오브젝트 
    public GameObject CleanObj;

    /// <summary>
    /// Under menuChk 1, a tab press in Update turns the pressed tab's panel on and the other five
    /// off.
    /// </summary>
    public GameObject BrushObj;

    public GameObject ToyObj;

    public GameObject FoodObj;

    public GameObject CatObj;

    public GameObject DesireObj;
    #endregion

    #region Inven Item Gameobject
    // 인벤토리에 들어 있단 고양이
    public GameObject i_catObj;

    /// <summary>
    /// Under menuChk 2, i_catObj and i_desireObj are switched as a pair. Under menuChk 6, the
    /// i_inven_* panels follow the clean, toy, food and brush tabs.
    /// </summary>
    public GameObject i_desireObj;

    public GameObject i_inven_cleanObj;

    public GameObject i_inven_brushObj;

    public GameObject i_inven_foodObj;

    public GameObject i_inven_toyObj;
    #endregion

    //상점 스크롤
    #region Shop UIScrollView
    public UIScrollView m_cleanscrollView;

    /// <summary>
    /// Each scroll view has ResetPosition called right after its grid repositions, so a rebuilt or
    /// revisited list is shown from its start.
    /// </summary>
    public UIScrollView m_catScrollView;

    public UIScrollView m_toyScrollView;

    public UIScrollView m_foodScrollView;

    public UIScrollView m_brushScrollView;

    public UIScrollView m_desireScrollView;
    #endregion

    //인벤 스크롤
    #region Inven UIScrollView
    public UIScrollView m_InfoCatScrollView;

    public UIScrollView m_InfoCleanScrollView;

    public UIScrollView m_InfoToyScrollView;

    public UIScrollView m_InfoFoodScrollView;

    public UIScrollView m_InfoDesireScrollView;
    #endregion

    // 상점 유아이 그리드 
    #region Shop UIGrid
    public UIGrid m_grid_clean;

    /// <summary>
    /// Shop grids that act as parents for cloned entries; Reposition lays out the children again
    /// after each one is added.
    /// </summary>
    public UIGrid m_grid_cat;

    public UIGrid m_grid_toy;

    public UIGrid m_grid_food;

    public UIGrid m_grid_brush;

    public UIGrid m_grid_desire;
    #endregion

    //인벤 UIGrid
    #region Inven UIGrid
    public UIGrid m_grid_info_cat;

    /// <summary>
    /// Inventory grids: cat and desire entries are filled by DefultItem, and clean, toy and food
    /// entries by InvenReset.
    /// </summary>
    public UIGrid m_grid_info_Clean;

    public UIGrid m_grid_info_Toy;

    public UIGrid m_grid_info_Food;

    public UIGrid m_grid_info_Desire;

    #endregion

    //아이템 on off 체크
    #region On Off Check
    public static bool cleanBtnOn;

    /// <summary>
    /// Tab requests read by Update. This class only clears them, and only inside a branch whose
    /// GM.menuChk matches. A flag raised under any other menuChk stays set, and because the checks
    /// form one else-if chain (clean, toy, food, cat, desire, brush), it holds back every flag
    /// after it.
    /// </summary>
    public static bool toyBtnOn;

    public static bool foodBtnOn;

    public static bool catBtnOn;

    public static bool desireBtnOn;

    /// <summary>
    /// Marks that the shop popup was opened; Update handles and clears it in the same frame.
    /// </summary>
    public static bool shopPopChk;

    public static bool brushBtnOn;

    /// <summary>
    /// When set, the next Update runs DefultItem and then InvenReset once, then clears it.
    /// </summary>
    public static bool catListAdd;

    #endregion

    //버튼 이미지
    #region Btn Image
    public UISprite cleanBtn;

    /// <summary>
    /// Tab button sprites that the *BtnTrance methods swap between their _00 and _01 names.
    /// </summary>
    public UISprite toyBtn;

    public UISprite foodBtn;

    public UISprite catBtn;

    public UISprite brushBtn;

    public UISprite desireBtn;
    #endregion

    //아이템 설명
    #region Item Text 
    public UILabel s_Name;

    /// <summary>
    /// s_Price is written by SelectItem for types 2 to 5, and every frame by Update for types 1 and
    /// 6.
    /// </summary>
    public UILabel s_Price;

    public UILabel s_Exp;

    public UILabel itemNum;

    public UILabel infoCat;

    public UILabel infoCatName;

    public UILabel infoCatex;

    public UILabel succesMsg;

    public UILabel infoDesire;

    public UILabel infoInven;
    #endregion

    //예비 아이템 체크용
    public static int allItemList;

    //아이템 스크립트 
    private ItemScript m_cCurScript = null;

    //선택된 번호 ( 아이템 번호)
    public static int selectedNum;

    /// <summary>
    /// Index in GM.m_IItems last matched by ItemUse. The *Repotion methods remove at this index, so
    /// they must run before anything else adds to or removes from GM.m_IItems.
    /// </summary>
    public static int selectedIndex;

    public static bool gameStartFirst;

    private bool NumChk;

    //저장중 체크 
    public static bool saveing = false;

    /// <summary>
    /// Shared item table keyed by item ID. The loops here index it from 1 to allItemList, so every
    /// ID in that range must exist or the Dictionary indexer throws KeyNotFoundException. This
    /// class writes AMOUNT on consumable purchases and sets VALUE to 1 on one-time purchases.
    /// </summary>
    public static Dictionary<int, ItemInfo> itemDB = new Dictionary<int, ItemInfo>();

    /// <summary>
    /// Every shop entry built by InitItems and the *ItemSelect methods, across all categories.
    /// SelectItem walks it so that exactly the tapped entry is marked selected.
    /// </summary>
    public static List<ItemScript> m_invenItems = new List<ItemScript>();

    //프라이스를 러플잇 시키기 위한 체크
    private bool priceRe;

    private void Start()
    {
        // Static fields outlive this component, so a true left behind by an earlier instance would
        // otherwise block the purchase branch in Update.
        saveing = false;
        // The ID loops run from 1 to this count inclusive; for example, a count of 60 visits IDs 1
        // through 60.
        allItemList = ItemManager.INSTANCE.GetItemsCount();

        // priceRe starts false, so Update does not dereference this until SelectItem has assigned
        // it.
        m_cCurScript = null;
    }

    // Update is called once per frame
    void Update()
    {
        // At most one tab request is handled per frame, and the handled flag is cleared in the
        // same branch so the panel switch happens once.
        if(cleanBtnOn)
        {
            // menuChk 1 drives the shop panels, 6 the clean, toy, food and brush inventory panels,
            // and 2 the cat and desire inventory panels.
            if(GM.menuChk == 1)
            {
                CleanObj.SetActive(true);
                ToyObj.SetActive(false);
                FoodObj.SetActive(false);
                BrushObj.SetActive(false);
                CatObj.SetActive(false);
                DesireObj.SetActive(false);
                // The clean tab has no list builder here, because InitItems builds the clean grid
                // on the first shop opening.
                CleanBtnTrance();
                cleanBtnOn = false;
            }
            else if(GM.menuChk == 6)
            {
                i_inven_cleanObj.SetActive(true);
                i_inven_foodObj.SetActive(false);
                i_inven_toyObj.SetActive(false);
                CleanBtnTrance();
                cleanBtnOn = false;
                // Every menuChk 6 tab switch also raises the inventory-close flag.
                ItemPopController.inven_Close_Chk = true;
            }
        }
        else if(toyBtnOn)
        {
            if(GM.menuChk == 1)
            {
                ToyObj.SetActive(true);
                CleanObj.SetActive(false);
                FoodObj.SetActive(false);
                BrushObj.SetActive(false);
                CatObj.SetActive(false);
                DesireObj.SetActive(false);
                // ToyItemSelect builds the toy grid only on the first visit (GM.toyFirstChk);
                // later visits only lay it out again.
                ToyItemSelect();
                ToyBtnTrance();
                toyBtnOn = false;
            }
            else if(GM.menuChk == 6)
            {
                i_inven_cleanObj.SetActive(false);
                i_inven_foodObj.SetActive(false);
                i_inven_toyObj.SetActive(true);
                ToyBtnTrance();
                toyBtnOn = false;
                ItemPopController.inven_Close_Chk = true;
            }
        }
        else if(foodBtnOn)
        {
            if(GM.menuChk == 1)
            {
                FoodObj.SetActive(true);
                ToyObj.SetActive(false);
                CleanObj.SetActive(false);
                BrushObj.SetActive(false);
                CatObj.SetActive(false);
                DesireObj.SetActive(false);
                FoodItemSelect();
                FoodBtnTrance();
                foodBtnOn = false;
            }
            else if(GM.menuChk == 6)
            {
                i_inven_cleanObj.SetActive(false);
                i_inven_foodObj.SetActive(true);
                i_inven_toyObj.SetActive(false);
                FoodBtnTrance();
                foodBtnOn = false;
                ItemPopController.inven_Close_Chk = true;
            }
        }  
        else if(catBtnOn)
        {
            if(GM.menuChk == 1)
            {
                CatObj.SetActive(true);
                ToyObj.SetActive(false);
                FoodObj.SetActive(false);
                CleanObj.SetActive(false);
                DesireObj.SetActive(false);
                BrushObj.SetActive(false);
                CatItemSelect();
                CatBtnTrance();
                catBtnOn = false;
            }
            else if(GM.menuChk == 2)
            {
                // Under menuChk 2 this still calls CatItemSelect, which builds the shop cat grid
                // if it has not been built yet.
                i_catObj.SetActive(true);
                i_desireObj.SetActive(false);
                CatItemSelect();
                CatBtnTrance();
                catBtnOn = false;
            }
        }
        else if(desireBtnOn)
        {
            if (GM.menuChk == 1)
            {
                DesireObj.SetActive(true);
                ToyObj.SetActive(false);
                FoodObj.SetActive(false);
                CatObj.SetActive(false);
                CleanObj.SetActive(false);
                BrushObj.SetActive(false);
                DesireItemSelect();
                ZipsaBtnTrance();
                desireBtnOn = false;
            }
            else if(GM.menuChk == 2)
            {
                i_catObj.SetActive(false);
                i_desireObj.SetActive(true);
                // As with the cat tab, this builds the shop desire grid on the first call even
                // though the inventory panel is the one shown.
                DesireItemSelect();
                ZipsaBtnTrance();
                desireBtnOn = false;
            }
        }
        else if(brushBtnOn)
        {
            if(GM.menuChk == 1)
            {
                BrushObj.SetActive(true);
                ToyObj.SetActive(false);
                FoodObj.SetActive(false);
                CleanObj.SetActive(false);
                CatObj.SetActive(false);
                DesireObj.SetActive(false);
                BrushItemSelect();
                BrushBtnTrance();
                brushBtnOn = false;
            }
            else if(GM.menuChk == 6)
            {
                i_inven_cleanObj.SetActive(false);
                i_inven_brushObj.SetActive(true);
                i_inven_foodObj.SetActive(false);
                i_inven_toyObj.SetActive(false);
                // BrushItemSelect is called from the inventory branch too, so the shop brush grid
                // gets built there if it is still empty.
                BrushItemSelect();
                BrushBtnTrance();
                brushBtnOn = false;
                ItemPopController.inven_Close_Chk = true;
            }
        }
        

        // On the first opening (GM.shopFirstChk false), the clean panel is shown and its list is
        // built. Later openings only restore the clean tab sprites, so the list is never
        // duplicated.
        if (shopPopChk == true && GM.shopFirstChk == false)
        {
            CleanObj.SetActive(true);
            InitItems();
            shopPopChk = false;
            GM.shopFirstChk = true;
        }
        else if (shopPopChk == true && GM.shopFirstChk == true)
        {
            CleanBtnTrance();
            shopPopChk = false;
        }

        if (catListAdd)
        {
            // Order matters: DefultItem adds cat and desire entries, then InvenReset adds clean,
            // toy and food entries with AMOUNT above zero. Both methods append without clearing
            // existing children.
            DefultItem();
            InvenReset();
            catListAdd = false;
        }

        #region 구매 체크
        //구매
        if (ShopPopController.Buy_YesButtonChk == true && saveing == false)
        {
            // The saveing check blocks a second purchase until PopCloseDelay runs. TYPE 5 goes to
            // BuyCashItem, and the separate if that follows matches no branch for TYPE 5.
            if (itemDB[selectedNum].TYPE == 5)
            {
                ShopPopController.Buy_YesButtonChk = false;
                BuyCashItem();
            }
            // TYPE 1 is a one-time purchase: VALUE 0 means not yet owned, and any other VALUE
            // shows the already-owned popup.
            if (itemDB[selectedNum].TYPE == 1)
            {
                if (itemDB[selectedNum].COST_TYPE == 0)
                {
                    if (itemDB[selectedNum].VALUE == 0)
                    {
                        // This is BUY_COST <= GM.money. A cost of 3000 with 3000 money buys and
                        // leaves 0, while 2999 money goes to the shortfall popup.
                        if (itemDB[selectedNum].BUY_COST < GM.money || itemDB[selectedNum].BUY_COST == GM.money)
                        {
                            BuyDesireItem();
                            ShopPopController.Buy_YesButtonChk = false;
                        }
                        else if (itemDB[selectedNum].BUY_COST > GM.money)
                        {
                            // The shortfall popup closes after 0.3 s through PopCloseDelay, which
                            // still raises both save flags even though nothing changed.
                            SuccesPop.SetActive(true);
                            succesMsg.text = "돈이 없어서 \n못산다냥...";
                            ShopPopController.Buy_YesButtonChk = false;
                            Invoke("PopCloseDelay", 0.3f);
                        }
                    }
                    else
                    {
                        // The confirmation flag is cleared here too; otherwise this popup would be
                        // re-shown every frame.
                        SuccesPop.SetActive(true);
                        succesMsg.text = "이미 보유중..";
                        Invoke("PopCloseDelay", 0.7f);
                        ShopPopController.Buy_YesButtonChk = false;
                    }
                }
                else if (itemDB[selectedNum].COST_TYPE == 6)
                {
                    if (itemDB[selectedNum].VALUE == 0)
                    {
                        // Same rule as the money branch, checked against GM.cash instead.
                        if (itemDB[selectedNum].BUY_COST < GM.cash || itemDB[selectedNum].BUY_COST == GM.cash)
                        {
                            BuyDesireItem();
                            ShopPopController.Buy_YesButtonChk = false;
                        }
                        else if (itemDB[selectedNum].BUY_COST > GM.cash)
                        {
                            SuccesPop.SetActive(true);
                            succesMsg.text = "돈이 없어서 \n못산다냥...";
                            ShopPopController.Buy_YesButtonChk = false;
                            Invoke("PopCloseDelay", 0.3f);
                        }
                    }
                    else
                    {
                        SuccesPop.SetActive(true);
                        succesMsg.text = "이미 보유중..";
                        Invoke("PopCloseDelay", 0.7f);
                        ShopPopController.Buy_YesButtonChk = false;
                    }
                }
            }
            else if (itemDB[selectedNum].TYPE > 1 && itemDB[selectedNum].TYPE < 5)
            {
                // TYPE 2 to 4 are consumables with no ownership check, so each purchase adds one
                // to AMOUNT. If COST_TYPE is neither 0 nor 6, no branch clears Buy_YesButtonChk,
                // and the check repeats every frame.
                if (itemDB[selectedNum].COST_TYPE == 0)
                {
                    if (itemDB[selectedNum].BUY_COST < GM.money || itemDB[selectedNum].BUY_COST == GM.money)
                    {
                        BuyItem();
                        ShopPopController.Buy_YesButtonChk = false;
                    }
                    else if (itemDB[selectedNum].BUY_COST > GM.money)
                    {
                        SuccesPop.SetActive(true);
                        succesMsg.text = "돈이 없어서 \n못산다냥...";
                        Invoke("PopCloseDelay", 1f);
                        ShopPopController.Buy_YesButtonChk = false;
                    }
                }
                else if (itemDB[selectedNum].COST_TYPE == 6)
                {
                    if (itemDB[selectedNum].BUY_COST < GM.cash || itemDB[selectedNum].BUY_COST == GM.cash)
                    {
                        BuyItem();
                        ShopPopController.Buy_YesButtonChk = false;
                    }
                    else if (itemDB[selectedNum].BUY_COST > GM.cash)
                    {
                        SuccesPop.SetActive(true);
                        succesMsg.text = "돈이 없어서 \n못산다냥...";
                        Invoke("PopCloseDelay", 1f);
                        ShopPopController.Buy_YesButtonChk = false;
                    }
                }
            }
            else if (itemDB[selectedNum].TYPE == 6)
            {
                // TYPE 6 follows the same one-time rules as TYPE 1, with BuyDesireItem doing the
                // charge.
                if (itemDB[selectedNum].COST_TYPE == 0)
                {
                    if (itemDB[selectedNum].VALUE == 0)
                    {
                        if (itemDB[selectedNum].BUY_COST < GM.money || itemDB[selectedNum].BUY_COST == GM.money)
                        {
                            BuyDesireItem();
                            ShopPopController.Buy_YesButtonChk = false;
                        }
                        else if (itemDB[selectedNum].BUY_COST > GM.money)
                        {
                            SuccesPop.SetActive(true);
                            succesMsg.text = "돈이 없어서 \n못산다냥...";
                            ShopPopController.Buy_YesButtonChk = false;
                            Invoke("PopCloseDelay", 0.3f);
                        }
                    }
                    else
                    {
                        SuccesPop.SetActive(true);
                        succesMsg.text = "이미 보유중..";
                        Invoke("PopCloseDelay", 0.7f);
                        ShopPopController.Buy_YesButtonChk = false;
                    }
                }
                else if (itemDB[selectedNum].COST_TYPE == 6)
                {
                    if (itemDB[selectedNum].VALUE == 0)
                    {
                        if (itemDB[selectedNum].BUY_COST < GM.cash || itemDB[selectedNum].BUY_COST == GM.cash)
                        {
                            BuyDesireItem();
                            ShopPopController.Buy_YesButtonChk = false;
                        }
                        else if (itemDB[selectedNum].BUY_COST > GM.cash)
                        {
                            SuccesPop.SetActive(true);
                            succesMsg.text = "돈이 없어서 \n못산다냥...";
                            ShopPopController.Buy_YesButtonChk = false;
                            Invoke("PopCloseDelay", 0.3f);
                        }
                    }
                    else
                    {
                        SuccesPop.SetActive(true);
                        succesMsg.text = "이미 보유중..";
                        Invoke("PopCloseDelay", 0.7f);
                        ShopPopController.Buy_YesButtonChk = false;
                    }
                }
            }
        }
        #endregion

        #region 사용 체크
        //사용 
        if (InfoPopController._InvenSelectYesOn == true)
        {
            // Consumes the selected inventory item first, so its AMOUNT and the GM use flags are
            // updated before the event check below.
            ItemUse();

            // EventManager.eventNum was set to the selected item's ID by InfoSelectItem, so this
            // looks that ID up in GM.DB.
            if(GM.DB[EventManager.eventNum].LIKE_FOOD == 1)
            {
                EventManager.eventStart = true;
            }

            InfoPopController._InvenSelectYesOn = false;
            // Both flags are cleared or raised in the same frame, so the use is applied once per
            // confirmation.
            GM.itemCloseOn = true;
        }

        #endregion


        // Types 1 and 6 get their price label rebuilt every frame after a selection. After
        // BuyDesireItem sets VALUE to 1, the label switches to the owned text without a new
        // selection.
        if(priceRe)
        {
            if(m_cCurScript.m_Item.TYPE == 1 || m_cCurScript.m_Item.TYPE == 6)
            {
                if(m_cCurScript.m_Item.COST_TYPE == 0)
                {
                    if (m_cCurScript.m_Item.VALUE == 1)
                    {
                        s_Price.text = "이미 보유중";
                    }
                    else
                    {
                        // "{0:#,0}" adds group separators and no decimals; under a comma culture,
                        // 12500 becomes "12,500".
                        s_Price.text = "돈 " + string.Format("{0:#,0}", m_cCurScript.m_Item.BUY_COST);
                    }
                }
                else if(m_cCurScript.m_Item.COST_TYPE == 6)
                {
                    if (m_cCurScript.m_Item.VALUE == 1)
                    {
                        s_Price.text = "이미 보유중";
                    }
                    else
                    {
                        // Cash prices are shown as a plain count with no grouping.
                        s_Price.text = "개다래 " + m_cCurScript.m_Item.BUY_COST + " 개";
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the shop clean list (TYPE 3) from itemDB. Update calls it only on the first shop
    /// opening, because each call appends new children.
    /// </summary>
    private void InitItems()
    {
        CleanBtnTrance();
        // The range starts at 1 and includes allItemList, matching IDs that start at 1.
        for (int i = 1; i < allItemList + 1; i++)
        {
            if (itemDB[i].TYPE == 3)
            {
                // AddChild parents the clone under the grid. SetInfo_Shop fills it from the
                // ItemManager record with the same ID.
                GameObject itemSet = NGUITools.AddChild(m_grid_clean.gameObject, m_cleanItem);
                itemSet.SetActive(true);
                ItemScript itemScript = itemSet.GetComponent<ItemScript>();
                itemScript.SetInfo_Shop(ItemManager.INSTANCE.GetItem(i));
                m_grid_clean.Reposition();
                m_cleanscrollView.ResetPosition();
                // Registering the entry lets SelectItem clear its highlight when a different entry
                // is tapped.
                m_invenItems.Add(itemScript);
            }
        }
    }

    /// <summary>
    /// Builds the shop cat list (TYPE 1) on the first call only, guarded by GM.catFirstChk. Every
    /// call then lays the grid out again.
    /// </summary>
    private void CatItemSelect()
    {
        if (GM.catFirstChk == false)
        {
            for (int i = 1; i < allItemList + 1; i++)
            {
                if (itemDB[i].TYPE == 1)
                {
                    GameObject itemSet = NGUITools.AddChild(m_grid_cat.gameObject, m_catItem);
                    itemSet.SetActive(true);
                    ItemScript itemScript = itemSet.GetComponent<ItemScript>();
                    itemScript.SetInfo_Shop(ItemManager.INSTANCE.GetItem(i));
                    m_grid_cat.Reposition();
                    m_catScrollView.ResetPosition();
                    m_invenItems.Add(itemScript);
                }
            }
        }
        // Set after the loop, so later calls skip the build and keep the existing children.
        GM.catFirstChk = true;
        m_grid_cat.Reposition();
        m_catScrollView.ResetPosition();
    }

    /// <summary>
    /// Same one-time build as CatItemSelect, for TYPE 4, guarded by GM.toyFirstChk.
    /// </summary>
    private void ToyItemSelect()
    {
        if (GM.toyFirstChk == false)
        {
            for (int i = 1; i < allItemList + 1; i++)
            {
                if (itemDB[i].TYPE == 4)
                {
                    GameObject itemSet = NGUITools.AddChild(m_grid_toy.gameObject, m_toyItem);
                    itemSet.SetActive(true);
                    ItemScript itemScript = itemSet.GetComponent<ItemScript>();
                    itemScript.SetInfo_Shop(ItemManager.INSTANCE.GetItem(i));
                    m_grid_toy.Reposition();
                    m_toyScrollView.ResetPosition();
                    m_invenItems.Add(itemScript);
                }
            }
        }
        GM.toyFirstChk = true;
        m_grid_toy.Reposition();
        m_toyScrollView.ResetPosition();
    }

    /// <summary>
    /// One-time build for TYPE 2, guarded by GM.foodFirstChk.
    /// </summary>
    private void FoodItemSelect()
    {
        if (GM.foodFirstChk == false)
        {
            for (int i = 1; i < allItemList + 1; i++)
            {
                if (itemDB[i].TYPE == 2)
                {
                    GameObject itemSet = NGUITools.AddChild(m_grid_food.gameObject, m_foodItem);
                    itemSet.SetActive(true);
                    ItemScript itemScript = itemSet.GetComponent<ItemScript>();
                    itemScript.SetInfo_Shop(ItemManager.INSTANCE.GetItem(i));
                    m_grid_food.Reposition();
                    m_foodScrollView.ResetPosition();
                    m_invenItems.Add(itemScript);
                }
            }
        }
        GM.foodFirstChk = true;
        m_grid_food.Reposition();
        m_foodScrollView.ResetPosition();
    }

    /// <summary>
    /// One-time build for TYPE 5, guarded by GM.brushFirstChk.
    /// </summary>
    private void BrushItemSelect()
    {
        if (GM.brushFirstChk == false)
        {
            for (int i = 1; i < allItemList + 1; i++)
            {
                if (itemDB[i].TYPE == 5)
                {
                    GameObject itemSet = NGUITools.AddChild(m_grid_brush.gameObject, m_brushItem);
                    itemSet.SetActive(true);
                    ItemScript itemScript = itemSet.GetComponent<ItemScript>();
                    itemScript.SetInfo_Shop(ItemManager.INSTANCE.GetItem(i));
                    m_grid_brush.Reposition();
                    m_brushScrollView.ResetPosition();
                    m_invenItems.Add(itemScript);
                }
            }
        }
        GM.brushFirstChk = true;
        m_grid_brush.Reposition();
        m_brushScrollView.ResetPosition();
    }

    /// <summary>
    /// One-time build for TYPE 6, guarded by GM.desireFirstChk. Unlike its siblings, it does not
    /// lay the grid out again on later calls.
    /// </summary>
    private void DesireItemSelect()
    {
        if (GM.desireFirstChk == false)
        {
            for (int i = 1; i < allItemList + 1; i++)
            {
                if (itemDB[i].TYPE == 6)
                {
                    GameObject itemSet = NGUITools.AddChild(m_grid_desire.gameObject, m_desireItem);
                    itemSet.SetActive(true);
                    ItemScript itemScript = itemSet.GetComponent<ItemScript>();
                    itemScript.SetInfo_Shop(ItemManager.INSTANCE.GetItem(i));
                    m_grid_desire.Reposition();
                    m_desireScrollView.ResetPosition();
                    m_invenItems.Add(itemScript);
                }
            }
        }
        GM.desireFirstChk = true;
    }

    //기존 아이템 구매 
    public void BuyCashItem()
    {
        // Each listed ID raises its own IAPManager flag, and any other ID does nothing. No
        // currency is deducted and saveing is left unchanged.
        if(itemDB[selectedNum].ID == 55)
        {
            IAPManager.buyBtn1Chk = true;
        }
        else if(itemDB[selectedNum].ID == 56)
        {
            IAPManager.buyBtn2Chk = true;
        }
        else if (itemDB[selectedNum].ID == 57)
        {
            IAPManager.buyBtn3Chk = true;
        }
        else if (itemDB[selectedNum].ID == 58)
        {
            IAPManager.buyBtn4Chk = true;
        }
        else if (itemDB[selectedNum].ID == 59)
        {
            IAPManager.buyBtn5Chk = true;
        }
        else if (itemDB[selectedNum].ID == 60)
        {
            IAPManager.buyBtn6Chk = true;
        }
    }


    /// <summary>
    /// Charges for the selected consumable and adds one to its AMOUNT. saveing stays true until
    /// PopCloseDelay runs 0.5 s later, which keeps Update from starting another purchase.
    /// </summary>
    public void BuyItem()
    {
        saveing = true;
        // For example, AMOUNT 2 becomes 3. This method does not rebuild inventory entries.
        itemDB[selectedNum].AMOUNT = itemDB[selectedNum].AMOUNT + 1;

        // Update only calls this after checking that COST_TYPE is 0 or 6, so exactly one deduction
        // runs.
        if(itemDB[selectedNum].COST_TYPE == 0)
        {
            GM.money -= itemDB[selectedNum].BUY_COST;
        }
        else if(itemDB[selectedNum].COST_TYPE == 6)
        {
            GM.cash -= itemDB[selectedNum].BUY_COST;
        }

        //one:POP open
        SuccesPop.SetActive(true);
        succesMsg.text = "구매 성공!";
        Invoke("PopCloseDelay", 0.5f);
    }

    //호감도 상점 체크 
    public void BuyDesireItem()
    {
        // Charges for a one-time item and marks it owned. It shares the saveing and popup timing
        // of BuyItem.
        saveing = true;

        if (itemDB[selectedNum].COST_TYPE == 0)
        {
            GM.money -= itemDB[selectedNum].BUY_COST;
        }
        else if (itemDB[selectedNum].COST_TYPE == 6)
        {
            GM.cash -= itemDB[selectedNum].BUY_COST;
        }

        // VALUE 1 sends later purchase attempts to the already-owned popup, and the price label in
        // Update to the owned text.
        itemDB[selectedNum].VALUE = 1;

        if (itemDB[selectedNum].TYPE == 6)
        {
            if (itemDB[selectedNum].LIKE_FOOD == 2)
            {
                // Adds HAIR_GRAM to GM.carBuff; a carBuff of 5 plus a HAIR_GRAM of 10 gives 15.
                // SelectItem describes this LIKE_FOOD 2 value as a percentage bonus.
                GM.carBuff += itemDB[selectedNum].HAIR_GRAM;
            }
        }

        // Adds cat and desire inventory entries for every TYPE 1 and TYPE 6 item, including the
        // one just bought.
        DefultItem();

        SuccesPop.SetActive(true);
        succesMsg.text = "구매 성공!";

        Invoke("PopCloseDelay", 0.5f);
    }

    /// <summary>
    /// Makes itemScript the current shop selection, sets the popup flag for its TYPE and fills the
    /// name, description and price labels.
    /// </summary>
    public void SelectItem(ItemScript itemScript)
    {
        m_cCurScript = itemScript;
        // selectedNum is the itemDB key that the purchase branch of Update reads.
        selectedNum = m_cCurScript.m_Item.ID;

        // Only the entry identical to itemScript is marked selected; every other registered shop
        // entry is cleared.
        for (int i = m_invenItems.Count - 1; i > -1; i--)
        {
            if (m_cCurScript == m_invenItems[i])
            {
                
                m_invenItems[i].SetSelected(true);
                // Sets the selected entry's icon to its own item's ICON.
                m_cCurScript.m_sprIcon.spriteName = m_invenItems[i].m_Item.ICON;
            }
            else
            {
                m_invenItems[i].SetSelected(false);
            }
        }

        // Each type raises exactly one ShopPopController flag and lowers the other five.
        int type = m_cCurScript.m_Item.TYPE;
        if (type == 1)
        {
            ShopPopController.catPopOpen = true;
            ShopPopController.brushPopOpen = false;
            ShopPopController.cleanPopOpen = false;
            ShopPopController.desirePopOpen = false;
            ShopPopController.foodPopOpen = false;
            ShopPopController.toyPopOpen = false;
            s_Name.text = m_cCurScript.m_Item.NAME;
            // No price is written here for cats; Update does it through priceRe. The description
            // reads AMOUNT as an interval in seconds and HAIR_GRAM as the grams per interval.
            s_Exp.text = m_cCurScript.m_Item.AMOUNT + " 초마다 " + m_cCurScript.m_Item.HAIR_GRAM + " g 정도의 털을 뿜어 냅니다.)";
        }
        else if (type == 2)
        {
            ShopPopController.catPopOpen = false;
            ShopPopController.brushPopOpen = false;
            ShopPopController.cleanPopOpen = false;
            ShopPopController.desirePopOpen = false;
            ShopPopController.foodPopOpen = true;
            ShopPopController.toyPopOpen = false;
            s_Name.text = m_cCurScript.m_Item.NAME;
            s_Exp.text = m_cCurScript.m_Item.NAME+"食べ物が好きな猫はお腹いっぱい食べます。\n(お腹いっぱいになった猫は普段よりも約" + m_cCurScript.m_Item.HAIR_GRAM + "gの毛をもっと出します。";

            // Food prices use the same 0/6 currency split as the purchase branch.
            if (m_cCurScript.m_Item.COST_TYPE == 0)
            {
                s_Price.text = "金" + string.Format("{0:#,0}", m_cCurScript.m_Item.BUY_COST);
            }
            else if (m_cCurScript.m_Item.COST_TYPE == 6)
            {
                s_Price.text = "マタタビ" + m_cCurScript.m_Item.BUY_COST + "個";
            }
        }
        else if (type == 3)
        {
            ShopPopController.catPopOpen = false;
            ShopPopController.brushPopOpen = false;
            ShopPopController.cleanPopOpen = true;
            ShopPopController.desirePopOpen = false;
            ShopPopController.foodPopOpen = false;
            ShopPopController.toyPopOpen = false;

            s_Name.text = m_cCurScript.m_Item.NAME;

            if (m_cCurScript.m_Item.COST_TYPE == 0)
            {
                s_Price.text = "돈 " + string.Format("{0:#,0}", m_cCurScript.m_Item.BUY_COST);
            }
            else if(m_cCurScript.m_Item.COST_TYPE == 6)
            {
                s_Price.text = "개다래 " + m_cCurScript.m_Item.BUY_COST + " 개";
            }

            // The clean description depends on the currency: money-priced items show VALUE as
            // minutes, and cash-priced items use fixed text.
            if (m_cCurScript.m_Item.COST_TYPE == 0)
            {
                s_Exp.text = m_cCurScript.m_Item.VALUE + " 분 동안 털을 모을 수 있습니다.\n(한번에 " + m_cCurScript.m_Item.HAIR_GRAM + "g 정도 털을 더 줍습니다.)";
            }
            else if(m_cCurScript.m_Item.COST_TYPE == 6)
            {
                s_Exp.text = "1分間、自動で毛を集めてくれます。 \n(約"+ m_cCurScript.m_Item.HAIR_GRAM + "gの毛を集めます)";
            }
            
        }
        else if (type == 4)
        {
            ShopPopController.catPopOpen = false;
            ShopPopController.brushPopOpen = false;
            ShopPopController.cleanPopOpen = false;
            ShopPopController.desirePopOpen = false;
            ShopPopController.foodPopOpen = false;
            ShopPopController.toyPopOpen = true;
            s_Name.text = m_cCurScript.m_Item.NAME;

            if (m_cCurScript.m_Item.COST_TYPE == 0)
            {
                s_Price.text = "돈 " + string.Format("{0:#,0}", m_cCurScript.m_Item.BUY_COST);
            }
            else if (m_cCurScript.m_Item.COST_TYPE == 6)
            {
                s_Price.text = "개다래 " + m_cCurScript.m_Item.BUY_COST + " 개";
            }

            // Toys show VALUE as minutes and HAIR_GRAM as seconds saved.
            s_Exp.text = m_cCurScript.m_Item.VALUE + " 분 동안 장난감을 가지고 놉니다. \n(노는 고양이는 평상시 보다 털을 뿜는 시간이 " + m_cCurScript.m_Item.HAIR_GRAM + " 초 정도 단축됩니다.)";
        }
        else if (type == 5)
        {
            ShopPopController.catPopOpen = false;
            ShopPopController.brushPopOpen = true;
            ShopPopController.cleanPopOpen = false;
            ShopPopController.desirePopOpen = false;
            ShopPopController.foodPopOpen = false;
            ShopPopController.toyPopOpen = false;
            s_Name.text = m_cCurScript.m_Item.NAME;

            // TYPE 5 shows SELL_COST, not BUY_COST, formatted as Korean won currency whatever the
            // device culture.
            s_Price.text = string.Format(CultureInfo.GetCultureInfo("ko-KR"), "{0:C}", m_cCurScript.m_Item.SELL_COST);

            // HAIR_GRAM selects the text; a negative HAIR_GRAM leaves s_Exp as it was before.
            if (m_cCurScript.m_Item.HAIR_GRAM == 0)
            {
                s_Exp.text = "게임 캐시 입니다. \n 게임 내 여러가지 상품 구매시 사용됩니다.";
            }
            else if (m_cCurScript.m_Item.HAIR_GRAM > 0)
            {
                s_Exp.text = "게임 캐시 입니다. \n 게임 내 여러가지 상품 구매시 사용됩니다. \n" + m_cCurScript.m_Item.HAIR_GRAM + " 개 정도 이득!!";
            }
        }
        else if(type == 6)
        {
            ShopPopController.catPopOpen = false;
            ShopPopController.brushPopOpen = false;
            ShopPopController.cleanPopOpen = false;
            ShopPopController.desirePopOpen = true;
            ShopPopController.foodPopOpen = false;
            ShopPopController.toyPopOpen = false;
            s_Name.text = m_cCurScript.m_Item.NAME;

            // LIKE_FOOD chooses what HAIR_GRAM means in the text. Any value other than 0, 1 or 2
            // leaves s_Exp unchanged.
            if (m_cCurScript.m_Item.LIKE_FOOD == 0)
            {
                s_Exp.text = "어머! 이건꼭 사야돼!!.\n집사의 욕망을 만족시켜줍니다. \n (털을 뿜는 시간이 "+ m_cCurScript.m_Item.HAIR_GRAM + " 초 정도 단축됩니다.)";
            }
            else if(m_cCurScript.m_Item.LIKE_FOOD == 1)
            {
                s_Exp.text = "어머! 이건꼭 사야돼!!.\n집사의 욕망을 만족시켜줍니다. \n (최대 "+ m_cCurScript.m_Item.HAIR_GRAM + " 개의 털을 방안에 채울 수 있습니다.)";
            }
            else if (m_cCurScript.m_Item.LIKE_FOOD == 2)
            {
                s_Exp.text = "어머! 이건꼭 사야돼!!.\n집사의 욕망을 만족시켜줍니다.  \n (털 교환시에 " + m_cCurScript.m_Item.HAIR_GRAM+ " ％ 의 보너스 돈을 획득합니다.)";
            }
        }

        // From now on Update writes s_Price every frame from m_cCurScript, which is already
        // non-null here.
        priceRe = true;
    }

    /***************************************************************************************************/
    // 인벤 전용 스크립트
    /***************************************************************************************************/
    public void InfoSelectItem(ItemScript itemScript)
    {
        // Inventory counterpart of SelectItem: highlights within the matching category list and
        // opens the info popup that fits the item's TYPE.
        m_cCurScript = itemScript;

        // This is the ID that ItemUse matches against GM.m_IItems when the use confirmation
        // arrives.
        selectedNum = m_cCurScript.m_Item.ID;

        int type = m_cCurScript.m_Item.TYPE;
        // Only food, clean and toy entries are highlighted; cat and desire entries are not in
        // these lists.
        if(type == 2)
        {
            for (int i = GM.m_InvenFoodItem.Count - 1; i > -1; i--)
            {
                if (m_cCurScript == GM.m_InvenFoodItem[i])
                {
                    GM.m_InvenFoodItem[i].SetSelected(true);
                    m_cCurScript.m_sprIcon.spriteName = GM.m_InvenFoodItem[i].m_Item.ICON;
                }
                else
                {
                    GM.m_InvenFoodItem[i].SetSelected(false);
                }
            }
        }
        else if(type == 3)
        {
            for (int i = GM.m_InvenCleanItem.Count - 1; i > -1; i--)
            {
                if (m_cCurScript == GM.m_InvenCleanItem[i])
                {
                    GM.m_InvenCleanItem[i].SetSelected(true);
                    m_cCurScript.m_sprIcon.spriteName = GM.m_InvenCleanItem[i].m_Item.ICON;
                }
                else
                {
                    GM.m_InvenCleanItem[i].SetSelected(false);
                }
            }
        }
        else if(type == 4)
        {
            for (int i = GM.m_InvenToyItem.Count - 1; i > -1; i--)
            {
                if (m_cCurScript == GM.m_InvenToyItem[i])
                {
                    GM.m_InvenToyItem[i].SetSelected(true);
                    m_cCurScript.m_sprIcon.spriteName = GM.m_InvenToyItem[i].m_Item.ICON;
                }
                else
                {
                    GM.m_InvenToyItem[i].SetSelected(false);
                }
            }
        }

        #region CatScript
        if (type == 1)
        {
            // The cat info popup opens only for owned cats (VALUE 1).
            if (itemDB[selectedNum].VALUE == 1)
            {
                InfoPopController.catUseChk = true;
                infoCat.text = "뿜어내는 털: "+ m_cCurScript.m_Item.AMOUNT + "초에 "+ m_cCurScript.m_Item.HAIR_GRAM + "g";
                infoCatName.text = m_cCurScript.m_Item.NAME;
                infoCatex.text = m_cCurScript.m_Item.Text;
            }
        }
        #endregion

        #region Zipsa Desire Set

        if (type == 6)
        {
            if (itemDB[selectedNum].VALUE == 1)
            {
                InfoPopController.desireOpenChk = true;
                infoDesire.text = m_cCurScript.m_Item.NAME + "\n" + m_cCurScript.m_Item.Text;
                // The same ID goes to the background, the desire popup and the event number. The
                // use branch of Update later reads that event number from GM.DB.
                BGController.bgNum = m_cCurScript.m_Item.ID;
                InfoPopController.desireNum = m_cCurScript.m_Item.ID;
                EventManager.eventNum = m_cCurScript.m_Item.ID;
            }
        }
        #endregion

        #region INVEN CLEAN & TOY & FOOD
        //클리너 
        if (type == 3)
        {
            // Sets eventNum, so the LIKE_FOOD check in Update after a use looks up this item's ID.
            ItemPopController.inven_Open_Chk = true;
            infoInven.text = m_cCurScript.m_Item.NAME + "\n" + m_cCurScript.m_Item.VALUE + " 분 동안 적용 \n(터치할때마다" + m_cCurScript.m_Item.HAIR_GRAM + " g 정도 더 털을 수집 한다.)";
            EventManager.eventNum = m_cCurScript.m_Item.ID;
        }
        else if (type == 2)
        {
            ItemPopController.inven_Open_Chk = true;
            infoInven.text = m_cCurScript.m_Item.NAME + "\n" + m_cCurScript.m_Item.VALUE + "分間適用 \n(一度に約" + m_cCurScript.m_Item.HAIR_GRAM + "gの毛をもっと出します)";
            EventManager.eventNum = m_cCurScript.m_Item.ID;
        }
        else if (type == 4)
        {
            ItemPopController.inven_Open_Chk = true;
            infoInven.text = m_cCurScript.m_Item.NAME + "\n" + m_cCurScript.m_Item.VALUE + " 분 동안 적용 \n(평상시보다 " + m_cCurScript.m_Item.HAIR_GRAM + " 초 정도 털을 더 빨리 뿜어냅니다.)";
            // Logs the remaining count to the console.
            Debug.Log("아이템 개수: " + m_cCurScript.m_Item.AMOUNT);
            EventManager.eventNum = m_cCurScript.m_Item.ID;
        }
        #endregion


    }

    private void ClearOne(ItemScript itemScript)
    {
        // Finds the first entry identical to itemScript, destroys its GameObject and removes it
        // from the list.
        for (int i = 0; i < GM.m_IItems.Count; i++)
        {
            if (itemScript == GM.m_IItems[i])
            {
                ItemScript removedItem = GM.m_IItems[i];
                DestroyImmediate(GM.m_IItems[i].gameObject);
                GM.m_IItems.RemoveAt(i);
                Debug.Log(removedItem + " 번 아이템 지움");
                // Stopping right after RemoveAt avoids reading past the shifted list.
                break;
            }
        }
    }


    /// <summary>
    /// The active tab gets its _01 sprite and the others _00. Under menuChk 6, only the three
    /// inventory tabs (clean, toy, food) are touched.
    /// </summary>
    private void CleanBtnTrance()
    {
        if(GM.menuChk == 1)
        {
            cleanBtn.spriteName = "shop_clean_01";
            toyBtn.spriteName = "shop_toy_00";
            foodBtn.spriteName = "shop_food_00";
            catBtn.spriteName = "shop_cat_00";
            desireBtn.spriteName = "shop_desire_00";
            brushBtn.spriteName = "shop_cash_00";
        }
        else if(GM.menuChk == 6)
        {
            cleanBtn.spriteName = "shop_clean_01";
            toyBtn.spriteName = "shop_toy_00";
            foodBtn.spriteName = "shop_food_00";
        }       
    }

    private void ToyBtnTrance()
    {
        if(GM.menuChk == 1)
        {
            cleanBtn.spriteName = "shop_clean_00";
            toyBtn.spriteName = "shop_toy_01";
            foodBtn.spriteName = "shop_food_00";
            catBtn.spriteName = "shop_cat_00";
            desireBtn.spriteName = "shop_desire_00";
            brushBtn.spriteName = "shop_cash_00";
        }
        else if(GM.menuChk == 6)
        {
            cleanBtn.spriteName = "shop_clean_00";
            toyBtn.spriteName = "shop_toy_01";
            foodBtn.spriteName = "shop_food_00";
        }       
    }

    private void FoodBtnTrance()
    {
        if(GM.menuChk == 1)
        {
            cleanBtn.spriteName = "shop_clean_00";
            toyBtn.spriteName = "shop_toy_00";
            foodBtn.spriteName = "shop_food_01";
            catBtn.spriteName = "shop_cat_00";
            desireBtn.spriteName = "shop_desire_00";
            brushBtn.spriteName = "shop_cash_00";
        }
        else if(GM.menuChk == 6)
        {
            cleanBtn.spriteName = "shop_clean_00";
            toyBtn.spriteName = "shop_toy_00";
            foodBtn.spriteName = "shop_food_01";
        }     
    }

    /// <summary>
    /// Unlike the clean, toy, food and brush versions, this runs whatever menuChk is, so it is used
    /// from both the shop and the cat/desire inventory.
    /// </summary>
    private void CatBtnTrance()
    {
        cleanBtn.spriteName = "shop_clean_00";
        toyBtn.spriteName = "shop_toy_00";
        foodBtn.spriteName = "shop_food_00";
        catBtn.spriteName = "shop_cat_01";
        desireBtn.spriteName = "shop_desire_00";
        brushBtn.spriteName = "shop_cash_00";
    }

    /// <summary>
    /// Also runs regardless of menuChk, so it serves both the shop desire tab and the inventory
    /// desire tab.
    /// </summary>
    private void ZipsaBtnTrance()
    {
        cleanBtn.spriteName = "shop_clean_00";
        toyBtn.spriteName = "shop_toy_00";
        foodBtn.spriteName = "shop_food_00";
        catBtn.spriteName = "shop_cat_00";
        desireBtn.spriteName = "shop_desire_01";
        brushBtn.spriteName = "shop_cash_00";
    }

    /// <summary>
    /// Under menuChk 6 this only resets the clean, toy and food sprites; the cash sprite changes
    /// only in the shop.
    /// </summary>
    private void BrushBtnTrance()
    {
        if(GM.menuChk == 1)
        {
            cleanBtn.spriteName = "shop_clean_00";
            toyBtn.spriteName = "shop_toy_00";
            foodBtn.spriteName = "shop_food_00";
            catBtn.spriteName = "shop_cat_00";
            desireBtn.spriteName = "shop_desire_00";
            brushBtn.spriteName = "shop_cash_01";
        }
        else if(GM.menuChk == 6)
        {
            cleanBtn.spriteName = "shop_clean_00";
            toyBtn.spriteName = "shop_toy_00";
            foodBtn.spriteName = "shop_food_00";
        }
    }

    /// <summary>
    /// Adds one inventory entry per TYPE 1 and TYPE 6 item. Owned items (VALUE 1) use the
    /// SetInfo_InfoUse* setup and the others the plain setup. Entries are appended, and existing
    /// children are not removed.
    /// </summary>
    public void DefultItem()
    {
        for (int i = 1; i < allItemList + 1; i++)
        {
            if (itemDB[i].TYPE == 1)
            {
                // Cats with a VALUE other than 0 or 1 get no entry.
                if (itemDB[i].VALUE == 0)
                {
                    GameObject itemSet = NGUITools.AddChild(m_grid_info_cat.gameObject, i_catItem);
                    itemSet.SetActive(true);
                    ItemScript itemScript = itemSet.GetComponent<ItemScript>();
                    itemScript.SetInfo_InfoCat(ItemManager.INSTANCE.GetItem(i));
                    m_grid_info_cat.Reposition();
                    m_InfoCatScrollView.ResetPosition();
                    GM.m_InvenCatItem.Add(itemScript);
                }
                else if (itemDB[i].VALUE == 1)
                {
                    GameObject itemSet = NGUITools.AddChild(m_grid_info_cat.gameObject, i_catItem);
                    itemSet.SetActive(true);
                    ItemScript itemScript = itemSet.GetComponent<ItemScript>();
                    itemScript.SetInfo_InfoUseCat(ItemManager.INSTANCE.GetItem(i));
                    m_grid_info_cat.Reposition();
                    m_InfoCatScrollView.ResetPosition();
                    GM.m_InvenCatItem.Add(itemScript);
                }
            }
            else if(itemDB[i].TYPE == 6)
            {
                // The != 1 and == 1 tests together cover every value, so each desire item gets
                // exactly one entry per call.
                if (itemDB[i].VALUE != 1)
                {
                    GameObject itemSet = NGUITools.AddChild(m_grid_info_Desire.gameObject, i_desireItem);
                    itemSet.SetActive(true);
                    ItemScript itemScript = itemSet.GetComponent<ItemScript>();
                    itemScript.SetInfo_InfoDesire(ItemManager.INSTANCE.GetItem(i));
                    m_grid_info_Desire.Reposition();
                    m_InfoDesireScrollView.ResetPosition();
                    GM.m_InvenDeaireItem.Add(itemScript);
                }
                else if (itemDB[i].VALUE == 1)
                {
                    GameObject itemSet = NGUITools.AddChild(m_grid_info_Desire.gameObject, i_desireItem);
                    itemSet.SetActive(true);
                    ItemScript itemScript = itemSet.GetComponent<ItemScript>();
                    itemScript.SetInfo_InfoUseDesire(ItemManager.INSTANCE.GetItem(i));
                    m_grid_info_Desire.Reposition();
                    m_InfoDesireScrollView.ResetPosition();
                    GM.m_InvenDeaireItem.Add(itemScript);
                }
            }
        }
    }

    /// <summary>
    /// Adds inventory entries for clean, toy and food items with AMOUNT above zero. Each entry goes
    /// into its category list and also into GM.m_IItems, the list ItemUse searches.
    /// </summary>
    private void InvenReset()
    {
        for(int i = 1; i < allItemList+1;  i++)
        {
            if (itemDB[i].TYPE == 3)
            {
                // Items with AMOUNT 0 or less get no entry, so nothing that cannot be used
                // appears.
                if (itemDB[i].AMOUNT > 0)
                {
                    GameObject itemSet = NGUITools.AddChild(m_grid_info_Clean.gameObject, i_cleanItem);
                    itemSet.SetActive(true);
                    ItemScript itemScript = itemSet.GetComponent<ItemScript>();
                    itemScript.SetInfo_InfoClean(ItemManager.INSTANCE.GetItem(i));
                    m_grid_info_Clean.Reposition();
                    m_InfoCleanScrollView.ResetPosition();
                    GM.m_InvenCleanItem.Add(itemScript);
                    GM.m_IItems.Add(itemScript);
                }
            }
            else if (itemDB[i].TYPE == 4)
            {
                if (itemDB[i].AMOUNT > 0)
                {
                    GameObject itemSet = NGUITools.AddChild(m_grid_info_Toy.gameObject, i_toyItem);
                    itemSet.SetActive(true);
                    ItemScript itemScript = itemSet.GetComponent<ItemScript>();
                    // Toy and food entries are set up with SetInfo_InfoClean as well.
                    itemScript.SetInfo_InfoClean(ItemManager.INSTANCE.GetItem(i));
                    m_grid_info_Toy.Reposition();
                    m_InfoToyScrollView.ResetPosition();
                    GM.m_InvenToyItem.Add(itemScript);
                    GM.m_IItems.Add(itemScript);
                }
            }
            else if (itemDB[i].TYPE == 2)
            {
                if (itemDB[i].AMOUNT > 0)
                {
                    GameObject itemSet = NGUITools.AddChild(m_grid_info_Food.gameObject, i_foodItem);
                    itemSet.SetActive(true);
                    ItemScript itemScript = itemSet.GetComponent<ItemScript>();
                    itemScript.SetInfo_InfoClean(ItemManager.INSTANCE.GetItem(i));
                    m_grid_info_Food.Reposition();
                    m_InfoFoodScrollView.ResetPosition();
                    GM.m_InvenFoodItem.Add(itemScript);
                    GM.m_IItems.Add(itemScript);
                }
            }
        }
    }

    //인벤 사용 스크립트
    private void ItemUse()
    {
        // Returns without raising inven_Close_Chk when there is nothing to use.
        if(GM.m_IItems.Count == 0)
        {
            return;
        }

        // The loop runs backward and records every match, so with duplicate IDs selectedIndex ends
        // at the lowest matching index.
        for(int i = GM.m_IItems.Count-1; i> -1; i--)
        {
            if(GM.m_IItems[i].m_Item.ID == selectedNum)
            {
                selectedIndex = i;
                //여러개
                if(GM.m_IItems[i].m_Item.AMOUNT > 1)

                {
                    //일반 밥
                    if (GM.m_IItems[i].m_Item.TYPE == 2)
                    {
                        // For example, food with AMOUNT 3 drops to 2 and raises GM.foodUse; the
                        // entry stays in the grid.
                        GM.m_IItems[i].m_Item.AMOUNT -= 1;
                        GM.foodUse = true;
                    }
                    //청소 아이템
                    else if (GM.m_IItems[i].m_Item.TYPE == 3)
                    {
                        GM.m_IItems[i].m_Item.AMOUNT -= 1;
                        GM.cleanUse = true;
                        // If HAIR_GRAM holds a fraction, the int cast truncates it toward zero;
                        // 2.7 becomes 2.
                        GM.destroyHair_Item = (int)GM.m_IItems[i].m_Item.HAIR_GRAM;
                    }
                    // 장난감 아이템
                    else if (GM.m_IItems[i].m_Item.TYPE == 4)
                    {
                        // Only toy IDs in this range are decremented; any other toy raises toyUse
                        // and keeps its AMOUNT.
                        if(GM.m_IItems[i].m_Item.ID >= 43 && GM.m_IItems[i].m_Item.ID <= 48)
                        {
                            GM.m_IItems[i].m_Item.AMOUNT -= 1;
                        }

                        GM.toyUse = true;
                    }
                    else if (GM.m_IItems[i].m_Item.TYPE == 5)
                    {
                        // TYPE 5 is decremented with no GM flag. With AMOUNT 1 there is no TYPE 5
                        // branch, so nothing happens.
                        GM.m_IItems[i].m_Item.AMOUNT -= 1;
                    }

                }
                else if (GM.m_IItems[i].m_Item.AMOUNT == 1)
                {
                    if (GM.m_IItems[i].m_Item.TYPE == 2)
                    {
                        GM.foodUse = true;                       
                        GM.m_IItems[i].m_Item.AMOUNT -= 1;
                        // The GameObject is destroyed, but its entry stays in GM.m_IItems.
                        // FoodRepotion or one of its siblings must later remove it at
                        // selectedIndex.
                        DestroyImmediate(GM.m_IItems[i].gameObject);
                        m_grid_info_Food.Reposition();
                        m_InfoFoodScrollView.ResetPosition();
                    }
                    else if (GM.m_IItems[i].m_Item.TYPE == 3)
                    {
                        GM.cleanUse = true;
                        GM.destroyHair_Item = (int)GM.m_IItems[i].m_Item.HAIR_GRAM;
                        // Logs the index that a *Repotion call will remove.
                        Debug.Log(selectedIndex);
                        GM.m_IItems[i].m_Item.AMOUNT -= 1;
                        DestroyImmediate(GM.m_IItems[i].gameObject);
                        m_grid_info_Clean.Reposition();
                        m_InfoCleanScrollView.ResetPosition();
                    }
                    else if (GM.m_IItems[i].m_Item.TYPE == 4)
                    {
                        GM.toyUse = true;
                        GM.m_IItems[i].m_Item.AMOUNT -= 1;
                        DestroyImmediate(GM.m_IItems[i].gameObject);
                        m_grid_info_Toy.Reposition();
                        m_InfoToyScrollView.ResetPosition();
                    }
                }
            }
        }

        // Raised after the scan even when no entry matched selectedNum.
        ItemPopController.inven_Close_Chk = true;
    }

    public void CleanRepotion()
    {
        // Removes the entry ItemUse matched last. An index at or past Count throws
        // ArgumentOutOfRangeException. The three methods below do exactly the same thing.
        GM.m_IItems.RemoveAt(selectedIndex);
    }

    public void FoodRepotion()
    {
        //food 제거
        GM.m_IItems.RemoveAt(selectedIndex);
    }

    public void ToyRepotion()
    {
        //toy 제거
        GM.m_IItems.RemoveAt(selectedIndex);
    }

    public void BrushRepotion()
    {
        GM.m_IItems.RemoveAt(selectedIndex);
    }

    /// <summary>
    /// Runs through Invoke by its string name, so renaming it silently stops the popup from closing
    /// and leaves saveing stuck at true.
    /// </summary>
    void PopCloseDelay()
    {

        // Both save flags are raised after every popup, whether or not anything was bought.
        DataManager.saveData = true;
        DBMgr.saveData = true;
        SuccesPop.SetActive(false);
        // Lowering this reopens the purchase branch in Update.
        saveing = false;
    }
}
