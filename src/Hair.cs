using UnityEngine;

/// <summary>
/// 방에 떨어진 털 하나. 고양이가 정한 스프라이트와 무게를 가진다.
/// </summary>
public class Hair : MonoBehaviour
{
    public string hairSprStr;
    public float hairGram;

    void Start()
    {
        GetComponent<UISprite>().spriteName = hairSprStr;
    }
}
