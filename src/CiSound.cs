using UnityEngine;

public class CiSound : MonoBehaviour {

	public AudioClip _catSound;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Reassigns the clip on every call and plays only while SoundMgr.soundChk is set.
    /// </summary>
    void CiSoundPlay()
    {
        if (SoundMgr.soundChk)
        {
            GetComponent<AudioSource>().clip = _catSound;
            GetComponent<AudioSource>().Play();
        }
    }
}
