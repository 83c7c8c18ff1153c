/*
 * Runs the train selection screen: it shows one train at a time, moves the camera between trains,
 * and lets the player play, buy, share for or watch videos for a train, and open the shop and
 * unlock popups. Unlock state lives in PlayerPrefs in three forms that the code keeps in step: a
 * string of '0'/'1' characters under sTrainsUnlockedString (one character per train, starting from
 * "1000000000"), one int flag per train under the TrainUnlockSystem keys, and a running count
 * under sTotalTrainsUnlocked. Every button press goes through OnButtonClick, which dispatches on
 * GlobalVariables.mMenuState. During transitions that state is set to LevelSelection, which no
 * case handles, so clicks are ignored until a delayed ChnageState copies _state back in. Steps are
 * chained with Invoke delays so UI animations can play before the next state goes live.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.XPath;
using ArabicSupport;
using System;

public class TrainSelectionHandler : MonoBehaviour {

	/// <summary>
	/// Set in Awake so other components can reach the live screen through the class.
	/// </summary>
	public static TrainSelectionHandler Instance;

	public bool IsResetData = false;

	public TrainSelectionCamera _cameraScr;

	public SelectionTrainScript[] _selectionTrainScrs;

	public ButtonAnims _TrainSelectionUI;
	public ButtonAnims _ShopPage;
	public ButtonAnims _sharepop;
	public ButtonAnims _UnlockPopUp;

	public Image _NextButton;
	public Image _PrevButton;

	public Transform _centerPos;
	public Transform _CenterRotatingBase;

	/// <summary>
	/// Cleared whenever the camera or page changes; set true again by enableCameraRotation one
	/// second after SetButtonvisibilityInStart runs.
	/// </summary>
	public bool mb_IsCameraRotationEnable;

	public GameObject VideoButton;
	public Text VideoText;

	/// <summary>
	/// Only ButtonEnabled lets OnButtonClick run. Play and Back set Animating, which blocks all
	/// further clicks until the scene changes.
	/// </summary>
	public e_TRAINSELECTIONPAGE_sSTATE mState;

	/// <summary>
	/// These four arrays each have one entry per train and are indexed by trainID - 1 in
	/// SetVisibilityOfBuyButton. Their order must match the train order in _selectionTrainScrs.
	/// </summary>
	string[] Train_names = new string[] { "Royal Chugger", "Speedy Blaze", "Bullet Breeze", "Harrison Trail", "Loco Swifter","Ecostar Flite",
		"Smoky Runner","Jetsetter Dream","Flash Track","Classic Trot" };
	string[] Train_ptype = new string[] { "COAL", "STEAM", "COAL", "STEAM", "ELECTRIC","SOLAR",
		"ELECTRIC","SOLAR","ELECTRIC","STEAM" };
	string[] Train_Guage = new string[] { "1800MM", "1970MM", "1625MM", "1762MM", "1824MM","1400MM",
		"1600MM","1700MM","1865MM","1926MM" };
	string[] Train_pOut = new string[] { "750", "820", "910", "980", "1050","1110",
		"1200","1510","1715","1900" };

	public Text Train_name_txt;
	public Text Train_pType_txt;
	public Text Train_Guage_txt;
	public Text Train_pOut_txt;


	bool isCallFromStart = false;

	public GameObject _trainselectionpage;
	public GameObject _Shoppage;

	public Text FreeCashText;
	public Text FreeCashText2;
	/// <summary>
	/// Each localized array holds 12 entries indexed by languageSetup.CurrentlangIndex. The last
	/// entry is Arabic, passed through RevesreTxt so it displays correctly.
	/// </summary>
	private string[] claimTexts = new string[] { "Claim", "Réclamation", "Reclamar", "Reclamar", "Richiesta", "Vordering"
		, "Получить", "Anspruch", "요청", "要請", "索取", RevesreTxt("إفادة") };

	private string[] gameNotInstalledTexts = new string[] { "Game not installed,Please try again", "Jeu non installés, Veuillez essayer à nouveau", "Juego no instalado, por favor inténtalo de nuevo", "O jogo não está instalado, por favor tente de novo", "Gioco non installato, Riprova", "Spel niet geïnstalleerd,probeer het opnieuw"
		, "Игра не установлена, пожалуйста, попробуйте еще раз", "Spiel nicht installiert,Bitte versuchen Sie es erneut", "게임 설치되지 않았습니다. 다시 해보세요", "ゲームがインストールされていない、もう一度試してください", "游戏未被安装 请再试一次", RevesreTxt("لم يتم إعداد اللعبة، من فضلك حاول مرة أخرى") };
	private string[] downloadAndGetTexts = new string[] { "Download & get *** coins free", "Télécharger et obtient *** pièces gratuites", "Descarga y consigue *** monedas gratis", "Baixar o jogo & obter ***  moedas grátis", "Scarica e ottieni *** monete gratis", "Download & get *** munten"
		,"Скачать игру и получить *** монет бесплатно", "Herunterladen von & um *** Münzen frei", "다운로드&무료로 *** 코인 얻기", "ダウンロード＆無料 *** コインの取得", "下载和获取 *** 免费金币", RevesreTxt("حمل و واحصل على *** عملة مجاناً") };
	private string[] downloadGameTexts = new string[] { "Download Game", "Télécharger le jeu", "Descargar juego", "Baixar o jogo", "Scarica Gioco", "Download spel"
		,"Скачать игру", "Download Spiel", "게임 다운로드", "ゲームのダウンロード", "下载游戏", RevesreTxt("تحميل اللعبة") };
	private string[] yesTexts = new string[] { "Yes", "Oui", "Sí", "Sim", "Si", "Ja" ,"Да", "Ja", "예","はい", "是", RevesreTxt("نعم") };

	private string[] noTexts = new string[] { "No", "Non", "No", "Não", "No", "Nr.","Нет", "Nr.", "아니", "いいえ", "否", RevesreTxt("لا") };

	private string[] freeCashTexts = new string[] { "Free Cash", "Argent gratuit", "Dinero gratis", "Dinheiro Grátis", "Soldi Gratis", "Gratis Cash"
		, "Бесплатные деньги", "Frei Bargeld", "무료 캐시", "フリー・キャッシュ", "免费现金", RevesreTxt("عملات مجانية") };


	GameObject currentAPk;

	/// <summary>
	/// Points from the newly selected train back to the one being left. OnPrevClick sets +1,
	/// because the old index is current + 1. OnNextClick sets -1, because the old index is current
	/// - 1.
	/// </summary>
	private int leavingTrainOffset = 1;
	/// <summary>
	/// Target menu state that ChnageState copies into GlobalVariables.mMenuState once a
	/// transition's delay has passed.
	/// </summary>
	private eMENU_STATE _state = eMENU_STATE.TrainSelection;
	public GameObject _fconnect_btn;
	public GameObject prev_btn;
	public GameObject Next_btn;
	// Use this for initialization
	void Awake () {
		// Runs before Instance is assigned, so the string and the count of unlocked trains are
		// synced before Start reads them.
		CheckAllTrainsUnlocked ();
		Instance = this;
		mState = e_TRAINSELECTIONPAGE_sSTATE.ButtonEnabled;
		GlobalVariables.mCurrentScene = eCURRENT_SCENE.TrainSelection;
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	void enableCameraRotation()
	{
		mb_IsCameraRotationEnable = true;
	}

	/// <summary>
	/// Sets only character 1 of the unlock string, which is train 2, and leaves the per-train flag
	/// and the count alone. If the key is missing, it seeds "1000000000" first, so Substring(1, 1)
	/// always has a character to read.
	/// </summary>
	public  void OnUnlockTraina()
	{
		if (!PlayerPrefs.HasKey (GlobalVariables.sTrainsUnlockedString))
		{
			PlayerPrefs.SetString(GlobalVariables.sTrainsUnlockedString,"1000000000");
		}

		string trainsUnlockedString = PlayerPrefs.GetString (GlobalVariables.sTrainsUnlockedString);

		if (trainsUnlockedString.Substring(1, 1) == "1")
		{
			return;
		}

		string _str = string.Empty;

		// Rebuilds the string one character at a time because strings are immutable. For example,
		// "1000000000" becomes "1100000000".
		for (int i = 0; i < trainsUnlockedString.Length; i++)
		{
			if (i == 1)
			{
				_str += "1";
			}
			else
			{
				_str += trainsUnlockedString [i];
			}
		}

		trainsUnlockedString = _str;

		PlayerPrefs.SetString (GlobalVariables.sTrainsUnlockedString, trainsUnlockedString);

		Debug.Log (" aa :: : "+  trainsUnlockedString);
	}


	// Use this for initialization
	void Start () {
		
			
		// Re-marks the first train as unlocked on every start, so at least one train is always
		// playable.
		PlayerPrefs.SetInt (GlobalVariables.TrainUnlockSystem [0], 1);
		
		isCallFromStart = true;
		// The order matters: the coin text, free cash state and camera are set up before the
		// deferred SetButtonvisibilityInStart, which reads isCallFromStart.
		SetCoinAndStarData ();
		SetFreeCashProperties ();
		SetCameraToCurrentlySelectedTrain ();
		// With a zero delay, Invoke runs this after Start returns rather than inline.
		Invoke("SetButtonvisibilityInStart",0);

		DisablePages (true, false);

		print ("alltrains unlocked..................."+GlobalVariables.AllTrainsUnlocked ());

		if (GlobalVariables.AllTrainsUnlocked ()) {

			print ("alltrains unlocked...................");
			_gUnlockAllTrainButton.gameObject.SetActive (false);
		}

		// Runs after one second, so it can read AdsManager.Instance.DiscountShowNo once that
		// manager has had a frame to set itself up.
		Invoke ("CheckForDiscount", 1);
	}


	void CheckForDiscount()
	{
		// The discount popup opens only when DiscountShowNo is exactly 1 and at least one train is
		// still locked.
		if (AdsManager.Instance.DiscountShowNo == 1)
		{
			if (!GlobalVariables.AllTrainsUnlocked())
			{
				DiscountPopup.Instance.Open();
			}
		}
	}

	/// <summary>
	/// Toggles the two root pages. Calls pass (true, false) for train selection and (false, true)
	/// for the shop.
	/// </summary>
	void DisablePages(bool trainsele = false, bool Shoppage=false)
	{
		_trainselectionpage.gameObject.SetActive (trainsele);
		_Shoppage.gameObject.SetActive (Shoppage);
	}

	/// <summary>
	/// Static so the field initializers of the localized arrays can call it. ArabicFixer.Fix
	/// reshapes Arabic letters for Unity's left-to-right text rendering.
	/// </summary>
	public static string RevesreTxt(string text)
	{
		return ArabicFixer.Fix(text);
	}

	public void SetFreeCashProperties()
	{
		// Having the "IsGameInstalling" key present switches the label to the localized "Claim"
		// text.
		if (PlayerPrefs.HasKey ("IsGameInstalling")) {
			FreeCashText.text = claimTexts [languageSetup.CurrentlangIndex];
		}
		if (PlayerPrefs.HasKey ("FreeCashAddedTime")) {
			// Hides the free cash button for 24 hours after the timestamp stored under
			// "FreeCashAddedTime". For example, a claim 10 hours ago gives TotalHours 10, so the
			// button stays hidden. After 25 hours it shows again.
			if (DateTime.Now.Subtract(DateTime.Parse(PlayerPrefs.GetString("FreeCashAddedTime"))).TotalHours < 24)
			{
				FreeCashText.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				FreeCashText.transform.parent.gameObject.SetActive(true);
			}

		}
		else{

			FreeCashText.transform.parent.gameObject.SetActive(true);

		}
	}

	void CheckForAchievements()
	{
		AchievementsHandler.Instance.CheckForAchievements (eACHIEVEMENTSTAG.Unlock_AllTrains);
	}

	/// <summary>
	/// Shared by Start and by train changes. The first call after Start goes through
	/// CheckForUnlockPopUp, and later calls replay the selection UI animation directly. The
	/// isCallFromStart flag is then cleared so only the first call takes the Start path.
	/// </summary>
	void SetButtonvisibilityInStart()
	{
        
		SetVisibilityOfButtons ();
		if(isCallFromStart)
		{
			CheckForUnlockPopUp ();
		}
		else
		{
			trainSelectionUIVisibility (true);
		}
		isCallFromStart = false;
		// GlobalVariables.i_CurrentTrainSelected is 0-based, while SetVisibilityOfBuyButton takes
		// a 1-based trainID, hence the + 1.
		SetVisibilityOfBuyButton (GlobalVariables.i_CurrentTrainSelected + 1);

		Invoke ("enableCameraRotation", 1f);
	}

	public void OnButtonClick(string _btnName)
	{
		if(mState != e_TRAINSELECTIONPAGE_sSTATE.ButtonEnabled)
		{
			return;
		}

		// No case handles LevelSelection. While a transition has parked the state there, every
		// click falls through and does nothing.
		switch (GlobalVariables.mMenuState)
		{
		        case eMENU_STATE.TrainSelection:
			{
           
                    // Next and Prev set mMenuState to LevelSelection first.
                    // trainSelectionUIVisibility(true) later restores TrainSelection through
                    // ChnageState after 0.75 s, which blocks double clicks during the camera move.
                    if (_btnName == "Next" || _btnName == "NextStore")
				{
					SoundController.Instance.OnButtonClick ();
					GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
					OnNextClick ();
				}
				else if(_btnName == "Prev")
				{
					SoundController.Instance.OnButtonClick ();
					GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
					OnPrevClick ();
				}
				else if(  _btnName == "PrevStore")
				{
					SoundController.Instance.OnButtonClick ();
					GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
					OnPrevClick ();
				}
				else if (_btnName == "freeCash") {
					AdsManager.Instance.ShowRewardedVideo (RewardType.FreeCashTrainSelection);
				} else if (_btnName == "Shop")
				{
					SoundController.Instance.OnButtonClick ();
					mb_IsCameraRotationEnable = false;
					OnShopClick();
				}
				else if (_btnName == "Play") {
					// Play does nothing for a locked train. The scene load is deferred by a tiny
					// Invoke so the fade can start first.
					if (!CheckWhetherTrainUnlocked (GlobalVariables.i_CurrentTrainSelected+1))
						return;
					
					SoundController.Instance.OnButtonClick ();
					_cameraScr.FadeToLoading ();
					mb_IsCameraRotationEnable = false;
					mState = e_TRAINSELECTIONPAGE_sSTATE.Animating;
					Invoke ("OnPlayClick", 0.001f);
				}
				else if(_btnName == "Back" || _btnName == "UnityBackButton"  )
				{
					SoundController.Instance.OnButtonClick ();
					mState = e_TRAINSELECTIONPAGE_sSTATE.Animating;
					_cameraScr.FadeToLoading();
					Invoke("OnBackButtonClick",0.5f);
				}
				else if(_btnName == "Buy")
				{
					SoundController.Instance.OnButtonClick ();
					OnBuyTrainClick();
				}
				else if(_btnName == "ShareToUnlock")
				{
                        // Share is started, and the second train is granted two seconds later by
                        // ShareUnlockSuccess, whatever the outcome of the share call.
                        FacebookHandler.Instance.Share();
					Invoke("ShareUnlockSuccess",2f);
					SoundController.Instance.OnButtonClick ();
					_cameraScr.FadeToLoading();
				}
				else if(_btnName == "UnlockAllTrains")
				{
					SoundController.Instance.OnButtonClick ();
					// Product 5 is the same product that "Buy6" buys in the shop.
					Purchaser.Instance.BuyProductID(5);
				}

                    // A separate if after the else-if chain, so "closeShare" is also handled when
                    // the state has already returned to TrainSelection. It swaps the share popup
                    // back to the unlock popup.
                    if (_btnName == "closeShare")
                    {
                        if (_sharepop.gameObject.activeInHierarchy)
                        {
                            Debug.Log(_btnName + " hireerchy");
                        }
                        Debug.Log(_btnName + "---- hireerchy");
                        SoundController.Instance.OnButtonClick();
                        _sharepop.gameObject.SetActive(false);
                        _UnlockPopUp.gameObject.SetActive(true);
                        GlobalVariables.mMenuState = eMENU_STATE.TrainSelection;
                    }
                    
            }
			break;

            // In the Sharepop state, set by openpopup, only "closeShare" has any effect.
            case eMENU_STATE.Sharepop:

                if (_btnName == "closeShare")
                {

                    SoundController.Instance.OnButtonClick();
                    _sharepop.gameObject.SetActive(false);
                    _UnlockPopUp.gameObject.SetActive(true);
                    GlobalVariables.mMenuState = eMENU_STATE.TrainSelection;
                }

                break;

            case eMENU_STATE.Store:
			{
				// The "UnityBackButton" name lets the device back key close the shop, just like
				// the Close button.
				if( _btnName == "Close" || _btnName == "UnityBackButton" )
				{
					SoundController.Instance.OnButtonClick ();
					OnShopclose();
				}
				else if(_btnName == "NextStore")
				{
					SoundController.Instance.OnButtonClick ();
					prev_btn.SetActive(true);
					Next_btn.SetActive(false);
				}
				else if(_btnName == "PrevStore")
				{
					SoundController.Instance.OnButtonClick ();
					Next_btn.SetActive(true);
					prev_btn.SetActive(false);

				}
				else if(_btnName == "Buy1")
				{
					SoundController.Instance.OnButtonClick ();
					Purchaser.Instance.BuyProductID(0);
				}
				else if(_btnName == "Buy2")
				{
					SoundController.Instance.OnButtonClick ();
					Purchaser.Instance.BuyProductID(1);
				}
				else if(_btnName == "Buy3")
				{
					SoundController.Instance.OnButtonClick ();
					Purchaser.Instance.BuyProductID(2);
				}
				else if(_btnName == "Buy4")
				{
					SoundController.Instance.OnButtonClick ();
					Purchaser.Instance.BuyProductID(3);
				}
				else if(_btnName == "Buy5")
				{
					SoundController.Instance.OnButtonClick ();
					Purchaser.Instance.BuyProductID(4);
				}
				else if(_btnName == "Buy6")
				{
					SoundController.Instance.OnButtonClick ();
					Purchaser.Instance.BuyProductID(5);
				}

			}
			break;

			case eMENU_STATE.UnlockTrainsPopUp:
			{
				if(_btnName == "Close" || _btnName == "UnityBackButton" )
				{
					SoundController.Instance.OnButtonClick ();
					CloseUnlockTrainPopUp();
				}
				else if(_btnName == "UnlockAllTrains")
				{
					SoundController.Instance.OnButtonClick ();
					// The result comes back through CallBackFromInterfaceHandler, which takes no
					// action.
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllVehicles,string.Empty,
						CallBackFromInterfaceHandler,
						eACHIEVEMENTS_STATE.None,
						eADS_STATE.None);
				}


			}
			break;
		}
			
	}

	/// <summary>
	/// This grants the second train (per-train flag index 1, trainID 2) as the reward for sharing.
	/// </summary>
	public void ShareUnlockSuccess()
	{
		// Runs after the share delay, then refreshes the Buy/Play buttons for trainID 2 and
		// re-syncs the string and the count of unlocked trains.
		PlayGameServicesHandler.Instance.UnlockAchievement (2);
		PlayerPrefs.SetInt (GlobalVariables.TrainUnlockSystem [1], 1);
		CheckWhetherTrainUnlocked (2);
		SetVisibilityOfBuyButton (2);
		CheckAllTrainsUnlocked ();
	}
	public void CallBackFromInterfaceHandler(eBUTTON_CALL_STATE _state , string _status)
	{
	}

	/// <summary>
	/// Star data is not touched here; only the coin label is refreshed from sTotalCoinsAvaliable.
	/// </summary>
	public void SetCoinAndStarData()
	{
		
		_tAvaliableCoinCount.text = string.Empty + PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable);

	}

	public void UpdateCoins()
	{
		_tAvaliableCoinCount.text = string.Empty + PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable);
	}

	/// <summary>
	/// Refreshes the coin label and returns from the share popup to the unlock popup, restoring
	/// TrainSelection as the menu state.
	/// </summary>
	public void SetCoinAndClose()
	{
		_tAvaliableCoinCount.text = string.Empty + PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable);
		_sharepop.gameObject.SetActive(false);
		_UnlockPopUp.gameObject.SetActive(true);
		GlobalVariables.mMenuState = eMENU_STATE.TrainSelection;
	}

	public void GiveMoneyForRewardVideo()
	{
		// The reward is a fixed 500 coins; the label is refreshed right away so the new balance
		// shows.
		AdsManager.Instance.AddCoins (500 , true);
		UpdateCoins();
	}

	/// <summary>
	/// Recomputes the total from the per-level keys sStarsGainedInEachLevel + level number for
	/// levels 1 through iTotalLevels, and stores the sum under sTotalStarsGained. For example,
	/// levels scoring 3, 2 and 0 give 5.
	/// </summary>
	void StarsCount()
	{
		string val = GlobalVariables.sStarsGainedInEachLevel + GlobalVariables.iCurrentLevel.ToString ();

		int tCurrentLevelStarCount = PlayerPrefs.GetInt (val);

		int total = 0;

		for (int i = 1; i <= GlobalVariables.iTotalLevels; i++) 
		{
			val = GlobalVariables.sStarsGainedInEachLevel + i.ToString ();
			total += PlayerPrefs.GetInt (val);
		}

		PlayerPrefs.SetInt (GlobalVariables.sTotalStarsGained, total);
		Debug.Log ("Total Stars : "+ total);

		_tAvaliableStarCount.text = PlayerPrefs.GetInt (GlobalVariables.sTotalStarsGained).ToString ();

	}

	/// <summary>
	/// Buys the shown train with coins, or opens the shop when the balance is too low. For example,
	/// a balance of 30,000 and a cost of 25,000 writes 5,000 back.
	/// </summary>
	void OnBuyTrainClick()
	{
		int i_OriginalIndex = GlobalVariables.i_CurrentTrainSelected;
		
		int i_Cost = getTrainCost (GlobalVariables.i_CurrentTrainSelected + 1);
		
		int coins = PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable);

		if(coins >= i_Cost)
		{

			coins -= i_Cost;
			// OnUnlockTrain takes a 1-based trainID, so the 0-based selection index gets + 1.
			OnUnlockTrain(i_OriginalIndex + 1);

			// Achievements are keyed on the 0-based index of the train just bought: index 3 gives
			// achievement 5, index 5 gives 6, index 6 gives 8, and index 8 gives 9.
			if (i_OriginalIndex == 3) {
				PlayGameServicesHandler.Instance.UnlockAchievement (5);
			}
			if (i_OriginalIndex == 5) {
				PlayGameServicesHandler.Instance.UnlockAchievement (6);
			}
			if (i_OriginalIndex == 6) {
				PlayGameServicesHandler.Instance.UnlockAchievement (8);
			}
			if (i_OriginalIndex == 8) {
				PlayGameServicesHandler.Instance.UnlockAchievement (9);
			}
			PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable , coins);
			UpdateCoins();
			CheckWhetherTrainUnlocked (i_OriginalIndex);
			SetVisibilityOfBuyButton (GlobalVariables.i_CurrentTrainSelected + 1);
			CheckAllTrainsUnlocked ();

			// Once every train is unlocked, the unlock-all purchase button is hidden.
			if (GlobalVariables.AllTrainsUnlocked ()) {

				print ("alltrains unlocked...................");
				_gUnlockAllTrainButton.gameObject.SetActive (false);
			}

		}
		else
		{

			OnShopClick();
		}
	}



	void OnBackButtonClick()
	{
		GlobalVariables.sSceneToBeLoaded = "MenuScene";
		// The target scene name is stored in GlobalVariables before the loading scene is loaded,
		// so the loading scene knows where to go next.
		Application.LoadLevel("LoadingScene");
	}

	/// <summary>
	/// Showing the UI also schedules ChnageState after 0.75 s to put mMenuState back to
	/// TrainSelection. Hiding the UI only reverses the animations and leaves the menu state
	/// unchanged.
	/// </summary>
	void trainSelectionUIVisibility(bool isVisible)
	{
		if(isVisible)
		{
			_TrainSelectionUI.CallAllAnims();
			_state = eMENU_STATE.TrainSelection;
			Invoke("ChnageState",0.75f);
		}
		else
		{
			_TrainSelectionUI.ReverseAll();
		}
	}

	void OnButtonClickForTrainChange()
	{
		mb_IsCameraRotationEnable = false;
		Invoke("SetCameraToCurrentlySelectedTrain", 0);
	}

	/// <summary>
	/// Moves the camera to the selected train's front view and engine target, then resets the
	/// neighbouring trains.
	/// </summary>
	void SetCameraToCurrentlySelectedTrain()
	{
		mb_IsCameraRotationEnable = false;
		_cameraScr.ChangeTrainCamera(_selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected].TrainFrontViewCameraPos, _selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected].TrainEngineTarget);
		ResetToOriginalPos ();
	}

	/// <summary>
	/// Resets only the trains directly beside the selected one, and checks the ends so the index
	/// stays in range. At index 0 only train 1 is reset. At the last index only the one before it
	/// is reset. Otherwise both neighbours are reset.
	/// </summary>
	void ResetToOriginalPos()
	{
		if (GlobalVariables.i_CurrentTrainSelected > 0 && GlobalVariables.i_CurrentTrainSelected < GlobalVariables.iTotalTrainsAvalaiable - 1)
		{
			_selectionTrainScrs [GlobalVariables.i_CurrentTrainSelected - 1].ResetToOriginalPos ();
			_selectionTrainScrs [GlobalVariables.i_CurrentTrainSelected + 1].ResetToOriginalPos ();
		}
		else if (GlobalVariables.i_CurrentTrainSelected == 0) {
			_selectionTrainScrs [GlobalVariables.i_CurrentTrainSelected + 1].ResetToOriginalPos ();
		}
		else if (GlobalVariables.i_CurrentTrainSelected == GlobalVariables.iTotalTrainsAvalaiable - 1)
		{
			_selectionTrainScrs [GlobalVariables.i_CurrentTrainSelected - 1].ResetToOriginalPos ();
		}
	}

	/// <summary>
	/// Step three of the exit/entry chain: the base is turned to the new train's angle, then the
	/// train is moved to the centre.
	/// </summary>
	void setRotatingBaseToProperEntryRotation()
	{
		_CenterRotatingBase.localRotation = Quaternion.Euler(_CenterRotatingBase.localEulerAngles.x,_selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected].mf_AngleForTrain,_CenterRotatingBase.localEulerAngles.z);
		
		MoveTrainToCenterpart();
	}

	void MoveTrainToCenterpart()
	{
		GameObject gObject = _selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected].gameObject;
		// The move takes 3 s after a 0.25 s delay. SetParentAndStartRotation is invoked at 3 s, so
		// the train is parented to the base close to when it arrives.
		iTween.MoveTo(gObject, iTween.Hash("position", _centerPos,"time",3f,"delay",0.25f, "easetype", iTween.EaseType.easeInOutQuad));
		Invoke("SetParentAndStartRotation",3);
	}

	void SetParentAndStartRotation()
	{
		// Parenting to the base makes the train turn with CenterBaseRotation once that component
		// is enabled.
		_selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected].setParent(_CenterRotatingBase);
		_CenterRotatingBase.GetComponent<CenterBaseRotation>().enabled = true;
		trainSelectionUIVisibility (true);
	}

	/// <summary>
	/// First step of the chain: base rotation stops and the base turns over 1 s to the leaving
	/// train's angle. MoveTrainToItsPosition and then setRotatingBaseToProperEntryRotation follow,
	/// 1 s and 3.1 s apart.
	/// </summary>
	void setRotationBaseToTrainProperExitAniamtion()
	{
		_CenterRotatingBase.GetComponent<CenterBaseRotation>().enabled = false;
		iTween.RotateTo(_CenterRotatingBase.gameObject,iTween.Hash("y",_selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected + leavingTrainOffset].mf_AngleForTrain ,"time", 1f , "easetype" , iTween.EaseType.linear , "islocal" , true ));
		Invoke ("MoveTrainToItsPosition" , 1f);
	}

	void MoveTrainToItsPosition()
	{
		// The leaving train is unparented before it moves, so the base no longer carries it back
		// to its _startPos.
		_selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected + leavingTrainOffset].setParent(null);
		GameObject gObject = _selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected + leavingTrainOffset].gameObject;
		iTween.MoveTo(gObject,iTween.Hash("position", _selectionTrainScrs[GlobalVariables.i_CurrentTrainSelected + leavingTrainOffset]._startPos ,"time",3f,"delay",0.25f,"easetype",iTween.EaseType.easeInOutQuad ));

		Invoke("setRotatingBaseToProperEntryRotation",3.1f);
	}

	void OnPrevClick()
	{
		
		// Decrements first, then clamps. At index 0 the value returns to 0 and nothing else
		// happens.
		GlobalVariables.i_CurrentTrainSelected--;
		
		
		if(GlobalVariables.i_CurrentTrainSelected < 0)
		{
			GlobalVariables.i_CurrentTrainSelected = 0;
			return;
		}
		leavingTrainOffset = 1;
		OnButtonClickForTrainChange();
		trainSelectionUIVisibility(false);
		Invoke("SetButtonvisibilityInStart",0);
	}

	void OnNextClick()
	{
		// At the last train the increment is undone and the method returns, so the index never
		// goes past iTotalTrainsAvalaiable - 1.
		GlobalVariables.i_CurrentTrainSelected++;
		
		if(GlobalVariables.i_CurrentTrainSelected >= GlobalVariables.iTotalTrainsAvalaiable)
		{
			GlobalVariables.i_CurrentTrainSelected = GlobalVariables.iTotalTrainsAvalaiable - 1;
			return;
		}
		leavingTrainOffset = -1;
		trainSelectionUIVisibility(false);
		Invoke("SetButtonvisibilityInStart",0);
		OnButtonClickForTrainChange();
	}

	/// <summary>
	/// Shows the "watch N videos" button for a locked train. N is VideoCounts minus views already
	/// stored under VideoKeys; for example, 5 required and 2 watched shows "Watch 3 Videos to
	/// Unlock".
	/// </summary>
	void CheckVideosForTrains(int index)
	{
		if (_selectionTrainScrs [index])
		{
			if (PlayerPrefs.GetInt(GlobalVariables.TrainUnlockSystem[index]) == 0)
			{
				VideoText.text = "Watch " + (GlobalVariables.VideoCounts [index] - PlayerPrefs.GetInt (GlobalVariables.VideoKeys [index])) + " Videos to Unlock";
				VideoButton.SetActive (true);
			}
			else
				VideoButton.SetActive (false);
		}
	}

	/// <summary>
	/// Records which train was selected when a rewarded video was requested.
	/// </summary>
	int currentWatchIndex = 0;
	public void SelectToWatchVideo()
	{
		
		
		currentWatchIndex = GlobalVariables.i_CurrentTrainSelected;
		Debug.Log("currentWatchIndex "+currentWatchIndex);
		AdsManager.Instance.ShowRewardedVideo (RewardType.TrainUnlock);
	}

	/// <summary>
	/// Called once per completed video. It adds one view for the selected train and, once the views
	/// reach VideoCounts, sets that train's unlock flag and refreshes the buttons. For example,
	/// with 3 required, the third call unlocks the train.
	/// </summary>
	public void checkVideoUnlockButtons()
	{
        PlayerPrefs.SetInt (GlobalVariables.VideoKeys [GlobalVariables.i_CurrentTrainSelected], PlayerPrefs.GetInt (GlobalVariables.VideoKeys [GlobalVariables.i_CurrentTrainSelected], 0) + 1);
		VideoText.text = "Watch " + (GlobalVariables.VideoCounts [GlobalVariables.i_CurrentTrainSelected] - PlayerPrefs.GetInt (GlobalVariables.VideoKeys [GlobalVariables.i_CurrentTrainSelected])) + " Videos to Unlock";
		if (PlayerPrefs.GetInt (GlobalVariables.VideoKeys [GlobalVariables.i_CurrentTrainSelected]) >= GlobalVariables.VideoCounts [GlobalVariables.i_CurrentTrainSelected]) {
			Debug.Log ("Train Unlocked");
			PlayerPrefs.SetInt(GlobalVariables.TrainUnlockSystem [GlobalVariables.i_CurrentTrainSelected], 1);
			VideoButton.SetActive (false);

			CheckWhetherTrainUnlocked (GlobalVariables.i_CurrentTrainSelected + 1);
			SetVisibilityOfBuyButton (GlobalVariables.i_CurrentTrainSelected + 1);
			CheckAllTrainsUnlocked ();
		}
	}

	/// <summary>
	/// Prev is disabled at the first train and Next at the last train. Both the image and the
	/// Button's interactable state are set, so the hidden arrow also ignores taps.
	/// </summary>
	void SetVisibilityOfButtons()
	{
		if(GlobalVariables.i_CurrentTrainSelected == 0)
		{	
			_NextButton.enabled = true;
			_PrevButton.enabled = false;

			_NextButton.gameObject.GetComponent <Button>().interactable = true;
			_PrevButton.gameObject.GetComponent <Button>().interactable = false;
		}
		else if(GlobalVariables.i_CurrentTrainSelected == GlobalVariables.iTotalTrainsAvalaiable - 1)
		{
			_NextButton.enabled = false;
			_PrevButton.enabled = true;

			_NextButton.gameObject.GetComponent <Button>().interactable = false;
			_PrevButton.gameObject.GetComponent <Button>().interactable = true;
		}
		else
		{
			_NextButton.enabled = true;
			_PrevButton.enabled = true;

			_NextButton.gameObject.GetComponent <Button>().interactable = true;
			_PrevButton.gameObject.GetComponent <Button>().interactable = true;
		}
	}

	void OnPlayClick()
	{
		mState = e_TRAINSELECTIONPAGE_sSTATE.Animating;
		GlobalVariables.sSceneToBeLoaded = "GreenIland_theme";
		Application.LoadLevel("LoadingScene");
	}

	/// <summary>
	/// Writes all three forms of unlock state: the count set to the total, a string of as many '1's
	/// as there are trains, and every per-train flag set to 1.
	/// </summary>
	public void UnlockAllTrains()
	{
		PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked,GlobalVariables.iTotalTrainsAvalaiable);
		string _str = string.Empty;
		for(int i = 0; i < GlobalVariables.iTotalTrainsAvalaiable; i++)
		{
			_str += "1";
		}
		PlayerPrefs.SetString(GlobalVariables.sTrainsUnlockedString,_str);

		for (int i = 0; i < GlobalVariables.TrainUnlockSystem.Length; i++)
		{
			PlayerPrefs.SetInt (GlobalVariables.TrainUnlockSystem [i], 1);
		}

		CheckWhetherTrainUnlocked (GlobalVariables.i_CurrentTrainSelected + 1);
		SetVisibilityOfBuyButton (GlobalVariables.i_CurrentTrainSelected + 1);
		CheckAllTrainsUnlocked ();
	}

	/// <summary>
	/// Syncs the string and the count in both directions. A string of ten '1's sets the count to
	/// the total, and a count equal to the total rewrites the string to ten '1's. It then checks
	/// the unlock-all achievement.
	/// </summary>
	void CheckAllTrainsUnlocked()
	{
		if (PlayerPrefs.GetString (GlobalVariables.sTrainsUnlockedString) == "1111111111") {
			PlayerPrefs.SetInt (GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrainsAvalaiable);
		}
		if (PlayerPrefs.GetInt (GlobalVariables.sTotalTrainsUnlocked) == GlobalVariables.iTotalTrainsAvalaiable) {
			PlayerPrefs.SetString (GlobalVariables.sTrainsUnlockedString, "1111111111");
		}
		CheckForAchievements ();

	}

	/// <summary>
	/// The trainID is 1-based. A train counts as unlocked if its character in the string is '1' or
	/// its TrainUnlockSystem flag is 1. For example, with trainID 4 and "1001000000", index 3 is
	/// '1', so it returns true.
	/// </summary>
	public bool CheckWhetherTrainUnlocked(int trainID)
	{
		// Seeding the default string here means Substring always has a string to read, even on a
		// first run.
		if (!PlayerPrefs.HasKey (GlobalVariables.sTrainsUnlockedString)) {
			PlayerPrefs.SetString (GlobalVariables.sTrainsUnlockedString, "1000000000");
		}

		bool isUnlocked = false;
		string trainsUnlockedString = PlayerPrefs.GetString (GlobalVariables.sTrainsUnlockedString);

		if (trainsUnlockedString.Substring (trainID - 1, 1) == "1") {
			isUnlocked = true;
		}

		if (isUnlocked || PlayerPrefs.GetInt (GlobalVariables.TrainUnlockSystem [trainID - 1]) == 1) {
			isUnlocked = true;
		}
		else
		{
			isUnlocked = false;
		}
		
		return isUnlocked;
	}

	/// <summary>
	/// The flag is set before the early return, so it is written even when the string already shows
	/// the train as unlocked. The count is only incremented when a character actually flips from
	/// '0' to '1', and is capped at the total. For example, trainID 3 turns "1100000000" into
	/// "1110000000" and raises the count by one.
	/// </summary>
	public void OnUnlockTrain(int trainID)
	{
		if (!PlayerPrefs.HasKey (GlobalVariables.sTrainsUnlockedString))
		{
			PlayerPrefs.SetString(GlobalVariables.sTrainsUnlockedString,"1000000000");
		}
		PlayerPrefs.SetInt (GlobalVariables.TrainUnlockSystem [trainID - 1], 1);
		string trainsUnlockedString = PlayerPrefs.GetString (GlobalVariables.sTrainsUnlockedString);

		if (trainsUnlockedString.Substring(trainID - 1, 1) == "1")
		{
			return;
		}

		string _str = string.Empty;

		for (int i = 0; i < trainsUnlockedString.Length; i++)
		{
			if (i == trainID - 1)
			{
				_str += "1";
			}
			else
			{
				_str += trainsUnlockedString [i];
			}
		}

		trainsUnlockedString = _str;

		int trainsUnlockedCount = PlayerPrefs.GetInt (GlobalVariables.sTotalTrainsUnlocked);

		trainsUnlockedCount++;

		if (trainsUnlockedCount > GlobalVariables.iTotalTrainsAvalaiable)
		{
			trainsUnlockedCount = GlobalVariables.iTotalTrainsAvalaiable;
		}

		Debug.Log (trainsUnlockedString);
		PlayerPrefs.SetInt (GlobalVariables.sTotalTrainsUnlocked, trainsUnlockedCount);
		PlayerPrefs.SetString (GlobalVariables.sTrainsUnlockedString, trainsUnlockedString);
		SetVisibilityOfBuyButton (trainID);
	}


	/// <summary>
	/// Swaps the unlock popup for the share popup and sets the Sharepop state, so OnButtonClick
	/// then only reacts to "closeShare".
	/// </summary>
	void openpopup()
	{
        Debug.Log("open....");
		_sharepop.gameObject.SetActive(true);
		_UnlockPopUp.gameObject.SetActive(false);
        _sharepop.CallAllAnims();
        
		GlobalVariables.mMenuState = eMENU_STATE.Sharepop;
	}

	[SerializeField]
	private Image _gPlayButton, _gBuyButton;
	[SerializeField]
	private Text _gBuyText;
	[SerializeField]
	private Image _gPriceTag;
	[SerializeField]
	private Text _tTrainCost;
	[SerializeField]
	private Text _tAvaliableCoinCount;

	[SerializeField]
	private Text _tAvaliableStarCount;

	/// <summary>
	/// Chooses one of three layouts for a 1-based trainID: Play for an unlocked train, the share
	/// button (_fconnect_btn) for a locked train 2, or Buy with a price and a video option for any
	/// other locked train. It then fills in the train's stats.
	/// </summary>
	void SetVisibilityOfBuyButton(int trainID)
	{
		

		if (!PlayerPrefs.HasKey (GlobalVariables.popupRaised)) {
			// Seeds popupRaised with "qwe" the first time. Only the value "DONE" changes the
			// behaviour below, by hiding the share popup.
			PlayerPrefs.SetString (GlobalVariables.popupRaised, "qwe");
		}

		if (CheckWhetherTrainUnlocked (trainID))
		{
			_gBuyButton.gameObject.SetActive (false);
			_gBuyText.enabled = false;
			VideoButton.SetActive (false);
			_gPlayButton.enabled = true;
			_fconnect_btn.SetActive (false);
			
			_gPlayButton.gameObject.GetComponent <Button>().interactable = true;
			_gBuyButton.gameObject.GetComponent <Button>().interactable = false;

			_tTrainCost.text = string.Empty ;

			if (trainID == 2 && PlayerPrefs.GetString(GlobalVariables.popupRaised) == "qwe")
			{

			}
			else if(PlayerPrefs.GetString(GlobalVariables.popupRaised) == "DONE")
			{
                Debug.Log("aaa----");
                _sharepop.gameObject.SetActive(false);
            }
		}
		else if(trainID == 2)
		{
            _gBuyButton.gameObject.SetActive(false);
            _gBuyText.enabled = false;
            VideoButton.SetActive (false);
			_gPlayButton.enabled = false;
			_gPlayButton.gameObject.GetComponent <Button>().interactable = false;
			_gBuyButton.gameObject.GetComponent <Button>().interactable = false;
			_fconnect_btn.SetActive (true);
			_tTrainCost.text = string.Empty ;
			string trainsUnlockedString = PlayerPrefs.GetString (GlobalVariables.sTrainsUnlockedString);

            Debug.Log(trainsUnlockedString);
		}

		else{
			_gBuyButton.enabled = true;
			_gBuyButton.gameObject.SetActive(true);
			_gBuyText.enabled = true;
			_fconnect_btn.SetActive(false);
			CheckVideosForTrains (GlobalVariables.i_CurrentTrainSelected);
			_gPlayButton.enabled = false;
			_gPlayButton.gameObject.GetComponent <Button>().interactable = false;
			_gBuyButton.gameObject.GetComponent <Button>().interactable = true;
			string t = string.Empty;
			// These price labels are fixed strings kept apart from getTrainCost, so a price change
			// needs both to be edited. For example, trainID 5 shows "50,000".
			switch(trainID)
			{
			case 1 : t = string.Empty; break;
			case 2 : t = "5,000";  break;
			case 3 : t = "25,000";  break;
			case 4 : t = "30,000";  break;
			case 5 : t = "50,000";  break;
			case 6 : t = "75,000";  break;
			case 7 : t = "1,00,000";  break;
			case 8 : t = "1,25,000";  break;
			case 9 : t = "1,50,000";  break;
			case 10 : t = "2,00,000";  break;
			}

			_tTrainCost.text = t;
		}

		Train_name_txt.text = Train_names[trainID - 1];
		Train_pType_txt.text = Train_ptype [trainID - 1];
		Train_Guage_txt.text = Train_Guage [trainID - 1];
		Train_pOut_txt.text = Train_pOut [trainID - 1] + "KW";


		// The unlock-all button is hidden once all trains but one are unlocked. For example, with
		// 10 trains, a count of 9 already hides it.
		if (PlayerPrefs.GetInt (GlobalVariables.sTotalTrainsUnlocked) >= GlobalVariables.iTotalTrainsAvalaiable - 1) {
			_gUnlockAllTrainButton.gameObject.SetActive (false);
			_gUnlockAllTrainButton.gameObject.GetComponent <Button>().interactable = false;

		}
	}

	/// <summary>
	/// Maps a 1-based trainID to the coin price in GlobalVariables. Any ID outside 1 to 10 returns
	/// 0.
	/// </summary>
	int getTrainCost(int trainID)
	{
		int starCost = 0;
		switch(trainID)
		{
		case 1 : starCost = GlobalVariables.iTrain1Cost; break;
		case 2 : starCost = GlobalVariables.iTrain2Cost; break;
		case 3 : starCost = GlobalVariables.iTrain3Cost; break;
		case 4 : starCost = GlobalVariables.iTrain4Cost; break;
		case 5 : starCost = GlobalVariables.iTrain5Cost; break;
		case 6 : starCost = GlobalVariables.iTrain6Cost; break;
		case 7 : starCost = GlobalVariables.iTrain7Cost; break;
		case 8 : starCost = GlobalVariables.iTrain8Cost; break;
		case 9 : starCost = GlobalVariables.iTrain9Cost; break;
		case 10 : starCost = GlobalVariables.iTrain10Cost; break;

		}
		return starCost;
	}

	void OnShopClick()
	{
		DisablePages (false, true);


		// The shop canvas is found by name at click time, and its button visibility is refreshed
		// only when the component is present.
		ButtonVisibilityForShopAndChangeText uv = GameObject.Find("ShopCanvas").GetComponent<ButtonVisibilityForShopAndChangeText>();

		if(uv)
		{
			uv.CheckButtonVisibility();
		}
		
		// Parks the menu state while the train UI reverses. SetShopSelectionAfterDelay plays the
		// shop animation at 0.5 s and switches to Store 0.1 s later.
		GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
		_TrainSelectionUI.ReverseAll();
		Invoke("SetShopSelectionAfterDelay",0.5f);
	}

	void SetShopSelectionAfterDelay()
	{
		_ShopPage.CallAllAnims();
		_state = eMENU_STATE.Store;
		Invoke("ChnageState",0.1f);
	}

	/// <summary>
	/// Completes every delayed transition by copying the pending _state into the global menu state
	/// that OnButtonClick dispatches on.
	/// </summary>
	void ChnageState()
	{
		GlobalVariables.mMenuState = _state;
	}

	/// <summary>
	/// Coins are refreshed on closing, so purchases made in the shop show up on the selection page.
	/// TrainSelection is restored 0.2 s later through two chained Invokes.
	/// </summary>
	void OnShopclose()
	{

		DisablePages (true, false);

		GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
		UpdateCoins();
		_ShopPage.ReverseAll();
		Invoke("SetTrainSelectionAfterDelay",0.1f);
	}

	void SetTrainSelectionAfterDelay()
	{
		_state = eMENU_STATE.TrainSelection;
		_TrainSelectionUI.CallAllAnims();
		Invoke("ChnageState",0.1f);
	}

	/// <summary>
	/// When not every train is unlocked, this only bumps the "UnlockTrainPopUpCount" counter. The
	/// selection UI is shown in both branches.
	/// </summary>
	void CheckForUnlockPopUp()
	{
		if (PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked ) == GlobalVariables.iTotalTrainsAvalaiable)
		{
			trainSelectionUIVisibility(true);
		}
		else
		{
			int temp = PlayerPrefs.GetInt("UnlockTrainPopUpCount");
			temp++;
			PlayerPrefs.SetInt("UnlockTrainPopUpCount", temp);
			trainSelectionUIVisibility(true);
		}
	}


	/// <summary>
	/// Hides the selection UI, fills the unlock-all price text, and opens the unlock popup after
	/// 0.5 s. The UnlockTrainsPopUp state goes live 0.5 s after that.
	/// </summary>
	void ShowUnlockTrainPopUP()
	{
		GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;

		_TrainSelectionUI.ReverseAll();

		_AllTrainsText.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(2);

		Invoke("callTrainUnlockAfterDelay",0.5f);
	}

	void callTrainUnlockAfterDelay()
	{
		_state = eMENU_STATE.UnlockTrainsPopUp;
		_UnlockPopUp.gameObject.SetActive (true);
		_UnlockPopUp.CallAllAnims ();
		Invoke("ChnageState",0.5f);
	}

	/// <summary>
	/// Reverses the unlock popup, then restores the selection UI and the TrainSelection state after
	/// 0.75 s.
	/// </summary>
	void CloseUnlockTrainPopUp()
	{
		GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
		_UnlockPopUp.ReverseAll();
		Invoke("SetTrainSelectionAfterDelay" , 0.75f);
	}

	[SerializeField]
	private Image _gUnlockAllTrainButton;

	[SerializeField]
	private RectTransform _scrollContent;
	[SerializeField]
	private Text _AllTrainsText;



}
