/*
 * Persists the shop item table in PlayerPrefs under the key MemStr1. The table is stored as the
 * Base64 text of a BinaryFormatter-serialized Dictionary<int, ItemInfo>. Other code raises the
 * static saveData or loadData flags, and Update runs the matching method. OnDisable also saves.
 * Loading deserializes through SaveDataBinder, then copies the saved fields into both
 * ShopController.itemDB and GM.DB.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// DB를 관리하는 클래스. PlayerPrefs를 이용한 간단한 DB의 형태
/// </summary>
[System.Serializable]
public class DBMgr : MonoBehaviour
{
    Dictionary<int, ItemInfo> savedItemDB = new Dictionary<int, ItemInfo>();

    public static bool saveData;
    public static bool loadData;

    void Awake()
    {
     
    }

    void OnEnable()
    {
    }

	// Use this for initialization
	void Start ()
    {
        saveData = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Save and load run only on the frame their flags are set; the load flag is cleared
        // first, so a load that fails is not tried again every frame.
        if (saveData == true)
        {
            SaveDataItemDB();
            saveData = false;
        }
        if (loadData == true)
        {
            loadData = false;
            LoadData();
        }
	}

    void LoadData()
    {
        // With no stored key, nothing changes and the in-memory tables keep their values.
        if (PlayerPrefs.HasKey("MemStr1"))
        {
            string str = PlayerPrefs.GetString("MemStr1");
            byte[] bytes = Convert.FromBase64String(str);
            MemoryStream ms = new MemoryStream(bytes);

            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            savedItemDB = (Dictionary<int, ItemInfo>)bf.Deserialize(ms);
            // Copies ids 1 through 92, and each id must be present in all three tables or the
            // lookup throws.
            for (int i = 1; i < 93; i++)
            {
                // Entries whose TYPE is 1 keep their current AMOUNT.
                if (savedItemDB[i].TYPE != 1)
                {
                    ShopController.itemDB[i].AMOUNT = savedItemDB[i].AMOUNT;
                    ShopController.itemDB[i].VALUE = savedItemDB[i].VALUE;
                    ShopController.itemDB[i].PHOTO = savedItemDB[i].PHOTO;

                    GM.DB[i].AMOUNT = savedItemDB[i].AMOUNT;
                    GM.DB[i].VALUE = savedItemDB[i].VALUE;
                }
                else
                {
                    ShopController.itemDB[i].VALUE = savedItemDB[i].VALUE;
                    ShopController.itemDB[i].PHOTO = savedItemDB[i].PHOTO;

                    GM.DB[i].VALUE = savedItemDB[i].VALUE;
                }
            }
        }
    }

    void SaveDataItemDB()
    {
        // Holds a reference to the shop's dictionary, not a copy.
        savedItemDB = ShopController.itemDB;

        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();
        bf.Serialize(ms, savedItemDB);
        String base64 = Convert.ToBase64String(ms.GetBuffer());
        PlayerPrefs.SetString("MemStr1", base64);
        PlayerPrefs.Save();
    }

    void OnDisable()
    {
        // Saves regardless of the saveData flag.
        SaveDataItemDB();
    }

    /// <summary>
    /// 저장 데이터 역직렬화 시 허용된 어셈블리의 데이터 타입만 받아들인다.
    /// </summary>
    internal sealed class SaveDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // A type is accepted only if it comes from the assembly holding int or the one holding
            // ItemInfo and is not a delegate. Any rejection aborts the whole Deserialize call.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null
                || (type.Assembly != typeof(int).Assembly && type.Assembly != typeof(ItemInfo).Assembly)
                || typeof(Delegate).IsAssignableFrom(type))
            {
                throw new SerializationException("Type not allowed in save data: " + typeName);
            }
            return type;
        }
    }
}
