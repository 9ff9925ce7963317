/*
 * Spawns, replaces and removes the room's cleaner object, driven by static flags that other code
 * raises and Update clears. When cleanUseChk is raised, CleanObjUse builds a cleaner from the
 * cleanObj template under cleanPoolObj. If roomInClean shows one already exists, CleanObjReset
 * destroys it first. cleanDelete removes the cleaner outright.
 */
using UnityEngine;
using System.Collections.Generic;

public class CleanObjMgr : MonoBehaviour 
{
    public GameObject cleanPoolObj;
    public GameObject cleanObj;

    public UISprite cleanImg;

    public static int _selectedCleanId;

    public int _selectedCleanUse;

    public static bool cleanUseChk;
    public static bool roomInClean;
    public static bool cleanDelete;

    public static List<GameObject> cleanObjList = new List<GameObject>();
    
	// Use this for initialization
	void Start () 
    {
        cleanUseChk = false;
        roomInClean = false;
        cleanDelete = false;
        // Static fields outlive scene loads, so the flags and list are reset when this component
        // starts.
        cleanObjList.Clear();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (cleanUseChk == true)
        {
            // Each flag is cleared before its action runs, so one raise triggers exactly one
            // action.
            cleanUseChk = false;
            if (roomInClean == false)
                CleanObjUse();
            else if (roomInClean == true)
                CleanObjReset();
        }
        if(cleanDelete == true)
        {
            cleanDelete = false;
            CleanObjDelete();
        }
	}

    void CleanObjUse()
    {
        roomInClean = true;
        GameObject go = NGUITools.AddChild(this.cleanPoolObj.gameObject, this.cleanObj);
        go.SetActive(true);
        go.transform.localPosition = new Vector3(0, 0, 0);
        // The sprite name comes from the selected id, so id 3 gives cleaner_3_obj. Pixel-perfect
        // sizing runs before the object is scaled by 2.
        go.GetComponentInChildren<UISprite>().spriteName = "cleaner_" + _selectedCleanId + "_obj";
        go.GetComponentInChildren<UISprite>().MakePixelPerfect(); 
        go.transform.localScale = new Vector3(2, 2, 2);
        cleanObjList.Add(go);

        // Raises both save flags, so DBMgr and DataManager write on their next Update.
        DBMgr.saveData = true;
        DataManager.saveData = true;
    }

    void CleanObjReset()
    {
        // Expects the list to hold the current cleaner at index 0, or the indexer throws.
        Destroy(cleanObjList[0].gameObject);
        cleanObjList.RemoveAt(0);
        CleanObjUse();
    }

    void CleanObjDelete()
    {
        Destroy(cleanObjList[0].gameObject);
        cleanObjList.RemoveAt(0);
        roomInClean = false;
    }
}
