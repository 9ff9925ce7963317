using UnityEngine;
using System.Collections;
using System.Xml;
using System.IO;
using System.Globalization;

/// <summary>
/// Loads the item catalogue once at startup, reading from the APK assets, so the path only works on
/// Android.
/// </summary>
public class ItemParse : MonoBehaviour
{
    // parse target file name
    string m_strName = "Item3.xml"; // android only need file name
                                    // Use this for initialization
    void Start()
    {
        StartCoroutine(Process());
    }

    // Update is called once per frame
    void Update()
    {

    }

    // process
    IEnumerator Process()
    {
        // string variable
        string strPath = string.Empty;

        // android platform
        strPath = "jar:file://" + Application.dataPath + "!/assets/" + m_strName;

        // WWW object declear
        WWW www = new WWW(strPath);

        // wait for completing data load
        yield return www;

        Interpret(www.text);
    }

    /// <summary>
    /// The first character is dropped before parsing, which removes a leading byte-order mark when
    /// present; if that fails, the whole text is parsed again, so a file without one still loads.
    /// </summary>
    void Interpret(string _strSource)
    {
        // use StringReader to read string
        StringReader sr = new StringReader(_strSource);
        sr.Read();

        XmlNodeList xnList = null; // XmlNodeList object for get parse data set
        XmlDocument xDoc = new XmlDocument(); // declare XmlDocument object

        try
        {
            // load all data in xml file
            xDoc.LoadXml(sr.ReadToEnd());
        }
        catch (System.Exception)
        {
            // fall back to the whole source
            xDoc.LoadXml(_strSource);
        }

        // select node "Item_Clean"
        xnList = xDoc.SelectNodes("Item_Clean");

        // iterate node for parsing information in node
        foreach (XmlNode row in xnList)
        {
            // SelectNodes is relative to the document node, so only a root element named
            // Item_Clean matches; its direct children are the items.
            if (row.Name.Equals("Item_Clean") && row.HasChildNodes)
            {
                // each child node of 'Item_Clean' describes one item
                foreach (XmlNode c in row.ChildNodes)
                {
                    ItemInfo InfoData   = new ItemInfo();

                    // Every attribute is required: a missing one gives a null from GetNamedItem
                    // and throws, ending the parse with the remaining items unregistered.
                    InfoData.ID         = int.Parse(c.Attributes.GetNamedItem("id").Value);
                    InfoData.NAME       = c.Attributes.GetNamedItem("name").Value;
                    InfoData.ICON       = c.Attributes.GetNamedItem("icon").Value;
                    InfoData.BUY_COST   = long.Parse(c.Attributes.GetNamedItem("buycost").Value);
                    InfoData.COST_TYPE  = int.Parse(c.Attributes.GetNamedItem("costtype").Value);
                    // The file writes decimals with a dot, so they are read the same on every device.
                    InfoData.SELL_COST  = float.Parse(c.Attributes.GetNamedItem("sellcost").Value, CultureInfo.InvariantCulture);
                    InfoData.TYPE       = int.Parse(c.Attributes.GetNamedItem("type").Value);
                    InfoData.LIKE_TOY   = int.Parse(c.Attributes.GetNamedItem("like_toy").Value);
                    InfoData.LIKE_FOOD  = int.Parse(c.Attributes.GetNamedItem("like_food").Value);
                    InfoData.HAIR_GRAM  = float.Parse(c.Attributes.GetNamedItem("hair_gram").Value, CultureInfo.InvariantCulture);
                    InfoData.VALUE      = float.Parse(c.Attributes.GetNamedItem("value").Value, CultureInfo.InvariantCulture);
                    InfoData.AMOUNT     = float.Parse(c.Attributes.GetNamedItem("amount").Value, CultureInfo.InvariantCulture);
                    InfoData.HAIR       = c.Attributes.GetNamedItem("hair").Value;
                    InfoData.PHOTO      = c.Attributes.GetNamedItem("photo").Value;
                    InfoData.Dialog     = c.Attributes.GetNamedItem("dig").Value;
                    InfoData.Text       = c.Attributes.GetNamedItem("text").Value;

                    // Items are registered in file order; a duplicate id is passed on as is.
                    ItemManager.INSTANCE.AddItem(InfoData);
                }
            }
        }
    }
}
