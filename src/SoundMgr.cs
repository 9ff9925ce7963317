using UnityEngine;

/// <summary>
/// Plays one track at a time on this object's AudioSource. Other scripts request a track by setting
/// a static flag, which is cleared once it plays.
/// </summary>
public class SoundMgr : MonoBehaviour {

    public AudioClip _titleBgm;
    public AudioClip _catSound;
    public AudioClip _roomSound;
    public AudioClip _feverBgm;
    public AudioClip _mouseEvt;

    public static bool soundChk = true;
    public static bool norBgmOn = false;
    public static bool fevBgmOn = false;
    public static bool mouseBgmOn = false;
    public static bool titleBgmOn = false;

    public static bool bgmStop = false;

    void Awake()
    { // 배경음 파괴하지 마라!
        // Keeps this object across scene loads so the current track is not cut off.
        DontDestroyOnLoad(this.gameObject);
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The priority is mouse, then fever, then normal, then title, with one request per frame.
        // While soundChk is false the source is stopped every frame and the requests stay set
        // until sound is back on.
        if (soundChk == true)
        { // 배경음 즐겨찾기
            if(mouseBgmOn == true)
            { // 마우스로 FEVER 모드시 배경음
                mouseBgmOn = false;
                MouseEvtSound();
            }
            else if (fevBgmOn == true)
            { // FEVER 모드시 배경음
                FeverSound();
                fevBgmOn = false;
			}
			else if (norBgmOn == true) {
				RoomSound();
				norBgmOn = false;
			}
            else if (titleBgmOn == true)
            { // 타이틀 배경음
                titleBgmOn = false;
                TitleSoundPlay();
            }
        }
        else
        {
            SoundStop();
        }
        // This is checked after the play branch, so a stop in the same frame wins over a track
        // just started.
        if(bgmStop == true)
        {
            bgmStop = false;
            SoundStop();
        }
	}

    void TitleSoundPlay()
    { // 타이틀 배경음
        GetComponent<AudioSource>().clip = _titleBgm;
        GetComponent<AudioSource>().Play();

    }
    /// <summary>
    /// Uses the same AudioSource as the music, so this sound replaces the current background track.
    /// </summary>
    void CiSoundPlay()
    { // 코인 먹을시 소리
        GetComponent<AudioSource>().clip = _catSound;
        GetComponent<AudioSource>().Play();
    }
    void RoomSound()
    { // 게임 배경음
        GetComponent<AudioSource>().clip = _roomSound;
        GetComponent<AudioSource>().Play();
	}
    void FeverSound()
    { // 마우스 FEVER 시 배경음
        GetComponent<AudioSource>().clip = _feverBgm;
        GetComponent<AudioSource>().Play();
    }
    void MouseEvtSound()
    { // 마우스 이벤트 배경음
        GetComponent<AudioSource>().clip = _mouseEvt;
        GetComponent<AudioSource>().Play();
    }
    void SoundStop()
    { // 배경음이 켜져있을경우 동시 발생하지 않아야한다.
        GetComponent<AudioSource>().Stop();
    }
}
