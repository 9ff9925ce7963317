/*
 * Builds the Title, Prologue and Game scenes in code, the way scene files would lay them out.
 * Register only records each builder under its scene name, and nothing is built until that scene
 * loads. Each builder creates objects with Obj, adds components and assigns their public fields as
 * the inspector would. Templates for cats, hairs, cleaners and list entries are made inactive and
 * without a parent. Fill runs on a component only after its explicit wiring, because it replaces
 * just the fields that are still null.
 */
using System;
using System.Reflection;
using UnityEngine;

// Builds the scenes as Unity's scene files would: objects, components, inspector wiring and
// prefabs (inactive templates). Each popup is one object with what it shows under it.
public static class Scenes
{
    public static void Register()
    {
        Engine.scenes["Title"] = Title;
        Engine.scenes["Prologue"] = Prologue;
        Engine.scenes["Game"] = GameScene;
    }

    /// <summary>
    /// AutoFadeAlternative chains the scenes: Title leads to Prologue, which leads to Game.
    /// </summary>
    static void Title()
    {
        GameObject title = Obj("Title");
        title.AddComponent<TitleScene>();
        title.AddComponent<AutoFadeAlternative>().nextScene = "Prologue";
        Obj("ButtonMg").AddComponent<ButtonMg>();
        GameObject sound = Obj("SoundMgr");
        sound.AddComponent<AudioSource>();
        // Any unset GameObject, AudioClip or Component field on SoundMgr gets a placeholder named
        // after the field.
        Fill(sound.AddComponent<SoundMgr>());
        Obj("DataManager").AddComponent<DataManager>();
        Obj("ItemParse").AddComponent<ItemParse>();
    }

    static void Prologue()
    {
        GameObject prologue = Obj("Prologue");
        prologue.AddComponent<PlorogScene>();
        prologue.AddComponent<AutoFadeAlternative>().nextScene = "Game";
        Obj("ButtonMg").AddComponent<ButtonMg>();
    }

