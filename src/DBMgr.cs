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
    Dictionary<int, ItemInfo> saveSDB_Test = new Dictionary<int, ItemInfo>();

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
        // With no saved key, the shop keeps its current values.
        if (PlayerPrefs.HasKey("MemStr1"))
        {
            string m1 = PlayerPrefs.GetString("MemStr1");
            // The table is kept as Base64 text because PlayerPrefs stores only strings.
            byte[] b2 = Convert.FromBase64String(m1);
            MemoryStream ms = new MemoryStream(b2);

            BinaryFormatter bf = new BinaryFormatter();
            // The binder limits which types the saved bytes may create.
            bf.Binder = new SaveDataBinder();
            saveSDB_Test = (Dictionary<int, ItemInfo>)bf.Deserialize(ms);
            // Restores ids 1 through 92; each id must exist both in the saved table and in both
            // live tables, or the lookup throws.
            for (int i = 1; i < 93; i++)
            {
                // Items of TYPE 1 keep their current AMOUNT; only VALUE and PHOTO are restored.
                if (saveSDB_Test[i].TYPE != 1)
                {
                    ShopController.itemDB[i].AMOUNT = saveSDB_Test[i].AMOUNT;
                    ShopController.itemDB[i].VALUE = saveSDB_Test[i].VALUE;
                    ShopController.itemDB[i].PHOTO = saveSDB_Test[i].PHOTO;

                    GM.DB[i].AMOUNT = saveSDB_Test[i].AMOUNT;
                    GM.DB[i].VALUE = saveSDB_Test[i].VALUE;
                }
                else
                {
                    ShopController.itemDB[i].VALUE = saveSDB_Test[i].VALUE;
                    ShopController.itemDB[i].PHOTO = saveSDB_Test[i].PHOTO;

                    GM.DB[i].VALUE = saveSDB_Test[i].VALUE;
                }
            }
        }
    }

    void SaveDataItemDB()
    {
        saveSDB_Test = new Dictionary<int, ItemInfo>();

        // The live shop table itself is serialized, not a copy.
        saveSDB_Test = ShopController.itemDB;

        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();
        bf.Serialize(ms, saveSDB_Test);
        String base64 = Convert.ToBase64String(ms.GetBuffer());
        PlayerPrefs.SetString("MemStr1", base64);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Saves once more when disabled, so changes made since the last flag are kept.
    /// </summary>
    void OnDisable()
    {
        SaveDataItemDB();
    }

    /// <summary>
    /// 저장 데이터 역직렬화 시 허용된 어셈블리의 데이터 타입만 받아들인다.
    /// </summary>
    internal sealed class SaveDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Accepts only types from the core library or ItemInfo's assembly and refuses
            // delegates; any other type throws SerializationException and the load fails.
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
