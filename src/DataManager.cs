/*
 * Saves and restores a fixed set of static game values in PlayerPrefs, as three Base64-encoded
 * BinaryFormatter records: MemStr3 holds a SaveInfo, NewData a SaveInfo2 and NewData2 a SaveInfo3.
 * The values are read back into GM, BGController and SoundMgr statics. The object survives scene
 * loads and reads all three records whenever it is enabled. Other code requests a save or a reload
 * by setting the static saveData or loadData flags, which Update consumes, and OnDisable writes
 * the main record when the component goes away. On load each record is optional, and a missing key
 * leaves its matching statics untouched.
 */
using UnityEngine;
using System.Text;
using System.IO;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

public class DataManager : MonoBehaviour
{
    /// <summary>
    /// Set to true from elsewhere to ask for a save; Update runs the SaveData1, SaveData2,
    /// SaveData3 chain on the next frame and then clears it.
    /// </summary>
    public static bool saveData;//저장
    /// <summary>
    /// Set to true from elsewhere to ask for a reload; Update clears it and then calls LoadData.
    /// </summary>
    public static bool loadData;//불러오기

    void Awake()
    {
        // Keeps this object alive across scene changes, so the flags keep being polled and
        // OnDisable does not run just because a scene was unloaded.
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
        // The three blocks run in a fixed order, MemStr3, NewData, NewData2, because later blocks
        // overwrite defaults that earlier blocks set.
        if (PlayerPrefs.HasKey("MemStr3"))
        {
            //Load
            string str = PlayerPrefs.GetString("MemStr3");
            // A string that is not valid Base64 throws FormatException here and the rest of
            // OnEnable does not run; a stored object of another type fails the cast below with
            // InvalidCastException.
            byte[] bytes = Convert.FromBase64String(str);
            MemoryStream ms = new MemoryStream(bytes);
            BinaryFormatter bf = new BinaryFormatter();
            // Type lookup during Deserialize goes through DBMgr.SaveDataBinder; every load block
            // here and in LoadData sets it the same way.
            bf.Binder = new DBMgr.SaveDataBinder();
            SaveInfo data = (SaveInfo)bf.Deserialize(ms);

            GM.money = data.save_Money;
            GM.cash = data.save_Cash;
            GM.hairGetGram = data.save_Hair;
            GM.cat_01_Hairuse = data.save_catUSe_01;
            GM.cat_02_Hairuse = data.save_catUSe_02;
            GM.cat_03_Hairuse = data.save_catUSe_03;
            GM.cat_04_Hairuse = data.save_catUSe_04;
            GM.cat_05_Hairuse = data.save_catUSe_05;
            GM.cat_06_Hairuse = data.save_catUSe_06;
            GM.cat_07_Hairuse = data.save_catUSe_07;
            GM.cat_08_Hairuse = data.save_catUSe_08;
            GM.cat_09_Hairuse = data.save_catUSe_09;
            GM.cat_10_Hairuse = data.save_catUSe_10;
            GM.cat_11_Hairuse = data.save_catUSe_11;
            GM.cat_12_Hairuse = data.save_catUSe_12;
            GM.cat_13_Hairuse = data.save_catUSe_13;
            GM.cat_14_Hairuse = data.save_catUSe_14;
            GM.cat_15_Hairuse = data.save_catUSe_15;
            GM.cat_16_Hairuse = data.save_catUSe_16;
            GM.cat_17_Hairuse = data.save_catUSe_17;
            GM.cat_18_Hairuse = data.save_catUSe_18;
            GM.cat_19_Hairuse = data.save_catUSe_19;
            GM.cat_20_Hairuse = data.save_catUSe_20;
            GM.cat_21_Hairuse = data.save_catUSe_21;
            GM.cat_22_Hairuse = data.save_catUSe_22;
            GM.cat_23_Hairuse = data.save_catUSe_23;
            GM.cat_24_Hairuse = data.save_catUSe_24;
            GM.cat_25_Hairuse = data.save_catUSe_25;
            GM.cat_26_Hairuse = data.save_catUSe_26;
            GM.gameFirstChk = data.save_gameFirstChk;
            GM.hairCount = data.save_hairCount;
            BGController.houseBgNum = data.save_houseBgnum;
            SoundMgr.soundChk = data.save_sound;
            GM.CleanTimer = data.save_CleanCount;
            GM.FoodTimer = data.save_FoodCount;
            GM.ToyTimer = data.save_ToyCount;
            GM.toyId = data.save_ToyId;
            GM.foodId = data.save_FoodId;
            GM.cleanId = data.save_CleanId;
            // The names cross over: save_AdsCount holds lastPlayTimeSecond and save_AdsTimer holds
            // unityAdsTime, and both save methods use the same pairing, so change all sides
            // together.
            GM.lastPlayTimeSecond = data.save_AdsCount;
            GM.unityAdsTime = data.save_AdsTimer;
            // These are defaults for values kept in the NewData record: with only MemStr3 present
            // the game starts with carBuff 0, houseBuff 30 and renewReward false, and the block
            // below replaces them when NewData exists.
            GM.carBuff = 0;
            GM.houseBuff = 30;
            GM.renewReward = false;
        }


        // This block also runs on its own when MemStr3 is missing, and then no defaults are
        // applied before it.
        if (PlayerPrefs.HasKey("NewData"))
        {
            string str = PlayerPrefs.GetString("NewData");
            byte[] bytes = Convert.FromBase64String(str);
            MemoryStream ms = new MemoryStream(bytes);
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new DBMgr.SaveDataBinder();
            SaveInfo2 data = (SaveInfo2)bf.Deserialize(ms);

            GM.carBuff = data.save_carbuff;
            GM.houseBuff = data.save_housebuff;
            GM.renewReward = data.save_StartReward;
            // resetReward is forced to false here and restored only if NewData2 exists, so a save
            // with NewData but no NewData2 loads resetReward as false.
            GM.resetReward = false;
        }
        if (PlayerPrefs.HasKey("NewData2"))
        {
            string str = PlayerPrefs.GetString("NewData2");
            byte[] bytes = Convert.FromBase64String(str);
            MemoryStream ms = new MemoryStream(bytes);
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new DBMgr.SaveDataBinder();
            SaveInfo3 data = (SaveInfo3)bf.Deserialize(ms);

            GM.resetReward = data.save_ResetReward;
        }
    }



