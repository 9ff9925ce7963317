/*
 * While a drag is active, picks up hair objects under the pointer and keeps the cleaner inside a
 * fixed local rectangle. DragOn and DragOff set the flag that Update checks. On each dragging
 * frame, GetClickedObject casts a ray from the main camera through the mouse position. A hit on a
 * collider tagged Hair adds that hair's weight plus GM.CleanUseIndex to GM.hairGetGram, lowers
 * GM.hairCount, raises DataManager.saveData and destroys the hair.
 */
using UnityEngine;

public class CleanObj : MonoBehaviour
{
    bool dragChk;
    public GameObject target;
    public GameObject cleaner;

	// Use this for initialization
	void Start () {
        dragChk = false;
	}
	
	// Update is called once per frame
	void Update () {
        // target is overwritten on every dragging frame and becomes null when the ray hits
        // nothing.
        if (dragChk == true)
            target = GetClickedObject();

        if (dragChk == true)
        {
            // Clamps x to [-300, 300] and y to [-320, 250], and z is reset to 0. For example,
            // (-350, 260) becomes (-300, 260) and then (-300, 250).
            if (cleaner.transform.localPosition.x < -300)
            {
                cleaner.transform.localPosition = new Vector3(-300, cleaner.transform.localPosition.y, 0);
            }
            if (cleaner.transform.localPosition.x > 300)
            {
                cleaner.transform.localPosition = new Vector3(300, cleaner.transform.localPosition.y, 0);
            }
            if (cleaner.transform.localPosition.y < -320)
            {
                cleaner.transform.localPosition = new Vector3(cleaner.transform.localPosition.x, -320, 0);
            }
            if (cleaner.transform.localPosition.y > 250)
            {
                cleaner.transform.localPosition = new Vector3(cleaner.transform.localPosition.x, 250, 0);
            }
        }
	}

    public void DragOn()
    {
        dragChk = true;
    }
    
    public void DragOff()
    {
        dragChk = false;
    }

    GameObject GetClickedObject()
    {
        RaycastHit hit;
        GameObject target = null;

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray.origin, ray.direction * 100, out hit))
        {
            target = hit.collider.gameObject;
            if (target.GetComponent<Collider>().tag == "Hair")
            {
                GM.hairGetGram += target.GetComponent<Hair>().hairGram + GM.CleanUseIndex;
                GM.hairCount--;
                DataManager.saveData = true;
                Destroy(target.gameObject);
            }
        }

        return target;
    }

}
