/*
 * The top bar showing coin and star counts, with an add-coin button that opens the store. sign
 * names the screen hosting the bar, and checkCanTouch uses it to pick that screen's blocking
 * state. isPurchase is set when the store opens and blocks both this bar and the level list. The
 * store is built from a resource when first needed, and the click sound source is looked up on the
 * first accepted press.
 */
using UnityEngine;

public class CommonClickUI : BaseUILogic
{
	public UILabel coinText;
	
	public UILabel starText;

    public UISprite addCoinPic;
	
	public ClickButton addCoinButton;

    public Controler controler;

    public MainUI mainUi;

    public LoadingUI loadingUi;

    public ChooseLevelDisplay chooseLevelDisplay;

    public GarageDisplayUI garageDisplayUi;

	public Audio myAduio;

    public int sign;
    
    
    
    public bool isPurchase;
	
	public StoreUI storeUi;
	
	public GameObject storeObj;
	
	// The bar made last; the menu screens make it once and reuse it.
	public static CommonClickUI instance;
	
	void Awake()
	{
		// The most recently awakened bar becomes instance.
		instance = this;
	}
	
	public override void findTransform()
	{
		addCoinButton = addCoinPic.gameObject.AddComponent<ClickButton>();
        addCoinButton.sign = UiSign.COMMON_UI_ADD_COIN;
        commonCubeButtonAnimationSet(addCoinButton);
        commonClickButtonDelegateSet(addCoinButton);
		
		getStoreUI();
	}
	
	public void getStoreUI()
	{
		// Built once; later calls see storeObj already set and return. The new store is linked
		// back to this bar and left hidden until ShowStoreUI.
		if(storeObj == null)
		{
			storeObj = Instantiate(Func.resourceLoad("GUI/Common/StoreUI")) as GameObject;
			storeUi = storeObj.GetComponent<StoreUI>();
			storeUi.init();
			storeUi.commonClickUi = this;
			storeObj.gameObject.SetActive(false);
		}
	}
	
	
	public void setSign(int sign)
	{
		this.sign = sign;
	}
	
	public bool checkCanTouch()
	{
		// The result screen never lets the bar respond. Main-menu popups, a level-list tip and the
		// die screen's limit flag each block it while active.
		if (sign == UiSign.COMMON_UI_RESULT)
		{
			return false;
		}
        else if (sign == UiSign.COMMON_UI_MAIN)
        {
            return mainUi.state != MainUI.STATE.bounds && 
                    mainUi.state != MainUI.STATE.setting &&
                    mainUi.state != MainUI.STATE.exit &&
                    mainUi.state != MainUI.STATE.tips;
        }
        else if (sign == UiSign.COMMON_UI_LEVEL)
        {
            return chooseLevelDisplay.chooseLevelList.myState == ChooseLevelList.STATE.normal;
        }
        else if (sign == UiSign.COMMON_UI_GARAGE)
        {
            return true;
        }
        else if (sign == UiSign.COMMON_UI_LOADING)
        {
            return true;
        }
        else if (sign == UiSign.COMMON_UI_DIE)
        {
            return !controler.dieClickUI.isLimit;
        }
        else
        {
            return true;
        }
	}

	public override void commonDragButton(BaseButton obj)
	{
		
	}
	
	public override void commonLeaveButton(BaseButton obj)
	{
		if(checkCanTouch() && !isPurchase)
        {
            obj.animation.Play(obj.unPressAnimationStr);
        }
	}
	
	public override void commonTapButton(BaseButton obj) 
	{
		if(checkCanTouch() && !isPurchase)
		{
			ShowStoreUI();
		}
	}
	
	public void ShowStoreUI()
	{
		// Calls getStoreUI again so that the store exists even if findTransform never ran.
		getStoreUI();
		isPurchase = true;

            storeUi.gameObject.active = true;

            storeUi.displayStoreUi();

            Platform.clickStoreFlurrySend("click store from up add!");
	}
	
	public override bool commonTouchButton(BaseButton obj)
	{
		// Returns true even when blocked, so the press is accepted but no animation or sound
		// plays.
		if(checkCanTouch() && !isPurchase)
		{
            if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                obj.animation.Play(obj.pressAnimationStr);
			
			// The first owner reference found supplies the audio, checked in the order controler,
			// mainUi, loadingUi, garageDisplayUi, then chooseLevelDisplay. The result is kept for
			// later presses.
			if(myAduio != null)
			{
				// Set by the main menu when it made this bar.
			}
			else if(controler != null)
			{
				myAduio = controler.myAudio;	
			}
			else if(mainUi != null)
			{
				myAduio = mainUi.myAudio;	
			}
			else if(loadingUi != null)
			{
				myAduio = loadingUi.mainUi.myAudio;	
			}
			else if(garageDisplayUi != null)
			{
				myAduio = garageDisplayUi.mainUI.myAudio;
			}
			else
			{
				myAduio = chooseLevelDisplay.mainUI.myAudio;	
			}
			
			{
				myAduio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
			}
        }
        return true;

	}
	
	public void display()
	{
		display(FileData.coinCount, FileData.starCount);
	}
	
	// The garage's bar (sign 45), as GarageDisplayUI sets it.
	public void GarageDisPlay()
	{
		setSign(UiSign.COMMON_UI_GARAGE);
		display();
	}
	
	public void display(int coinCount, int starCount)
	{
		coinText.text = coinCount + "";
		
		starText.text = starCount + "";
	}
	
}
