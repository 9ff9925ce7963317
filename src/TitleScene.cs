/*
 * Title screen: on enable it sets up Play Games with saved games, makes it the active Social
 * platform and signs in, logging the result; a static titleBtn flag starts the fade-out.
 */
using System;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class TitleScene : MonoBehaviour
{
    public static bool titleBtn = false;
    static Action<bool> qw;

    void OnEnable()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
        .EnableSavedGames()
        .Build();

        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();

        Social.localUser.Authenticate((bool success) =>
        {
            Debug.Log(" - Social:SingIn= " + success);
        });
    }



    // Use this for initialization
    void Start()
    {
        titleBtn = false;
        // Raising this flag makes SoundMgr's Update play the title music on its next frame, when
        // sound is on.
        SoundMgr.titleBgmOn = true;
    }

    // Update is called once per frame
    void Update()
    { // 게임시작 버튼 터치시 씬전환  트루일때
        if (titleBtn == true)
        {
            titleBtn = false;
            TranceScene();
        }
    }

    public void TranceScene()
    { // 씬 전환용 함수
        AutoFadeAlternative _autoAF = gameObject.GetComponent<AutoFadeAlternative>();
        _autoAF.ToEnd = true;
    }
}
