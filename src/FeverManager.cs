/*
 * Activates _FeverEft1 on the frame after another script sets feverStart and clears the flag;
 * FeverEnd deactivates it again.
 */
using UnityEngine;

public class FeverManager : MonoBehaviour
{
    public GameObject _FeverEft1;
    public Animator FeverEft;

    public static bool feverStart;

    void Start()
    {

    }

    void Update()
    {
        if (feverStart)
        {
            _FeverEft1.SetActive(true);
            feverStart = false;
        }
    }
    void FeverEnd()
    {
        _FeverEft1.SetActive(false);
    }
}
