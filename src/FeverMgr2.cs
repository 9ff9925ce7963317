/*
 * Shows or hides _FeverEft2 when the static fever2Start or fever2End flag is set, clearing each
 * flag once it is handled; if both are set in one frame, the object ends up hidden.
 */
using UnityEngine;

public class FeverMgr2 : MonoBehaviour {

    public GameObject _FeverEft2;
    public static bool fever2Start;
    public static bool fever2End;

    void Start () {
	
	}
	
	void Update () {
        if (fever2Start)
        {
            _FeverEft2.SetActive(true);
            fever2Start = false;
        }

        if (fever2End)
        {
            _FeverEft2.SetActive(false);
            fever2End = false;
        }

    }
}
