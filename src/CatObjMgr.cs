/*
 * Drives one on-screen cat. It picks the cat's sprite set, switches Animator integer parameters
 * for its walk, sleep, dance, eat, toy, clean and touch states, pushes it with a Rigidbody, and
 * spawns hair objects on a timer. Other code sets the public request flags and the static state
 * flags, and Update reacts to them each frame by calling the matching state method. Walking runs
 * in legs: CatReset picks a random direction, Update adds force every frame, and a leg ends after
 * about five seconds or when the cat crosses a ±0.4 world-position bound. catAniChk blocks the
 * force step while a touch, a drag or a timed animation plays, and the Invoke-scheduled end
 * methods clear it.
 */
using UnityEngine;

public class CatObjMgr : MonoBehaviour {
	/// <summary>
	/// Force added along each active axis every frame while walking. CatMove and CatReset set it to
	/// 100, and the stop paths set it to 0.
	/// </summary>
	public float speed = 0.5f;
	public UISprite _cat_move_1;
	public UISprite _cat_move_2;
	
	public UISprite _cat_sleep_1;
	
	public UISprite _cat_dance_1;
	public UISprite _cat_dance_2;
	public UISprite _cat_dance_3;
	public UISprite _cat_dance_4;
	
	public UISprite _cat_eat_1;

	public UISprite _cat_toy_1;

	public UISprite _cat_clean_1;

	public UISprite _cat_touch_1;

	public GameObject catBody;
	
	public GameObject catObj;
	
	/// <summary>
	/// The force step in Update needs both _walkOn and timerOn. timerOn also drives the leg timer.
	/// </summary>
	public bool _walkOn = false;
	
	public bool timerOn = false;
	
	/// <summary>
	/// Grows by 0.2 per second, so passing 1 takes about five seconds.
	/// </summary>
	public float timer;
	
	public bool first = true;
	
	/// <summary>
	/// Records whether catBody is currently unrotated. CatReset reads it so that it turns the body
	/// 180 degrees only when the facing changes.
	/// </summary>
	public bool leftChk = true;
	
	public float catPosX;
	
	public float catPosY;
	
	/// <summary>
	/// way_x 0 pushes toward +x and 1 toward -x. way_y 0 pushes up, 1 adds no vertical force, and 2
	/// pushes down.
	/// </summary>
	public int way_x = 0;
	
	public int way_y = 0 ;
	
	/// <summary>
	/// Its value becomes part of each sprite name and, through hair_cat_num, the index into
	/// ShopController.itemDB for hair data.
	/// </summary>
	public int _selectedCatId ;
	
	public int _roomSetNum;
	
	/// <summary>
	/// One-shot requests: Update applies the sprite set and then clears the flag, so each request
	/// takes effect once.
	/// </summary>
	public bool catUseSetStart = false;
	
	public bool catRoomSetStart = false;
	
	private bool catAniChk = false;

	/// <summary>
	/// These flags are static, so every instance of this class reads and writes the same values.
	/// </summary>
	public static bool firstTouchChk = false;
	
	public static bool fever1Chk = false;
	
	public static bool fever2Chk = false;
	
	public static bool fever3Chk = false;
	
	public static bool catDanceEnd = false;
	
	public static bool catEatChk = false;

	public static bool catToyChk = false;

	public static bool catCleanChk = false;
	
	
	/// <summary>
	/// Set from whichever sprite request ran last. CatBBumHair uses it to look up hair data.
	/// </summary>
	private int hair_cat_num;
	
	private bool hairStart = false;
	
	public GameObject hair;

	public GameObject hairPoolObj;
	
	public  float hairTimer ;
	
	/// <summary>
	/// Keeps the starting hairTimer value as the base for every reload, because hairTimer itself
	/// keeps counting down.
	/// </summary>
	private  float useHairTimer ;
	
	
	
