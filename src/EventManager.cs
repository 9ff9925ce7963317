/*
 * Shows an event popup half a second after another script sets eventStart, filling its sprites and
 * dialog from the GM.DB entry at eventNum and playing the event sound, then hides it three seconds
 * later.
 */
using UnityEngine;

public class EventManager : MonoBehaviour
{
    public GameObject _eventPopBg;
    public GameObject _eventPopBallon;
    public GameObject _eventTalk;

    public UILabel TalkText;

    public UISprite Bg2_Left;//고양이발
    public UISprite Bg2_Right;
    public UISprite Cat;//고양이 이미지

    public static bool eventStart;
    public static int eventNum;

    private string bgName;
    private string catName;

    void Start()
    {
        eventStart = false;
    }

    void Update()
    {
        if (eventStart)
        {
            eventStart = false;
            Invoke("EventOpenOn", 0.5f);
        }
    }
    void EventOpenOn()
    {
        Debug.Log("dfh");
        EftSoundMgr.eventOn = true;
        _eventPopBg.SetActive(true);
        // eventNum must be a valid index into GM.DB; HAIR sets both paw sprites and PHOTO sets the
        // cat sprite.
        Bg2_Left.spriteName = GM.DB[eventNum].HAIR;
        Bg2_Right.spriteName = GM.DB[eventNum].HAIR;
        Cat.spriteName = GM.DB[eventNum].PHOTO;
        TalkText.text = GM.DB[eventNum].Dialog;
        Invoke("EventEnd", 3f);
    }
    void EventEnd()
    {
        _eventPopBg.SetActive(false);
    }
}