    /// <summary>
    /// Every object in this scene sits under UI Root, so the scale below applies to all of them.
    /// </summary>
    static void GameScene()
    {
        // NGUI's UIRoot scales the screen (1280 high) into 2 world units.
        GameObject ui = Obj("UI Root");
        // A local offset of 640 units is one world unit. For example, a hair at local y 640 under
        // the root has world y 1, which is what Move hands to the pointer.
        ui.transform.localScale = new Vector3(2f / 1280, 2f / 1280, 2f / 1280);

        Obj("LoadingText", ui).AddComponent<LoadingText>();
        LoadingMgr loading = Obj("LoadingMgr", ui).AddComponent<LoadingMgr>();
        GM gm = Obj("GM", ui).AddComponent<GM>();
        Obj("DBMgr", ui).AddComponent<DBMgr>();
        ShopController shop = Obj("ShopController", ui).AddComponent<ShopController>();
        ShopPopController shopPopCtl = Obj("ShopPopController", ui).AddComponent<ShopPopController>();
        ItemPopController itemPopCtl = Obj("ItemPopController", ui).AddComponent<ItemPopController>();
        InfoPopController infoPopCtl = Obj("InfoPopController", ui).AddComponent<InfoPopController>();

        // 방
        GameObject room = Obj("Room", ui);
        BGController bg = room.AddComponent<BGController>();
        bg.houseBg = Sprite(room, "HouseBg");
        // The cat tower starts hidden, and BGController shows it when a tower item is placed.
        bg.catTower = Sprite(room, "CatTower").gameObject;
        bg.catTower.SetActive(false);
        GameObject cats = Obj("Cats", room), hairs = Obj("Hairs", room);
        CatAi catAi = Obj("CatAi", room).AddComponent<CatAi>();
        catAi.catObj = cats;
        // The cat and hair templates share the Hairs object as their hair pool.
        catAi.catBody = CatPrefab(hairs);
        ToyObjMgr toys = Obj("ToyObjMgr", room).AddComponent<ToyObjMgr>();
        toys.toyObj = Obj("Toys", room);
        // toyObj is set first, so Fill gives placeholders only to ToyObjMgr's other fields.
        Fill(toys);
        CleanObjMgr cleaners = Obj("CleanObjMgr", room).AddComponent<CleanObjMgr>();
        cleaners.cleanPoolObj = Obj("Cleaners", room);
        // cleanObj is the inactive cleaner template. Cleaners are created under Cleaners.
        cleaners.cleanObj = CleanerPrefab();
        Fill(cleaners);

        EventManager events = Obj("EventManager", ui).AddComponent<EventManager>();
        FeverManager fever = Obj("FeverManager", ui).AddComponent<FeverManager>();
        fever._FeverEft1 = Obj("FeverEft1", ui, false);
        // The fever Animator sits on the hidden first effect object.
        fever.FeverEft = fever._FeverEft1.AddComponent<Animator>();
        Obj("FeverMgr2", ui).AddComponent<FeverMgr2>()._FeverEft2 = Obj("FeverEft2", ui, false);
        GameObject eft = Obj("EftSoundMgr", ui);
        eft.AddComponent<AudioSource>();
        Fill(eft.AddComponent<EftSoundMgr>());
        VungleRewardPopController reward = Obj("VungleRewardPopController", ui).AddComponent<VungleRewardPopController>();
        Obj("IAPManager", ui).AddComponent<IAPManager>();
        Obj("ButtonMg", ui).AddComponent<ButtonMg>();
        Obj("ShopButtonMg", ui).AddComponent<ShopButtonMg>();

        // 상단 표시
        GameObject hud = Obj("HUD", ui);
        gm.moneyText = Label(hud, "Money");
        gm.cashText = Label(hud, "Cash");
        gm.hairText = Label(hud, "Hair");

        // 상점
        GameObject shopPop = Obj("ShopPop", ui, false);
        GameObject tabs = Obj("Tabs", shopPop);
        // Each tab starts with its sprite name set. The cash tab goes into the field named
        // brushBtn.
        shop.cleanBtn = Sprite(tabs, "CleanTab", "shop_clean_00");
        shop.toyBtn = Sprite(tabs, "ToyTab", "shop_toy_00");
        shop.foodBtn = Sprite(tabs, "FoodTab", "shop_food_00");
        shop.catBtn = Sprite(tabs, "CatTab", "shop_cat_00");
        shop.desireBtn = Sprite(tabs, "DesireTab", "shop_desire_00");
        shop.brushBtn = Sprite(tabs, "CashTab", "shop_cash_00");
        // In each popup only the first list starts active: Clean in the shop, Cat in the info
        // popup and Clean in the inventory.
        shop.CleanObj = List(shopPop, "CleanList", true, out shop.m_grid_clean, out shop.m_cleanscrollView);
        shop.ToyObj = List(shopPop, "ToyList", false, out shop.m_grid_toy, out shop.m_toyScrollView);
        shop.FoodObj = List(shopPop, "FoodList", false, out shop.m_grid_food, out shop.m_foodScrollView);
        shop.CatObj = List(shopPop, "CatList", false, out shop.m_grid_cat, out shop.m_catScrollView);
        shop.DesireObj = List(shopPop, "DesireList", false, out shop.m_grid_desire, out shop.m_desireScrollView);
        shop.BrushObj = List(shopPop, "CashList", false, out shop.m_grid_brush, out shop.m_brushScrollView);
        // Assignments are chained so the shop and its popup controller hold the same object.
        GameObject buyPop = shopPopCtl.BuyPop = Obj("BuyPop", shopPop, false);
        shop.s_Name = Label(buyPop, "Name");
        shop.s_Price = Label(buyPop, "Price");
        shop.s_Exp = Label(buyPop, "Text");
        // The success popup and its message label are one object, shared by ShopController and
        // ShopPopController.
        shop.SuccesPop = shopPopCtl.SuccesPop = Obj("SuccesPop", shopPop, false);
        shop.succesMsg = shopPopCtl.succesMsg = Label(shop.SuccesPop, "Msg");
        // The trailing strings are names of ItemScript fields. Entry looks them up by reflection
        // and makes a child for each.
        shop.m_cleanItem = Entry("CleanItem", shop, "m_nameText", "m_buyCost");
        shop.m_toyItem = Entry("ToyItem", shop, "m_nameText", "m_buyCost");
        shop.m_foodItem = Entry("FoodItem", shop, "m_nameText", "m_buyCost");
        shop.m_catItem = Entry("CatItem", shop, "m_nameText", "m_buyCost");
        shop.m_desireItem = Entry("DesireItem", shop, "m_nameText", "m_buyCost");
        shop.m_brushItem = Entry("CashItem", shop, "m_nameText", "m_buyCost");

        // 정보: 고양이, 욕망 아이템
        GameObject infoPop = Obj("InfoPop", ui, false);
        shop.i_catObj = List(infoPop, "CatList", true, out shop.m_grid_info_cat, out shop.m_InfoCatScrollView);
        shop.i_desireObj = List(infoPop, "DesireList", false, out shop.m_grid_info_Desire, out shop.m_InfoDesireScrollView);
        GameObject catPop = infoPopCtl.catPop = Obj("CatPop", infoPop, false);
        shop.infoCatName = Label(catPop, "Name");
        shop.infoCat = Label(catPop, "Hair");
        shop.infoCatex = Label(catPop, "Text");
        infoPopCtl.desirePop = Obj("DesirePop", infoPop, false);
        shop.infoDesire = Label(infoPopCtl.desirePop, "Text");
        // The info cat entry gets only its not-in-use marker besides the icon and cursor.
        shop.i_catItem = Entry("InfoCatItem", shop, "notUseSpr_cat");
        shop.i_desireItem = Entry("InfoDesireItem", shop, "i_desire_Text", "notUseSpr_des");

        // 인벤토리: 청소, 장난감, 먹이
        GameObject itemPop = Obj("ItemPop", ui, false);
        shop.i_inven_cleanObj = List(itemPop, "CleanList", true, out shop.m_grid_info_Clean, out shop.m_InfoCleanScrollView);
        shop.i_inven_toyObj = List(itemPop, "ToyList", false, out shop.m_grid_info_Toy, out shop.m_InfoToyScrollView);
        shop.i_inven_foodObj = List(itemPop, "FoodList", false, out shop.m_grid_info_Food, out shop.m_InfoFoodScrollView);
        GameObject itemInfo = itemPopCtl._itemInfoPop = Obj("ItemInfoPop", itemPop, false);
        shop.infoInven = Label(itemInfo, "Text");
        // The normal explanation starts visible and the brush one hidden.
        itemPopCtl._itemExam_Normal = Obj("Normal", itemInfo);
        itemPopCtl._itemExam_Brush = Obj("Brush", itemInfo, false);
        shop.i_cleanItem = Entry("InvenCleanItem", shop, "i_cleanName", "i_clean_num");
        shop.i_toyItem = Entry("InvenToyItem", shop, "i_cleanName", "i_clean_num");
        shop.i_foodItem = Entry("InvenFoodItem", shop, "i_cleanName", "i_clean_num");
        // Fill runs last so it touches only the ShopController fields not wired above.
        Fill(shop);

        gm.shopPop = shopPop;
        gm.infoPop = infoPop;
        gm.itemPop = itemPop;
        // RewardPop is one hidden object shared by GM and the reward controller.
        gm.rewardPop = reward._rewardPop = Obj("RewardPop", ui, false);
        reward._boxEft = Obj("RewardBox", ui, false);
        reward.icon = Sprite(reward._boxEft, "Icon");
        reward.nameText = Label(reward._boxEft, "Name");
        Fill(reward);
        gm.catAi = catAi;
        catAi.shopPop = shopPop;
        gm.feverManager = fever;
        // GM's makePop, helpPop, optionPop, quitPop, firstPop and fullPop are left unset here.
        // Fill therefore makes them hidden placeholder children of GM, which PopOpen can still
        // show.
        Fill(gm);

        events._eventPopBg = Obj("EventPop", ui, false);
        events.Bg2_Left = Sprite(events._eventPopBg, "PawLeft");
        events.Bg2_Right = Sprite(events._eventPopBg, "PawRight");
        events.Cat = Sprite(events._eventPopBg, "Cat");
        events.TalkText = Label(events._eventPopBg, "Talk");
        Fill(events);

        // 로딩 화면이 맨 위
        loading.loadingBg = Obj("LoadingBg", ui);
        // The loading background is added after every other child of UI Root, so it is the last
        // sibling.
        loading.loadingText = Label(loading.loadingBg, "Quote");
        // CatAi is filled only after catObj and catBody are set, so those two keep their wiring.
        Fill(catAi);
    }

