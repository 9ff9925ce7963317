/*
 * Each button handler only sets one static flag on ShopPopController. Nothing here opens a popup
 * directly, so any effect depends on code that reads those flags later.
 */
using UnityEngine;

public class ShopButtonMg : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void CleanBuyOpen()
    {
        ShopPopController.cleanPopOpen = true;
    }

    /// <summary>
    /// Unlike the other handlers, which set popup-open flags, this one sets the purchase
    /// confirmation flag.
    /// </summary>
    public void BuyYes()
    {
        ShopPopController.Buy_YesButtonChk = true;
    }

    public void BrushBuyOpen()
    {
        ShopPopController.brushPopOpen = true;
    }

    public void ToyBuyOpen()
    {
        ShopPopController.toyPopOpen = true;
    }

    public void FoodBuyOpen()
    {
        ShopPopController.foodPopOpen = true;
    }

    public void CatBuyOpen()
    {
        ShopPopController.catPopOpen = true;
    }

    public void DesireBuyOpen()
    {
        ShopPopController.desirePopOpen = true;
    }
}
