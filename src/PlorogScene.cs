/*
 * Polls the static titleBtn flag each frame; when another script sets it, clears it and sets ToEnd
 * on the attached AutoFadeAlternative.
 */
using UnityEngine;

//최초 프롤로그씬
//0210 타이틀 버튼, 페이드 아웃 2개 함수

public class PlorogScene : MonoBehaviour
{

    public static bool titleBtn;

    void Start()
    {
        titleBtn = false;
    }

    void Update ()
    {
        if (titleBtn)
        {
            titleBtn = false;
            TranceScene();
        }
    }

    public void TranceScene()
    {
        AutoFadeAlternative _autoAF = GetComponent<AutoFadeAlternative>();
        _autoAF.ToEnd = true;
    }

}