    void Start()
    {
    }

    void Update()
    {
        // The save is handled before the load, so if both flags are set in one frame the current
        // values are written first and then read straight back.
        if (saveData)//저장
        {
            SaveData1();
            // The flag is cleared only after the whole chain returns, so an exception in any save
            // step leaves it set and the save is tried again on the next frame.
            saveData = false;
        }
        if (loadData)//불러오기
        {
            // The flag is cleared before loading, so an exception inside LoadData does not make it
            // run again every frame.
            loadData = false;
            LoadData();
        }

    }
    /// <summary>
    /// Writes the SaveInfo record under MemStr3 and then chains to SaveData2 and SaveData3, so one
    /// request refreshes all three keys.
    /// </summary>
    void SaveData1()
    {
        SaveInfo data = new SaveInfo();

        data.save_Money = GM.money;
        data.save_Cash = GM.cash;
        data.save_Hair = GM.hairGetGram;
        data.save_houseBgnum = BGController.houseBgNum;
        data.save_gameFirstChk = GM.gameFirstChk;
        data.save_hairCount = GM.hairCount;
        data.save_sound = SoundMgr.soundChk;
        data.save_catUSe_01 = GM.cat_01_Hairuse;
        data.save_catUSe_02 = GM.cat_02_Hairuse;
        data.save_catUSe_03 = GM.cat_03_Hairuse;
        data.save_catUSe_04 = GM.cat_04_Hairuse;
        data.save_catUSe_05 = GM.cat_05_Hairuse;
        data.save_catUSe_06 = GM.cat_06_Hairuse;
        data.save_catUSe_07 = GM.cat_07_Hairuse;
        data.save_catUSe_08 = GM.cat_08_Hairuse;
        data.save_catUSe_09 = GM.cat_09_Hairuse;
        data.save_catUSe_10 = GM.cat_10_Hairuse;
        data.save_catUSe_11 = GM.cat_11_Hairuse;
        data.save_catUSe_12 = GM.cat_12_Hairuse;
        data.save_catUSe_13 = GM.cat_13_Hairuse;
        data.save_catUSe_14 = GM.cat_14_Hairuse;
        data.save_catUSe_15 = GM.cat_15_Hairuse;
        data.save_catUSe_16 = GM.cat_16_Hairuse;
        data.save_catUSe_17 = GM.cat_17_Hairuse;
        data.save_catUSe_18 = GM.cat_18_Hairuse;
        data.save_catUSe_19 = GM.cat_19_Hairuse;
        data.save_catUSe_20 = GM.cat_20_Hairuse;
        data.save_catUSe_21 = GM.cat_21_Hairuse;
        data.save_catUSe_22 = GM.cat_22_Hairuse;
        data.save_catUSe_23 = GM.cat_23_Hairuse;
        data.save_catUSe_24 = GM.cat_24_Hairuse;
        data.save_catUSe_25 = GM.cat_25_Hairuse;
        data.save_catUSe_26 = GM.cat_26_Hairuse;
        data.save_AdsTimer = GM.unityAdsTime;
        data.save_ToyCount = GM.ToyTimer;
        data.save_FoodCount = GM.FoodTimer;
        data.save_CleanCount = GM.CleanTimer;
        data.save_AdsCount = GM.lastPlayTimeSecond;
        data.save_ToyId = GM.toyId;
        data.save_FoodId = GM.foodId;
        data.save_CleanId = GM.cleanId;

        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();
        bf.Serialize(ms, data);
        string str = Convert.ToBase64String(ms.GetBuffer());
        PlayerPrefs.SetString("MemStr3", str);
        // PlayerPrefs.Save runs after each key, so a failure in a later step of the chain still
        // leaves this record written.
        PlayerPrefs.Save();
        SaveData2();
    }
    /// <summary>
    /// Stores houseBuff, carBuff and renewReward under NewData; in this file it is called only from
    /// SaveData1.
    /// </summary>
    void SaveData2()
    {
        SaveInfo2 data = new SaveInfo2();

        data.save_housebuff = GM.houseBuff;
        data.save_carbuff = GM.carBuff;
        data.save_StartReward = GM.renewReward;

        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();
        bf.Serialize(ms, data);
        string str = Convert.ToBase64String(ms.GetBuffer());
        PlayerPrefs.SetString("NewData", str);
        PlayerPrefs.Save();
        SaveData3();
    }
    /// <summary>
    /// Stores resetReward alone under NewData2 as the last step of the save chain.
    /// </summary>
    void SaveData3()
    {
        SaveInfo3 data = new SaveInfo3();

        data.save_ResetReward = GM.resetReward;

        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();
        bf.Serialize(ms, data);
        string str = Convert.ToBase64String(ms.GetBuffer());
        PlayerPrefs.SetString("NewData2", str);
        PlayerPrefs.Save();
    }