	/// <summary>
	/// While this is set, Update clamps catBody's local position to the room box.
	/// </summary>
	private bool dargStartChk = false;
	
	
	// Use this for initialization
	void Start () {
		

		catAniChk = false;
		
		firstTouchChk = false;
		
		_walkOn = false;
		
		timerOn = false;
		
		leftChk = true;
		
		first = true;
		
		way_x = 0;
		
		way_y = 0 ;
		
		fever1Chk = false;
		
		fever2Chk = false;
		
		fever3Chk = false;
		
		catDanceEnd = false;
		
		catEatChk = false;

		catToyChk = false;

		catCleanChk = false;

		// Taken before any countdown, so it holds the value assigned in the Inspector.
		useHairTimer = hairTimer;

		timer = 0;
		
		// Random.Range with int arguments returns an int with an exclusive maximum. x is therefore
		// -300 to 299 and y is -300 to 149, inside the drag clamp box.
		float randx = Random.Range(-300, 300);
		
		float randy = Random.Range(-300, 150);
		
		catBody.transform.localPosition = new Vector3 (randx, randy, 0);
		
	}
	
	// Update is called once per frame
	void Update () {

		// Passive hair output, capped while GM.hairCount is below GM.houseBuff. The reload
		// subtracts buffs: for example a base of 10, catTowerBuff 2 and ToyUseIndex 1 give 7,
		// which drains at GM.HairMakeTimer per second. Nothing runs until a sprite request sets
		// hairStart.
		if(GM.hairCount < GM.houseBuff && hairStart)
		{

			hairTimer -= Time.deltaTime * GM.HairMakeTimer;
			if(hairTimer < 0)
			{

				hairTimer = useHairTimer - GM.catTowerBuff - GM.ToyUseIndex; 
				CatBBumHair();
				GM.hairCount ++;
			}
		}
		// Burst mode: the timer drains at 1000 per second, each hair uses up one GM.hairUSe, and
		// the mode turns itself off when GM.hairUSe reaches zero.
		if(CatAi.startChk)
		{
			if(GM.hairUSe > 0)
			{

				if(hairStart)
				{
					hairTimer -= Time.deltaTime * 1000;
					if(hairTimer < 0)
					{

						hairTimer = useHairTimer  - GM.catTowerBuff - GM.ToyUseIndex;
						GM.hairUSe --;
						CatBBumHair();
					}
				}
			}
			else
			{
				CatAi.startChk = false;
			}
				
		}
		if(dargStartChk)
		{

			// Keeps x within -300 to 300 and y within -300 to 250 in local space. Each axis is
			// checked on its own, so a corner overshoot gets fixed on both axes.
			if(catBody.transform.localPosition.x < -300)
			{
				catBody.transform.localPosition =new Vector3(-300, catBody.transform.localPosition.y, 0);
			}
			if(catBody.transform.localPosition.x > 300)
			{
				catBody.transform.localPosition =new Vector3(300, catBody.transform.localPosition.y, 0);
			}
			
			if(catBody.transform.localPosition.y < -300)
			{
				catBody.transform.localPosition =new Vector3(catBody.transform.localPosition.x, -300, 0);
			}
			if(catBody.transform.localPosition.y > 250)
			{
				catBody.transform.localPosition =new Vector3(catBody.transform.localPosition.x, 250, 0);
			}
		}
		
		
		if(catUseSetStart)
		{
		
			catUseSetStart = false;
			
			hair_cat_num =  _selectedCatId;
			
			
			// Sprite names follow "cat_<id>_NN". dance_1 and dance_2 share frame 03, and dance_3
			// and dance_4 share frame 05. MakePixelPerfect then resizes each widget to its new
			// sprite.
			_cat_move_1.spriteName = "cat_" + _selectedCatId + "_00";
			
			_cat_move_2.spriteName = "cat_" + _selectedCatId + "_01";
		
			_cat_sleep_1.spriteName = "cat_" + _selectedCatId + "_02";
			
			_cat_dance_1.spriteName = "cat_" + _selectedCatId + "_03";
			
			_cat_dance_2.spriteName = "cat_" + _selectedCatId + "_03";
			
			_cat_dance_3.spriteName = "cat_" + _selectedCatId + "_05";
			
			_cat_dance_4.spriteName = "cat_" + _selectedCatId + "_05";

			_cat_eat_1.spriteName = "cat_" + _selectedCatId + "_04";

			_cat_toy_1.spriteName = "cat_" + _selectedCatId + "_06";

			_cat_clean_1.spriteName = "cat_" + _selectedCatId + "_07";


			_cat_touch_1.spriteName = "cat_" + _selectedCatId + "_08";

			_cat_move_1.MakePixelPerfect();
			_cat_move_2.MakePixelPerfect();
			_cat_sleep_1.MakePixelPerfect();
			_cat_dance_1.MakePixelPerfect();
			_cat_dance_2.MakePixelPerfect();
			_cat_dance_3.MakePixelPerfect();
			_cat_dance_4.MakePixelPerfect();
			_cat_eat_1.MakePixelPerfect();
			_cat_toy_1.MakePixelPerfect();
			_cat_clean_1.MakePixelPerfect();
			_cat_touch_1.MakePixelPerfect();

			// Turns on hair spawning, which stays off until the cat has a sprite set.
			hairStart = true;
		}
		
		if(catRoomSetStart)
		{
			
			catRoomSetStart = false;
			
			// Same as the selection request, but takes the id from _roomSetNum.
			hair_cat_num = _roomSetNum;
			
			_cat_move_1.spriteName = "cat_" + _roomSetNum + "_00";
			
			_cat_move_2.spriteName = "cat_" + _roomSetNum + "_01";
			
			_cat_sleep_1.spriteName = "cat_" + _roomSetNum + "_02";
			
			_cat_dance_1.spriteName = "cat_" + _roomSetNum + "_03";
			
			_cat_dance_2.spriteName = "cat_" + _roomSetNum + "_03";
			
			_cat_dance_3.spriteName = "cat_" + _roomSetNum + "_05";
			
			_cat_dance_4.spriteName = "cat_" + _roomSetNum + "_05";

			_cat_eat_1.spriteName = "cat_" + _roomSetNum + "_04";

			_cat_toy_1.spriteName = "cat_" + _roomSetNum + "_06";

			_cat_clean_1.spriteName = "cat_" + _roomSetNum + "_07";


			_cat_touch_1.spriteName = "cat_" + _roomSetNum + "_08";

			_cat_move_1.MakePixelPerfect();
			_cat_move_2.MakePixelPerfect();
			_cat_sleep_1.MakePixelPerfect();
			_cat_dance_1.MakePixelPerfect();
			_cat_dance_2.MakePixelPerfect();
			_cat_dance_3.MakePixelPerfect();
			_cat_dance_4.MakePixelPerfect();
			_cat_eat_1.MakePixelPerfect();
			_cat_toy_1.MakePixelPerfect();
			_cat_clean_1.MakePixelPerfect();
			_cat_touch_1.MakePixelPerfect();

			hairStart = true;
		}
		
		// If several fever flags are set at once, the later calls overwrite danceChk. With all
		// three set, it ends the frame at 3.
		if(fever1Chk)
		{
			CatDance_1();
		}

		if(fever2Chk)
		{
			CatDance_2();

		}

		if(fever3Chk)
		{
			CatDance_3();
		}
		
		// catDanceEnd is never cleared here, so CatSleep runs every frame while it stays set.
		// CatSleep keeps the fever flags cleared during that time.
		if(catDanceEnd)
		{
			CatSleep();
		}
		
		if(catBody != null)
		{
			// World positions, not local ones. The ±0.4 bounds in the force step compare against
			// these.
			catPosX = catBody.transform.position.x;
			catPosY = catBody.transform.position.y;
		}
		
		
		// Runs every frame while firstTouchChk is set and no fever flag is set, so walking, speed
		// 100 and the timer are re-asserted each frame.
		if(firstTouchChk && !fever1Chk && firstTouchChk && !fever2Chk && firstTouchChk && !fever3Chk )
		{
			CatMove();
		}
		
		if(timerOn)
		{
			// 0.2 per second means a new direction is rolled about every five seconds.
			timer += Time.deltaTime * 0.2f;
			if(timer > 1)
			{
				timer = 0;
				timerOn =false;
				CatReset();
			}
		}

		if(catEatChk)
		{

			CatEatAni();

		}

		if(catCleanChk)
		{
			
			CatCleanAni();
			
		}

		if(catToyChk)
		{
			
			CatToyAni();
			
		}
		
		// The force step runs only when no fever flag and no animation lock is set and both walk
		// flags are on. Example: with way_x 0 and way_y 2, the force is (+speed, -speed), and
		// crossing x > 0.4 or y < -0.4 calls CatReset, which may roll the same direction again.
		if(!fever1Chk && !catAniChk && !fever2Chk && !catAniChk && !fever3Chk && !catAniChk && _walkOn && timerOn)
		{
		
			if(way_x == 0)
			{
				if(way_y == 0)
				{
					catObj.GetComponentInChildren<Rigidbody>().AddForce(speed,speed, 0);	
					
					if(catPosX > 0.4f)
					{
						CatReset();
					}
					
					if(catPosY > 0.4f)
					{
						CatReset();
					}
				}
				else if(way_y == 1)
				{
					catObj.GetComponentInChildren<Rigidbody>().AddForce(speed,0, 0);
					
					if(catPosX > 0.4f)
					{
						CatReset();
					}
				}
				else if(way_y == 2)
				{
					catObj.GetComponentInChildren<Rigidbody>().AddForce(speed,-speed, 0);
					
					if(catPosX > 0.4f)
					{
						CatReset();
					}
					
					if(catPosY < -0.4f)
					{
						CatReset();
					}
				}
			}
			else if(way_x == 1)
			{
				if(way_y == 0)
				{
					catObj.GetComponentInChildren<Rigidbody>().AddForce(-speed,speed, 0);
					
					if(catPosX < -0.4f)
					{
						CatReset();
					}
					
					if(catPosY > 0.4f)
					{
						CatReset();
					}
				}
				else if(way_y == 1)
				{
					catObj.GetComponentInChildren<Rigidbody>().AddForce(-speed,0, 0);
					
					if(catPosX < -0.4f)
					{
						CatReset();
					}
				}
				else if(way_y == 2)
				{
					catObj.GetComponentInChildren<Rigidbody>().AddForce(-speed,-speed, 0);
					
					if(catPosX < -0.4f)
					{
						CatReset();
					}
					
					if(catPosY < -0.4f)
					{
						CatReset();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The three dance methods differ only in the danceChk value (1, 2 or 3). Each one zeroes speed
	/// and stops the walk flags so the force step stays off.
	/// </summary>
	void CatDance_1()
	{
		GetComponent<Animator>().SetInteger("walkChk", 0);
		GetComponent<Animator>().SetInteger("sleepChk", 0);
		GetComponent<Animator>().SetInteger("danceChk",1);
		GetComponent<Animator>().SetInteger("eatChk", 0);
		speed = 0;
		_walkOn = false;
		timerOn = false;
	}
	
	void CatDance_2()
	{
		GetComponent<Animator>().SetInteger("walkChk", 0);
		GetComponent<Animator>().SetInteger("sleepChk", 0);
		GetComponent<Animator>().SetInteger("danceChk",2);
		GetComponent<Animator>().SetInteger("eatChk", 0);
		speed = 0;
		_walkOn = false;
		timerOn = false;
	}
	
	void CatDance_3()
	{
		GetComponent<Animator>().SetInteger("walkChk", 0);
		GetComponent<Animator>().SetInteger("sleepChk", 0);
		GetComponent<Animator>().SetInteger("danceChk",3);
		GetComponent<Animator>().SetInteger("eatChk", 0);
		speed = 0;
		_walkOn = false;
		timerOn = false;
	}
	
	/// <summary>
	/// Clears all three fever flags so their dance calls stop, then sets sleepChk and halts
	/// walking.
	/// </summary>
	void CatSleep()
	{
		
		fever1Chk = false;
		fever2Chk = false;
		fever3Chk = false;
		
		GetComponent<Animator>().SetInteger("walkChk", 0);
		GetComponent<Animator>().SetInteger("sleepChk", 1);
		GetComponent<Animator>().SetInteger("danceChk",0);
		GetComponent<Animator>().SetInteger("eatChk", 0);
		speed = 0;
		_walkOn = false;
		timerOn = false;
		
	}
	
	/// <summary>
	/// Clears the fever flags and sets walkChk 1. It also zeroes toyChk and cleanChk, which the
	/// dance and sleep methods leave as they are.
	/// </summary>
	void CatMove()
	{
		fever1Chk = false;
		fever2Chk = false;
		fever3Chk = false;
		
		GetComponent<Animator>().SetInteger("walkChk", 1);
		GetComponent<Animator>().SetInteger("sleepChk", 0);
		GetComponent<Animator>().SetInteger("danceChk",0);
		GetComponent<Animator>().SetInteger("eatChk", 0);
		GetComponent<Animator>().SetInteger("toyChk", 0);
		GetComponent<Animator>().SetInteger("cleanChk", 0);
		speed = 100;
		_walkOn = true;
		timerOn = true;
	}

	/// <summary>
	/// Sets the animation lock, which blocks the force step until EatAniEnd clears it.
	/// </summary>
	void CatEatAni()
	{

		catAniChk = true;
		
		GetComponent<Animator>().SetInteger("walkChk", 0);
		GetComponent<Animator>().SetInteger("sleepChk", 0);
		GetComponent<Animator>().SetInteger("danceChk",0);
		GetComponent<Animator>().SetInteger("eatChk", 1);
		GetComponent<Animator>().SetInteger("toyChk", 0);
		GetComponent<Animator>().SetInteger("cleanChk", 0);

		// This runs every frame while the flag holds, so EatAniEnd is queued only once, 5 seconds
		// later. It clears the flag and catAniChk so walking can resume.
		if(!IsInvoking("EatAniEnd"))
			Invoke("EatAniEnd", 5);


	}

	/// <summary>
	/// Sets eatChk to 2 instead of 0. It leaves _walkOn, timerOn and speed unchanged.
	/// </summary>
	void EatAniEnd()
	{
		catEatChk = false;
		catAniChk = false;
		
		GetComponent<Animator>().SetInteger("walkChk", 0);
		GetComponent<Animator>().SetInteger("sleepChk", 0);
		GetComponent<Animator>().SetInteger("danceChk",0);
		GetComponent<Animator>().SetInteger("eatChk", 2);
		GetComponent<Animator>().SetInteger("toyChk", 0);
		GetComponent<Animator>().SetInteger("cleanChk", 0);
	}



	/// <summary>
	/// Follows the same lock, five-second Invoke and end pattern as eating, but uses toyChk.
	/// </summary>
	void CatToyAni()
	{
		
		catAniChk = true;
		
		GetComponent<Animator>().SetInteger("walkChk", 0);
		GetComponent<Animator>().SetInteger("sleepChk", 0);
		GetComponent<Animator>().SetInteger("danceChk",0);
		GetComponent<Animator>().SetInteger("eatChk", 0);
		GetComponent<Animator>().SetInteger("toyChk", 1);
		GetComponent<Animator>().SetInteger("cleanChk", 0);
		
		if(!IsInvoking("ToyAniEnd"))
			Invoke("ToyAniEnd", 5);
		
		
	}
	
	void ToyAniEnd()
	{
		catToyChk = false;
		catAniChk = false;
		
		GetComponent<Animator>().SetInteger("walkChk", 0);
		GetComponent<Animator>().SetInteger("sleepChk", 0);
		GetComponent<Animator>().SetInteger("danceChk",0);
		GetComponent<Animator>().SetInteger("eatChk", 0);
		GetComponent<Animator>().SetInteger("toyChk", 2);
		GetComponent<Animator>().SetInteger("cleanChk", 0);
	}


	
	/// <summary>
	/// Follows the same pattern as eating, with cleanChk and CleanAniEnd.
	/// </summary>
	void CatCleanAni()
	{
		
		catAniChk = true;
		
		GetComponent<Animator>().SetInteger("walkChk", 0);
		GetComponent<Animator>().SetInteger("sleepChk", 0);
		GetComponent<Animator>().SetInteger("danceChk",0);
		GetComponent<Animator>().SetInteger("eatChk", 0);
		GetComponent<Animator>().SetInteger("toyChk", 0);
		GetComponent<Animator>().SetInteger("cleanChk", 1);
		
		if(!IsInvoking("CleanAniEnd"))
			Invoke("CleanAniEnd", 5);
		
		
	}
	
	void CleanAniEnd()
	{
		catCleanChk = false;
		catAniChk = false;
		
		GetComponent<Animator>().SetInteger("walkChk", 0);
		GetComponent<Animator>().SetInteger("sleepChk", 0);
		GetComponent<Animator>().SetInteger("danceChk",0);
		GetComponent<Animator>().SetInteger("eatChk", 0);
		GetComponent<Animator>().SetInteger("toyChk", 0);
		GetComponent<Animator>().SetInteger("cleanChk", 2);
	}

	/// <summary>
	/// Called four seconds after OnClick. It restores the walk flags but not speed, which stays at
	/// 0 until CatReset or CatMove sets it to 100.
	/// </summary>
	void TouchAniEnd()
	{
		GetComponent<Animator>().SetInteger("touchChk", 2);
		_walkOn = true;
		timerOn = true;
		catAniChk = false;
	}
	
	void CatReset()
	{
		_walkOn = true;
		timerOn = true;
		speed = 100;
		// Int overloads have an exclusive maximum, so way_x is 0 or 1 and way_y is 0, 1 or 2.
		way_x = Random.Range(0,2);
		way_y = Random.Range(0,3);
		
		// Rotate(0,0,0) changes nothing. A turn happens only when the facing flips: for example,
		// leftChk true with way_x 1 rotates 180 degrees and sets leftChk false.
		if(way_x ==0 && leftChk)
		{
			catBody.transform.Rotate (0, 0, 0);
			leftChk = true;
		}
		else if(way_x ==0 && !leftChk)
		{
			catBody.transform.Rotate (0, 180, 0); 
			leftChk = true;
		}
		else if(way_x == 1 && leftChk)
		{
			catBody.transform.Rotate (0, 180, 0);
			leftChk = false;
		}
		else if(way_x == 1 && !leftChk)
		{
			catBody.transform.Rotate (0, 0, 0); 
			leftChk= false;
		}
		
	}
	
	void CatBBumHair()
	{
		
		
		float _hairX ;
		float _hairY ;
		
		
		_hairX = catBody.transform.localPosition.x;
		_hairY = catBody.transform.localPosition.y;
		
		
	
		GameObject _hairObj;
		
		// NGUITools.AddChild creates a copy of the hair prefab under the pool object.
		_hairObj = NGUITools.AddChild (hairPoolObj.gameObject, hair);
		
		_hairObj.SetActive(true);
		
		// Scatters the hair up to 10 local units around the cat on each axis and places it at z 1.
		_hairObj.transform.localPosition = new Vector3(Random.Range(_hairX - 10, _hairX + 10), Random.Range(_hairY - 10, _hairY + 10),1 ) ;
		
		
		// Both values come from the itemDB entry at hair_cat_num, the id of the last applied
		// sprite set.
		_hairObj.GetComponentInChildren<Hair>().hairSprStr = ShopController.itemDB[hair_cat_num].HAIR;
			
		_hairObj.GetComponentInChildren<Hair>().hairGram = ShopController.itemDB[hair_cat_num].HAIR_GRAM;
		
		
		// Registers the hair in the shared CatAi.hairList.
		CatAi.hairList.Add(_hairObj);
	}
	
	
	
	/// <summary>
	/// Ignored while GM.mainPopUpOpneChk is set, and acts only when catBody's collider is tagged
	/// "Cat". It sets the lock, stops walking and plays touchChk 1, and TouchAniEnd undoes this
	/// four seconds later.
	/// </summary>
	void OnClick()
	{
		if(!GM.mainPopUpOpneChk)
		{
			if(catBody.GetComponent<Collider>().tag == "Cat")
			{
				catAniChk = true;
				
				speed = 0;
				GetComponent<Animator>().SetInteger("touchChk", 1);

				GetComponent<Animator>().SetInteger("walkChk", 0);
				GetComponent<Animator>().SetInteger("sleepChk", 0);
				GetComponent<Animator>().SetInteger("danceChk",0);
				GetComponent<Animator>().SetInteger("eatChk", 0);
				Debug.Log("mouse 누름");
				
				_walkOn = false;
				timerOn = false;

				Invoke("TouchAniEnd", 4);
			}	
		}
	}
	
	/// <summary>
	/// While dragging, the lock and the cleared walk flags stop both the force step and the leg
	/// timer, and Update clamps the position.
	/// </summary>
	public void DragStart()
	{
		catAniChk = true;
		_walkOn = false;
		timerOn = false;
		speed = 0;
		
		dargStartChk = true;
	}
	
	/// <summary>
	/// Resumes walking flags and releases the lock, but speed stays 0 until CatReset or CatMove
	/// sets it.
	/// </summary>
	public void DragStop()
	{
		catAniChk = false;
		dargStartChk = false;
		_walkOn = true;
		timerOn = true;
	}
	
}
