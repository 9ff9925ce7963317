using UnityEngine;
using System.Globalization;
using System;

//매세지 보내고, 포스지 받고 아이템 세팅. 특히 값을 변경해준다.

//0222 변환처리. 소모템의 스프라이트는 쓰지않고 애니메이션이 들어간다는 전제하에 작업함.
[Serializable]
public class ItemScript : MonoBehaviour
{
	public UISprite m_sprIcon;
	public UILabel m_nameText;
	public UILabel m_buyCost;

	//이하 인포창
	public UILabel i_catName;		//고양이 이름
	public UILabel i_hairTotal;		//털뭉치 총량
	public UILabel i_like;			//좋아하는거
	public UILabel i_condition;		//건강상태
	public UILabel i_hair_gram;		//그루밍시 털뭉치 나오는 량
	public UILabel i_value;			//감정상태
	public UILabel i_cleanName;		//청소도구 이름
	public UILabel i_clean_num;		//청소도구 갯수
	public UILabel i_desire_Text;	//소파 이름
	public GameObject notUseSpr_cat;
	public GameObject notUseSpr_des;

	public UISprite brushCur;              // 브러시 커서

	public ShopController m_cParent1;      //파리 거(읍는제외)
	public ItemInfo m_Item;		//예는 아이템 받는게 아니라 정보 가지는 대이터 스크립트에서 세팅	아웃

	private bool numChk;
	private bool priceChk;//중요

	void Start()
	{
		popChk = false;
	}

	/// <summary>
	/// Static, so one value is shared by every entry. Each entry's Start resets it to false, so
	/// spawning new entries clears a blocked state.
	/// </summary>
	public static bool popChk;

	void Update()
	{
		// Re-rendered every frame so that amount changes show without calling the setter again.
		if(numChk)
        {
			//청소도구칸
			i_clean_num.text = m_Item.AMOUNT + " 개";
		}
		if(priceChk)
        {
            // Only cost types 0, 5 and 6 are handled. Any other type leaves the label as it was.
            if (m_Item.COST_TYPE == 0)
            {
                //0은 일반 유료 아이템
                if (m_Item.TYPE == 1 || m_Item.TYPE == 6) // 코스튬
                {
                    // For types 1 and 6, VALUE 1 is shown as already owned instead of a price.
                    if (m_Item.VALUE == 1)
                        m_buyCost.text = "이미 보유중";
                    else
                        m_buyCost.text = "돈 " + string.Format("{0:#,0}", m_Item.BUY_COST);
                }
                else
                    m_buyCost.text = "돈 " + string.Format("{0:#,0}", m_Item.BUY_COST);

            }
            else if (m_Item.COST_TYPE == 5)
            {
                //5는 에셋에서 가져온거 (2.99불같은거) 임
                m_buyCost.text = System.String.Format(CultureInfo.GetCultureInfo("ko-KR"), "{0:C}", m_Item.SELL_COST);
            }
            else if(m_Item.COST_TYPE == 6)
            {
                //6 게임 화폐로 구매 가능
                if (m_Item.TYPE == 1 || m_Item.TYPE == 6) // 코스튬
                {
                    // Same ownership rule as cost type 0, but the price is shown as a plain count
                    // with no grouping.
                    if (m_Item.VALUE == 1)
                        m_buyCost.text = "이미 보유중";
                    else
                        m_buyCost.text = "개다래 " + m_Item.BUY_COST + " 개";
                }
                    
                else
                    m_buyCost.text = "개다래 " + m_Item.BUY_COST + " 개";
            }
        }
	}

	/// <summary>
	/// Shop entries are the only ones that turn on per-frame price rendering, so the price label
	/// keeps up with later changes to ownership or cost.
	/// </summary>
	public void SetInfo_Shop(ItemInfo itemInfo)
	{
		m_Item = itemInfo;
		m_sprIcon.spriteName = m_Item.ICON;
		m_nameText.text = m_Item.NAME;

		// From here on Update rewrites m_buyCost every frame, so m_buyCost must be assigned on any
		// entry set up this way.
		priceChk = true;
	}

	public void SetInfo_InfoClean(ItemInfo itemInfo)
	{
		m_Item = itemInfo;
		m_sprIcon.spriteName = m_Item.ICON;
		i_cleanName.text = m_Item.NAME;

		// From here on Update rewrites the amount every frame, so i_clean_num must be assigned and
		// m_Item must not be null.
		numChk = true;
	}

	public void SetInfo_InfoDesire(ItemInfo itemInfo)
	{
		m_Item = itemInfo;
		m_sprIcon.spriteName = m_Item.ICON;
		i_desire_Text.text = m_Item.NAME;
	}

    public void SetInfo_InfoUseDesire(ItemInfo itemInfo)
    {
        m_Item = itemInfo;
        m_sprIcon.spriteName = m_Item.ICON;
        i_desire_Text.text = m_Item.NAME;
        // Hides the not-in-use marker, unlike SetInfo_InfoDesire, which leaves it as it is.
        notUseSpr_des.SetActive(false);
    }

    public void SetInfo_InfoCat(ItemInfo itemInfo)
	{
		m_Item = itemInfo;
		m_sprIcon.spriteName = m_Item.ICON;
	}


    public void SetInfo_UseBrush(ItemInfo itemInfo)
    {
        m_Item = itemInfo;
        m_sprIcon.spriteName = m_Item.ICON;
    }


    public void SetInfo_InfoUseCat(ItemInfo itemInfo)
	{
		m_Item = itemInfo;
		m_sprIcon.spriteName = m_Item.ICON;
		// Hides the not-in-use marker, unlike SetInfo_InfoCat.
		notUseSpr_cat.SetActive(false);
	}

	public void SetSelected(bool bSelected)	// 브러시 선택 여부 표시
	{
		brushCur.gameObject.SetActive(bSelected);
	}

	void OnClick()
	{
		// Every case except the default calls m_cParent1, so it must be assigned for any menu
		// value from 1 to 6.
		switch(GM.menuChk)
		{
			case 1://상점화면
			{
				m_cParent1.SelectItem(this);
				break;
			}
			case 2://인벤 중 중앙목록화면 > 도움말
			{
                // While the shared popChk is set, help clicks in this menu are ignored, so a
                // second popup cannot open.
                if (popChk == false)
                {
                    Debug.Log("선택누름2_1");
                    m_cParent1.InfoSelectItem(this);
                    Debug.Log("선택누름2_2");
                }
				break;
			}
			case 3://인벤 중 상단 장난감화면
			{
				m_cParent1.SelectItem(this);
				break;
			}
			case 4://인벤 중 상단 브러쉬화면
			{
				m_cParent1.SelectItem(this);
				break;
			}
			case 5://인벤 중 상단 코스튬화면
			{
				m_cParent1.SelectItem(this);
				break;
			}
			case 6://인벤 중 상단 무늬화면 > 도움말
			{
                m_cParent1.InfoSelectItem(this);
				break;
			}
			default:
			{
				Debug.Log("올바른 값이 안들어옴");
				break;
			}
		}
	}

}
