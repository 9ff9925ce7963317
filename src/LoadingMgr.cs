/*
 * Shows the loading message chosen by LoadingText, then hides the loading background after roughly
 * five seconds.
 */
using UnityEngine;

public class LoadingMgr : MonoBehaviour {

    public GameObject loadingBg;
    public UILabel loadingText;

    private float loadingCount;

    void Start()
    {

        loadingCount = 0;
        loadingText.text = LoadingText.selectText;

    }

	void Update ()
    {
        loadingCount += Time.deltaTime * 0.5f;

        if(loadingCount > 2.5f)
        {
            loadingBg.SetActive(false);
        }

    }
}