    /// <summary>
    /// A cat template: tag "Cat", a 120 by 120 collider in local units, a sound source and a
    /// CatObjMgr. Its hair template is a separate inactive object.
    /// </summary>
    static GameObject CatPrefab(GameObject hairs)
    {
        GameObject cat = Obj("Cat", null, false);
        cat.tag = "Cat";
        // The touch clip's event plays the cat's sound.
        cat.AddComponent<Animator>().events.Add(("touchChk", 1, "CiSoundPlay"));
        cat.AddComponent<Rigidbody>();
        cat.AddComponent<Collider>().size = new Vector3(120, 120, 0);
        cat.AddComponent<AudioSource>();
        Fill(cat.AddComponent<CiSound>());
        CatObjMgr mgr = cat.AddComponent<CatObjMgr>();
        mgr.catBody = cat;
        // catBody and catObj both point at the cat itself, so Game.Drag moving catBody moves the
        // whole cat.
        mgr.catObj = cat;
        mgr.hairPoolObj = hairs;
        GameObject hair = mgr.hair = Obj("Hair", null, false);
        hair.tag = "Hair";
        hair.AddComponent<UISprite>();
        // Hairs get a smaller 40 by 40 collider.
        hair.AddComponent<Collider>().size = new Vector3(40, 40, 0);
        hair.AddComponent<Hair>();
        Fill(mgr);
        return cat;
    }