    /// <summary>
    /// Writes only the MemStr3 record, with the same field pairing as SaveData1; NewData and
    /// NewData2 keep whatever the save chain last wrote, so buff and reward changes made since then
    /// are not stored here.
    /// </summary>
    void OnDisable()
    {
        SaveInfo data = new SaveInfo();

        data.save_Money = GM.money;
        data.save_hairCount = GM.hairCount;
        data.save_Cash = GM.cash;
        data.save_houseBgnum = BGController.houseBgNum;
        data.save_Hair = GM.hairGetGram;
        data.save_gameFirstChk = GM.gameFirstChk;
        data.save_sound = SoundMgr.soundChk;
        data.save_catUSe_01 = GM.cat_01_Hairuse;
        data.save_catUSe_02 = GM.cat_02_Hairuse;
        data.save_catUSe_03 = GM.cat_03_Hairuse;
        data.save_catUSe_04 = GM.cat_04_Hairuse;
        data.save_catUSe_05 = GM.cat_05_Hairuse;
        data.save_catUSe_06 = GM.cat_06_Hairuse;
        data.save_catUSe_07 = GM.cat_07_Hairuse;
        data.save_catUSe_08 = GM.cat_08_Hairuse;
        data.save_catUSe_09 = GM.cat_09_Hairuse;
        data.save_catUSe_10 = GM.cat_10_Hairuse;
        data.save_catUSe_11 = GM.cat_11_Hairuse;
        data.save_catUSe_12 = GM.cat_12_Hairuse;
        data.save_catUSe_13 = GM.cat_13_Hairuse;
        data.save_catUSe_14 = GM.cat_14_Hairuse;
        data.save_catUSe_15 = GM.cat_15_Hairuse;
        data.save_catUSe_16 = GM.cat_16_Hairuse;
        data.save_catUSe_17 = GM.cat_17_Hairuse;
        data.save_catUSe_18 = GM.cat_18_Hairuse;
        data.save_catUSe_19 = GM.cat_19_Hairuse;
        data.save_catUSe_20 = GM.cat_20_Hairuse;
        data.save_catUSe_21 = GM.cat_21_Hairuse;
        data.save_catUSe_22 = GM.cat_22_Hairuse;
        data.save_catUSe_23 = GM.cat_23_Hairuse;
        data.save_catUSe_24 = GM.cat_24_Hairuse;
        data.save_catUSe_25 = GM.cat_25_Hairuse;
        data.save_catUSe_26 = GM.cat_26_Hairuse;
        data.save_AdsCount = GM.lastPlayTimeSecond;
        data.save_ToyCount = GM.ToyTimer;
        data.save_FoodCount = GM.FoodTimer;
        data.save_CleanCount = GM.CleanTimer;
        data.save_ToyId = GM.toyId;
        data.save_FoodId = GM.foodId;
        data.save_CleanId = GM.cleanId;
        data.save_AdsTimer = GM.unityAdsTime;

        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();
        bf.Serialize(ms, data);
        string str = Convert.ToBase64String(ms.GetBuffer());
        PlayerPrefs.SetString("MemStr3", str);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reads the same keys in the same order as OnEnable but sets no carBuff, houseBuff or
    /// renewReward defaults, so without NewData those keep their current in-memory values.
    /// </summary>
    void LoadData()
    {
        if (PlayerPrefs.HasKey("MemStr3"))
        {
            //Load
            string str = PlayerPrefs.GetString("MemStr3");
            byte[] bytes = Convert.FromBase64String(str);
            MemoryStream ms = new MemoryStream(bytes);
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new DBMgr.SaveDataBinder();
            SaveInfo data = (SaveInfo)bf.Deserialize(ms);

            GM.money = data.save_Money;
            GM.cash = data.save_Cash;
            GM.hairGetGram = data.save_Hair;
            GM.cat_01_Hairuse = data.save_catUSe_01;
            GM.cat_02_Hairuse = data.save_catUSe_02;
            GM.cat_03_Hairuse = data.save_catUSe_03;
            GM.cat_04_Hairuse = data.save_catUSe_04;
            GM.cat_05_Hairuse = data.save_catUSe_05;
            GM.cat_06_Hairuse = data.save_catUSe_06;
            GM.cat_07_Hairuse = data.save_catUSe_07;
            GM.cat_08_Hairuse = data.save_catUSe_08;
            GM.cat_09_Hairuse = data.save_catUSe_09;
            GM.cat_10_Hairuse = data.save_catUSe_10;
            GM.cat_11_Hairuse = data.save_catUSe_11;
            GM.cat_12_Hairuse = data.save_catUSe_12;
            GM.cat_13_Hairuse = data.save_catUSe_13;
            GM.cat_14_Hairuse = data.save_catUSe_14;
            GM.cat_15_Hairuse = data.save_catUSe_15;
            GM.cat_16_Hairuse = data.save_catUSe_16;
            GM.cat_17_Hairuse = data.save_catUSe_17;
            GM.cat_18_Hairuse = data.save_catUSe_18;
            GM.cat_19_Hairuse = data.save_catUSe_19;
            GM.cat_20_Hairuse = data.save_catUSe_20;
            GM.cat_21_Hairuse = data.save_catUSe_21;
            GM.cat_22_Hairuse = data.save_catUSe_22;
            GM.cat_23_Hairuse = data.save_catUSe_23;
            GM.cat_24_Hairuse = data.save_catUSe_24;
            GM.cat_25_Hairuse = data.save_catUSe_25;
            GM.cat_26_Hairuse = data.save_catUSe_26;
            GM.gameFirstChk = data.save_gameFirstChk;
            GM.hairCount = data.save_hairCount;
            BGController.houseBgNum = data.save_houseBgnum;
            SoundMgr.soundChk = data.save_sound;
            GM.CleanTimer = data.save_CleanCount;
            GM.FoodTimer = data.save_FoodCount;
            GM.ToyTimer = data.save_ToyCount;
            GM.toyId = data.save_ToyId;
            GM.foodId = data.save_FoodId;
            GM.cleanId = data.save_CleanId;
            GM.lastPlayTimeSecond = data.save_AdsCount;
            GM.unityAdsTime = data.save_AdsTimer;
        }
        if (PlayerPrefs.HasKey("NewData"))
        {
            string str = PlayerPrefs.GetString("NewData");
            byte[] bytes = Convert.FromBase64String(str);
            MemoryStream ms = new MemoryStream(bytes);
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new DBMgr.SaveDataBinder();
            SaveInfo2 data = (SaveInfo2)bf.Deserialize(ms);

            GM.carBuff = data.save_carbuff;
            GM.houseBuff = data.save_housebuff;
            GM.renewReward = data.save_StartReward;
            GM.resetReward = false;
        }
        if (PlayerPrefs.HasKey("NewData2"))
        {
            string str = PlayerPrefs.GetString("NewData2");
            byte[] bytes = Convert.FromBase64String(str);
            MemoryStream ms = new MemoryStream(bytes);
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new DBMgr.SaveDataBinder();
            SaveInfo3 data = (SaveInfo3)bf.Deserialize(ms);

            GM.resetReward = data.save_ResetReward;
        }
    }
}
