using UnityEngine;

/// <summary>
/// 방 배경(집)과 캣타워. 정보창에서 고른 보유 욕망 아이템을 방에 놓는다.
/// </summary>
public class BGController : MonoBehaviour
{
    public UISprite houseBg;
    public GameObject catTower;

    public static int houseBgNum;
    public static int bgNum;
    public static bool catTowerDelete;

    void Start()
    {
        bgNum = 0;
        catTowerDelete = false;
        houseBg.spriteName = "house_bg_" + houseBgNum;
    }

    void Update()
    {
        if (bgNum != 0)
        {
            ItemInfo item = GM.DB[bgNum];
            bgNum = 0;

            if (item.LIKE_FOOD == 0)
            { // 캣타워: 털 뿜는 시간 단축
                catTower.SetActive(true);
                catTower.GetComponent<UISprite>().spriteName = item.ICON;
                GM.catTowerBuff = item.HAIR_GRAM;
            }
            else if (item.LIKE_FOOD == 1)
            { // 집: 방에 쌓이는 털 최대 개수
                houseBgNum = item.ID;
                houseBg.spriteName = "house_bg_" + houseBgNum;
                GM.houseBuff = item.HAIR_GRAM;
                DataManager.saveData = true;
            }
            // 자동차(2)의 보너스는 구매 때 GM.carBuff 에 들어간다.
        }

        if (catTowerDelete)
        {
            catTowerDelete = false;
            catTower.SetActive(false);
            GM.catTowerBuff = 0;
        }
    }
}