    static GameObject CleanerPrefab()
    {
        GameObject cleaner = Obj("Cleaner", null, false);
        cleaner.AddComponent<UISprite>();
        // The cleaner field points at its own object. Game.Drag moves this object.
        cleaner.AddComponent<CleanObj>().cleaner = cleaner;
        return cleaner;
    }

    // A list entry template: icon, selection cursor and the named fields as children.
    static GameObject Entry(string name, ShopController shop, params string[] fields)
    {
        // The template has no parent and is inactive. m_cParent1 links each copy back to the shop.
        GameObject go = Obj(name, null, false);
        ItemScript item = go.AddComponent<ItemScript>();
        item.m_cParent1 = shop;
        item.m_sprIcon = Sprite(go, "Icon");
        item.brushCur = Sprite(go, "Selected");
        item.brushCur.gameObject.SetActive(false);
        foreach (string f in fields)
        {
            // Each name must be a public field of ItemScript.
            FieldInfo field = typeof(ItemScript).GetField(f);
            // Fields typed GameObject get a plain child. Any other field gets a UILabel child, so
            // that type must accept one.
            field.SetValue(item, field.FieldType == typeof(GameObject) ? Obj(f, go) : Label(go, f));
        }
        return go;
    }

    /// <summary>
    /// The list object carries the UIScrollView. Its child "Grid" carries the UIGrid, and both come
    /// back through the out parameters.
    /// </summary>
    static GameObject List(GameObject parent, string name, bool active, out UIGrid grid, out UIScrollView view)
    {
        GameObject list = Obj(name, parent, active);
        view = list.AddComponent<UIScrollView>();
        grid = Obj("Grid", list).AddComponent<UIGrid>();
        return list;
    }

    /// <summary>
    /// A null parent leaves the object at the root. The active flag is applied after parenting.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    static UILabel Label(GameObject parent, string name) => Obj(name, parent).AddComponent<UILabel>();

    /// <summary>
    /// Without a sprite name, spriteName stays null and Game.Show prints no sprite for it.
    /// </summary>
    static UISprite Sprite(GameObject parent, string name, string sprite = null)
    {
        UISprite s = Obj(name, parent).AddComponent<UISprite>();
        s.spriteName = sprite;
        return s;
    }

    // Missing art is a blank placeholder: a null field gets a hidden object or clip of its name.
    static void Fill(Component c)
    {
        // Only public instance fields are considered, and static fields are left alone.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // A field that already holds a value is kept, which is why wiring must come before
            // Fill.
            if (f.GetValue(c) != null) continue;
            // GameObject placeholders are hidden children, and AudioClips are empty clips carrying
            // the field's name. Component-typed fields get an active child of that name with the
            // component added through the generic AddComponent. Fields of any other type stay as
            // they are.
            if (f.FieldType == typeof(GameObject))
                f.SetValue(c, Obj(f.Name, c.gameObject, false));
            else if (f.FieldType == typeof(AudioClip))
                f.SetValue(c, new AudioClip { name = f.Name });
            else if (typeof(Component).IsAssignableFrom(f.FieldType))
                f.SetValue(c, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(Obj(f.Name, c.gameObject), null));
        }
    }
}
