/*
 * Plays one-shot effect clips on this object's AudioSource when other code sets the static
 * coinEftOn, warningOn or eventOn flags, each flag being cleared as its clip starts.
 */
using UnityEngine;

public class EftSoundMgr : MonoBehaviour
{
    public AudioClip _coinEff;
    public AudioClip _Warning;
    public AudioClip _eventEft;

    public static bool coinEftOn;
    public static bool eventOn;
    public static bool warningOn;

    bool eftSoundChk;

    void Start()
    {

    }

    void Update()
    {
        // The flags are checked only while SoundMgr.soundChk is true; while it is false they stay
        // set and play as soon as sound is turned back on.
        eftSoundChk = SoundMgr.soundChk;
        if (eftSoundChk)
        {
            if (coinEftOn)
            {
                coinEftOn = false;
                CoinSound();
            }
            // More than one flag can fire in a frame: each call swaps the clip and restarts the
            // one AudioSource, so with coin and event both set only the event clip is heard.
            if (warningOn)
            {
                warningOn = false;
                WarningSound();
            }
            if (eventOn)
            {
                eventOn = false;
                EventSound();
            }
        }
    }
    void CoinSound()
    {
        GetComponent<AudioSource>().clip = _coinEff;
        GetComponent<AudioSource>().Play();
    }
    void WarningSound()
    {
        GetComponent<AudioSource>().clip = _Warning;
        GetComponent<AudioSource>().Play();
    }
    void EventSound()
    {
        GetComponent<AudioSource>().clip = _eventEft;
        GetComponent<AudioSource>().Play();
    }
}
