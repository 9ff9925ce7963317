/*
 * Places toy objects in the room from static requests. Other code sets _selectedToyId and
 * toyUseChk; on the next Update, if no toy is placed yet ToyObjUse clones the matching prefab at a
 * random spot under toyObj, otherwise ToyObjReset destroys the oldest placed toy and places the
 * new one. toyDelete removes the oldest toy and marks the room empty. The static toyObjList and
 * roomInToy are shared with any other instance and reset in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class ToyObjMgr : MonoBehaviour {

    /// <summary>
    /// Placed toy clones, oldest first; static, so it outlives this component and is cleared in
    /// Start.
    /// </summary>
    public static List<GameObject> toyObjList = new List<GameObject>();
    public GameObject toyObj;
    public GameObject toy_01;
	public GameObject toy_02;
	public GameObject toy_03;
	public GameObject toy_04;
	public GameObject toy_05;
	public GameObject toy_06;
    public GameObject toy_07;
    public GameObject toy_08;
    public GameObject toy_09;
    public GameObject toy_10;
    public GameObject toy_11;
    public GameObject toy_12;

    public static int _selectedToyId;
    public int _selectedToyUse;
    public static bool toyUseChk;
    public  static bool roomInToy;
    public static bool toyDelete;

    // Use this for initialization
    void Start ()
    {
        toyUseChk = false;
        roomInToy = false;
        toyDelete = false;
        toyObjList.Clear();
    }
	
	// Update is called once per frame
	void Update () {
        // The flag is cleared before acting, so one request yields exactly one placement or
        // replacement.
        if(toyUseChk == true)
        {
            toyUseChk = false;
            if(roomInToy == false)
            {
                ToyObjUse();
            }
            else if(roomInToy == true)
            {
                ToyObjReset();
            }
        }
        if(toyDelete == true)
        {
            toyDelete = false;
            ToyObjDelete();
        }
	}

    void ToyObjUse()
    { // 장난감 사용
        Debug.Log(_selectedToyId);
        roomInToy = true;
        // Ids 43 through 48 pick toy_01 through toy_06; any other id adds nothing but still sets
        // roomInToy and requests a save.
        if (_selectedToyId == 43)
        { // 외부장난감 1번
            // Random.Range with ints excludes the maximum, so X falls in -300..299 and Y in
            // -300..149, in toyObj's local space.
            int _random_X = UnityEngine.Random.Range(-300,300);
            int _random_Y = UnityEngine.Random.Range(-300, 150);
            // NGUITools.AddChild clones the prefab as a child of toyObj, so the toy lives under
            // that parent.
            GameObject _newToy = NGUITools.AddChild(toyObj.gameObject, toy_01);
            _newToy.SetActive(true);
            _newToy.transform.localPosition = new Vector3(_random_X, _random_Y, 0);
            toyObjList.Add(_newToy);
        }else if (_selectedToyId == 44)
        { // 외부장난감 2번
            int _random_X = UnityEngine.Random.Range(-300, 300);
            int _random_Y = UnityEngine.Random.Range(-300, 150);
            GameObject _newToy = NGUITools.AddChild(toyObj.gameObject, toy_02);
            _newToy.SetActive(true);
            _newToy.transform.localPosition = new Vector3(_random_X, _random_Y, 0);
            toyObjList.Add(_newToy);
        }else if (_selectedToyId == 45)
        { // 쥐모형
            int _random_X = UnityEngine.Random.Range(-300, 300);
            int _random_Y = UnityEngine.Random.Range(-300, 150);
            GameObject _newToy = NGUITools.AddChild(toyObj.gameObject, toy_03);
            _newToy.SetActive(true);
            _newToy.transform.localPosition = new Vector3(_random_X, _random_Y, 0);
            toyObjList.Add(_newToy);
        }else if (_selectedToyId == 46)
        { // 외부 캣타워 벽
            int _random_X = UnityEngine.Random.Range(-300, 300);
            int _random_Y = UnityEngine.Random.Range(-300, 150);
            GameObject _newToy = NGUITools.AddChild(toyObj.gameObject, toy_04);
            _newToy.SetActive(true);
            _newToy.transform.localPosition = new Vector3(_random_X, _random_Y, 0);
            toyObjList.Add(_newToy);
        }
        else if (_selectedToyId == 47)
        { // 외부 캣타워
            int _random_X = UnityEngine.Random.Range(-300, 300);
            int _random_Y = UnityEngine.Random.Range(-300, 150);
            GameObject _newToy = NGUITools.AddChild(toyObj.gameObject, toy_05);
            _newToy.SetActive(true);
            _newToy.transform.localPosition = new Vector3(_random_X, _random_Y, 0);
            toyObjList.Add(_newToy);
        }
        else if (_selectedToyId == 48)
        { // 외부 캣타워
            int _random_X = UnityEngine.Random.Range(-300, 300);
            int _random_Y = UnityEngine.Random.Range(-300, 150);
            GameObject _newToy = NGUITools.AddChild(toyObj.gameObject, toy_06);
            _newToy.SetActive(true);
            _newToy.transform.localPosition = new Vector3(_random_X, _random_Y, 0);
            toyObjList.Add(_newToy);
        }
        // Raises the saveData flags on both DBMgr and DataManager after every use, whether a toy
        // was placed or not.
        DBMgr.saveData = true;
        DataManager.saveData = true;
    }

    void ToyObjReset()
    { // 장난감 리셋
        // Requires at least one placed toy; with an empty list, index 0 throws.
        Destroy(toyObjList[0].gameObject);
        toyObjList.RemoveAt(0);
        ToyObjUse();
    }

    void ToyObjDelete()
    {
        Destroy(toyObjList[0].gameObject);
        toyObjList.RemoveAt(0);
        roomInToy = false;    
    }
}
