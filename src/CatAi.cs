/*
 * Spawns and removes cat objects in response to static request flags that Update polls each frame.
 * Each branch clears its own flag before acting. catfreeChk spawns one cat for the shop's selected
 * item. roomInCat marks that item "n", destroys every cat in catList and respawns one for each
 * item entry with TYPE 1 still marked "y". clearCat destroys everything in hairList. catList and
 * hairList are static, so every instance shares them, and most actions also set DBMgr.saveData.
 */
using UnityEngine;
using System.Collections.Generic;

public class CatAi : MonoBehaviour {

	public UILabel _catName;

	public static bool roomInCat;
	public static bool clearCat;

	/// <summary>
	/// RommReset destroys and empties this list, but nothing in this class adds to it.
	/// </summary>
	public static List<GameObject> hairList = new List<GameObject>();
	public static List<GameObject> catList = new List<GameObject>();

	public GameObject catBody;
	public GameObject catObj;
	public GameObject shopPop;

	public int _selectedCatId;

	public static bool	catfreeChk;
	public static bool  startChk;

	// Use this for initialization
	void Start () {
    
	}
	
	// Update is called once per frame
	void Update () {

		if(roomInCat)
		{
			// Clearing the flag first keeps the action to a single run per request, even though
			// Update polls every frame.
			roomInCat = false;

			// The item is marked "n" before the rebuild, so RoomInCat, which only spawns entries
			// marked "y", leaves this cat out.
			ShopController.itemDB[ShopController.selectedNum].PHOTO = "n";

			InfoPopController.catUseChk = true;

			DBMgr.saveData = true;
			
			RoomInCatClean();

		}


		if(clearCat)
		{
			clearCat = false;

			DBMgr.saveData = true;

			RommReset();

		}

		if(catfreeChk)
		{
			catfreeChk = false;

			UseCat_New();
		}

	}

	public void UseCat_New()
	{
		if(GM.firstChk == false)
		{
			_selectedCatId = ShopController.itemDB[ShopController.selectedNum].ID;
		}

		// The cat id comes from the entry at index selectedNum. Below, the id itself is used as
		// the itemDB index: with selectedNum 3 holding ID 5, AMOUNT is read from entry 5 and entry
		// 5 is marked "y".
		_selectedCatId = ShopController.itemDB[ShopController.selectedNum].ID;


		GameObject catObjZeon = NGUITools.AddChild(catObj.gameObject, catBody);

		catObjZeon.SetActive(true);
		catObjZeon.transform.localPosition = new Vector3(0f, 0f, 0f);
		catObjZeon.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

	
		catObjZeon.GetComponentInChildren<CatObjMgr>()._selectedCatId = _selectedCatId;
		catObjZeon.GetComponentInChildren<CatObjMgr>().catUseSetStart = true;

		catObjZeon.GetComponentInChildren<CatObjMgr>().hairTimer = ShopController.itemDB[_selectedCatId].AMOUNT;
		
		ShopController.itemDB[_selectedCatId].PHOTO = "y";
		
		catList.Add(catObjZeon);
		
		DBMgr.saveData = true;

		InfoPopController.catUseChk = true;

	}
	
	public void RoomInCat()
	{
		// Walks itemDB downward. For each TYPE 1 entry marked "y", it spawns a cat and passes the
		// entry's index to CatObjMgr as _roomSetNum.
		for(int i = ShopController.itemDB.Count; i > 0; i--)
		{
			if(ShopController.itemDB[i].TYPE == 1 && ShopController.itemDB[i].PHOTO == "y")
			{

				GameObject catObjZeon = NGUITools.AddChild(catObj.gameObject, catBody);
				
				catObjZeon.SetActive(true);
				catObjZeon.transform.localPosition = new Vector3(0f, 0f, 0f);
				catObjZeon.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
				
				
				catObjZeon.GetComponentInChildren<CatObjMgr>()._roomSetNum = i;
				catObjZeon.GetComponentInChildren<CatObjMgr>().catRoomSetStart = true;

				catObjZeon.GetComponentInChildren<CatObjMgr>().hairTimer = ShopController.itemDB[i].AMOUNT;
				
				catList.Add(catObjZeon);
	
			}			
		}
		startChk = true;
		
		DBMgr.saveData = true;

	}

	void RoomInCatClean()
	{
		// The backward walk and the null checks skip entries whose objects are already destroyed.
		// The list is cleared afterwards, so RoomInCat refills it from empty.
		for(int i = catList.Count - 1; i > -1; i--)
		{
			if(catList[i] != null && catList[i].gameObject != null)
				Destroy(catList[i].gameObject);
		}
		
		catList.Clear();

		RoomInCat();
	}

	void RommReset()
    {
		for(int i = hairList.Count - 1; i > -1; i--)
		{
			if(hairList[i] != null && hairList[i].gameObject != null)
				Destroy(hairList[i].gameObject);
		}
		
		hairList.Clear();

    }




}
