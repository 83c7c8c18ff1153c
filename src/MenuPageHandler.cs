/*
 * Runs the main menu scene. It routes named button clicks according to the shared
 * GlobalVariables.mMenuState, swaps page canvases with their animations, and passes purchases,
 * sign-in and platform calls to other singletons. Each page change follows the same timing. On
 * click the global state is set to LevelSelection, which has no case in OnButtonClick, so further
 * clicks are ignored. After about 0.25 s the target canvas is shown and its animations start. Then
 * 0.5 s later ChangeState copies the private _state into the global state, which opens input for
 * the new page.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ArabicSupport;

public class MenuPageHandler : MonoBehaviour
{
    /// <summary>
    /// Assigned in both Awake and Start, so it refers to the most recently started menu handler.
    /// </summary>
    public static MenuPageHandler Instance;
    public bool IsDeleteAll = false;
    /// <summary>
    /// Set by the Credits button. It decides which background images ResetBasedOnCreditsVisibility
    /// enables and which way OnCreditsShow fades.
    /// </summary>
    private bool isCreditsVisible;

    public Image _NoAdsBtn;
    [SerializeField] Image _SettingsBG;
    [SerializeField] Image _CreditsBG;
    [SerializeField] Image _PromoButton;

    public MenuPageCamera _cameraScr;//Camera Control Script
    public ButtonAnims _MenuPage;//Menu Btn Anim Parent
    public ButtonAnims _SettingsPage;//Setting Btn Anim Parent
    public ButtonAnims _StorePage;//Store Btn Anim Parent
    public ButtonAnims _ExitPopUp;//Exit Btn Anim Parent
    public GameObject _languageSet;
    public Image _SoundBtn;
    /// <summary>
    /// Index 1 is shown when the stored sound value is 1 and index 0 otherwise, so the array needs
    /// at least two sprites.
    /// </summary>
    public Sprite[] _SoundSpr;
    public Image _GPGSSignInBtn;
    /// <summary>
    /// Only index 0 is read in this class, by changeTexturese.
    /// </summary>
    public Sprite[] _GPGSSpr;
    public GameObject contentViewer;
    public GameObject prev_btn;
    public GameObject Next_btn;

    /// <summary>
    /// The page state waiting to be applied. ChangeState copies it into GlobalVariables.mMenuState
    /// after a delay, so it can run ahead of the global state.
    /// </summary>
    private eMENU_STATE _state = eMENU_STATE.LevelSelection;

    /// <summary>
    /// Indexed by languageSetup.CurrentlangIndex, so valid indexes are 0 to 11. Both arrays must
    /// keep the same order and length. The Arabic entry goes through RevesreTxt while the field is
    /// initialised.
    /// </summary>
    string[] signInTexts = { "Sign in", "Connexion", "Iniciar sesión", "Iniciar Sessão", "Entra", "Sign in", "Войти", "Anmelden", "로그인", "サインイン", "登入", RevesreTxt("تسجيل الدخول") };
    string[] signOutTexts = { "Sign out", "Se déconnecter", "Cerrar sesión", "Desligar Sessão", "Esci", "Afmelden", "Выйти", "Abmelden", "로그 아웃", "サインアウト", "登出", RevesreTxt("تسجيل الخروج") };
    public Text signnTxt;

    private void Awake()
    {
        // Awake runs before any Start, so other components can reach Instance from their own
        // Start.
        Instance = this;
    }


    private void OnEnable()
    {
    }
    private void OnDisable()
    {
    }
    private void Start()
    {
        // The store canvas starts hidden and is enabled only by CallStoreAfterCDelay.
        DisableCanvas(_StorePage.gameObject.GetComponent<Canvas>());
        CheckForRemoveAdsButtonVisibility();
        isCreditsVisible = false;
        // Falls back to the value already in GlobalVariables when no saved key exists.
        GlobalVariables.iNextLevelToUnlock = PlayerPrefs.GetInt("TotalLevelsToUnlock", GlobalVariables.iNextLevelToUnlock);
        Instance = this;
        // InititalAniamtion has no case in OnButtonClick, so every click is ignored until the
        // state later becomes Menu, for example through setToMenuPage.
        GlobalVariables.mMenuState = eMENU_STATE.InititalAniamtion;
        GlobalVariables.mCurrentScene = eCURRENT_SCENE.Menu;
        AdsManager.Instance.SetStatus(ReachedPage.Menu, 0);

        EnableCanvas(_MenuPage.gameObject.GetComponent<Canvas>());

        onSoundButtonCheck();

        // This starts the 1.5 s self-repeating refresh of the sign-in label.
        ChangeSignInButtonBasedOnAuthentication();

    }


    /// <summary>
    /// Writes one PlayerPrefs entry per digit, for levels 0..17. After appending digit i, starsSoFar
    /// has length i+1, so Substring(i) is just that digit: level 0 gets 3 and level 1 gets 2. The
    /// 18 digits sum to 9*3 + 9*2 = 45.
    /// </summary>
    void starsSetting() {
        string stars = "323232323232323232";
        string starsSoFar = string.Empty;
        int total = 0;
        for (int i = 0; i < stars.Length; i++)
        {
            starsSoFar += int.Parse(stars.Substring(i, 1) );
            total += int.Parse(stars.Substring(i, 1));
            // The key is sStarsGainedInEachLevel followed by the level index, for example the
            // prefix plus "0" for level 0.
            PlayerPrefs.SetInt(GlobalVariables.sStarsGainedInEachLevel + i.ToString(), int.Parse(starsSoFar.Substring(i)));
        }

        Debug.Log(total + " All dummy stars " + starsSoFar);
    }
    private void EnableCanvas(Canvas _currentCanvas)
    {
        _currentCanvas.enabled = true;
    }

    private void DisableCanvas(Canvas _currentCanvas)
    {
        _currentCanvas.enabled = false;
    }
    //Function Trigged when the Button is Clicked
    public void OnButtonClick(string _btnName)
    {

        switch (GlobalVariables.mMenuState)
        {
            case eMENU_STATE.Menu:
                if (_btnName == "Play")
                {
                    SoundController.Instance.OnButtonClick();
                    GlobalVariables.mCurrentScene = eCURRENT_SCENE.GamePlay;
                    _cameraScr.FadeToLoading();
                    // The 0.5 s delay lets the camera fade run before OnPlayClick loads the
                    // loading scene.
                    Invoke("OnPlayClick", 0.5f);
                }

                else if (_btnName == "Settings")
                {
                    SoundController.Instance.OnButtonClick();
                    // Credits are reset to hidden first, so the settings backgrounds are enabled
                    // before EffectsOnSettingsClick fades them in after its 0.3 s delay.
                    isCreditsVisible = false;
                    ResetBasedOnCreditsVisibility();
                    GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
                    // OnSettingsClick waits another 0.25 s, so the settings canvas appears 0.5 s
                    // after the click.
                    Invoke("OnSettingsClick", 0.25f);
                    EffectsOnSettingsClick();
                }

                else if (_btnName == "Store")
                {
                    SoundController.Instance.OnButtonClick();
                    OnStoreClick();
                }
                else if (_btnName == "MoreGames")
                {
                    SoundController.Instance.OnButtonClick();
                    AdsManager.Instance.ShowMoreGames();
                }


                else if (_btnName == "RemoveAds")
                {

                    SoundController.Instance.OnButtonClick();
                    OnRemoveAdsClick();

                }
                else if (_btnName == "SignIn")
                {

                    SoundController.Instance.OnButtonClick();
                    OnSignInClick();
                }

                else if (_btnName == "Leaderboard")
                {

                    SoundController.Instance.OnButtonClick();
                    OnLeaderBoardClick();

                }

                else if (_btnName == "Achievement")
                {
                    SoundController.Instance.OnButtonClick();
                    OnAchievementsClick();

                }
                else if (_btnName == "UnityBackButton")
                {
                    SoundController.Instance.OnButtonClick();
                    OnShowExitPopUp();
                }
                else if (_btnName == "NoAds")
                {
                    SoundController.Instance.OnButtonClick();
                    // Product ID 4 is the same one Buy5 buys in the store.
                    Purchaser.Instance.BuyProductID(4);
                }

                else if (_btnName == "share_btn")
                {
                    SoundController.Instance.OnButtonClick();
                }
                else if (_btnName == "savegame")
                {
                    Debug.Log("savegame ...");
                    SoundController.Instance.OnButtonClick();
                    OnSaveGameClick();

                }
                break;
            case eMENU_STATE.Settings:
                if (_btnName == "Menu" || _btnName == "UnityBackButton")
                {
                    SoundController.Instance.OnButtonClick();
                    isCreditsVisible = false;
                    ResetBasedOnCreditsVisibility();
                    GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
                    // Credits are hidden and input locked at once. The settings page animates out
                    // 0.25 s later.
                    Invoke("OnCloseSettings", 0.25f);

                }
                else if (_btnName == "Credits")
                {
                    SoundController.Instance.OnButtonClick();
                    GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
                    // Input stays locked until OnCreditsShow, 0.25 s from now, sets the state back
                    // to Settings.
                    Invoke("OnCreditsButtonClick", 0.25f);

                }
                else if (_btnName == "Promo")
                {
                    SoundController.Instance.OnButtonClick();
                    OnPromoCodeClick();
                    // The reply arrives in CallBackFromInterfaceHandler under PromoCode, where
                    // only the status is logged.
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.PromoCode, string.Empty, CallBackFromInterfaceHandler, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
                }
                else if (_btnName == "MoreGames")
                {
                    SoundController.Instance.OnButtonClick();
                    AdsManager.Instance.ShowMoreGames();
                }
                else if (_btnName == "Sounds")
                {
                    SoundController.Instance.OnButtonClick();
                    SoundController.Instance.ChangeSoundState();
                    // The icon is read back from PlayerPrefs, so it shows whatever value
                    // ChangeSoundState stored.
                    onSoundButtonCheck();
                }
                break;
            case eMENU_STATE.Store:
                if (_btnName == "Close" || _btnName == "UnityBackButton")
                {
                    SoundController.Instance.OnButtonClick();
                    OnStoreCloseClick();

                }
                else if (_btnName == "NextStore")
                {
                    SoundController.Instance.OnButtonClick();
                    // Slides the content to local x -732 to show the second store page. Only the
                    // Prev button is then left active, so just the valid direction is offered.
                    iTween.MoveTo(contentViewer.gameObject, iTween.Hash("x", -732, "islocal", true));
                    prev_btn.SetActive(true);
                    Next_btn.SetActive(false);


                }
                else if (_btnName == "PrevStore")
                {
                    SoundController.Instance.OnButtonClick();
                    // Slides back to local x 254, the first page, and swaps the arrow buttons the
                    // other way.
                    iTween.MoveTo(contentViewer.gameObject, iTween.Hash("x", 254, "islocal", true));
                    Next_btn.SetActive(true);
                    prev_btn.SetActive(false);
                }
                else if (_btnName == "Buy1")
                {
                    SoundController.Instance.OnButtonClick();
                    // Buy1 to Buy6 map to product IDs 0 to 5 in order.
                    Purchaser.Instance.BuyProductID(0);
                   
                }
                else if (_btnName == "Buy2")
                {
                    SoundController.Instance.OnButtonClick();
                    Purchaser.Instance.BuyProductID(1);
                    
                }
                else if (_btnName == "Buy3")
                {
                    SoundController.Instance.OnButtonClick();
                    Purchaser.Instance.BuyProductID(2);
                    
                }
                else if (_btnName == "Buy4")
                {
                    SoundController.Instance.OnButtonClick();
                    Purchaser.Instance.BuyProductID(3);
                    
                }
                else if (_btnName == "Buy5")
                {
                    SoundController.Instance.OnButtonClick();
                    Purchaser.Instance.BuyProductID(4);
                   
                }
                else if (_btnName == "Buy6")
                {
                    SoundController.Instance.OnButtonClick();
                    Purchaser.Instance.BuyProductID(5);
                   
                }
                break;
            case eMENU_STATE.ExitPopUp:
                if (_btnName == "PlayOn" || _btnName == "UnityBackButton")
                {
                    SoundController.Instance.OnButtonClick();
                    ExitCloseClick();
                }
                else if (_btnName == "Exit")
                {
                    Debug.Log("exit");
                    OnExitClick();
                }
                break;
        }
    }
    /// <summary>
    /// Receives the result of an ExternalInterfaceHandler call. It is called with the request type
    /// and a status string.
    /// </summary>
    public void CallBackFromInterfaceHandler(eBUTTON_CALL_STATE _state, string _status)
    {
        switch (_state)
        {
            case eBUTTON_CALL_STATE.Signin:

                PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.InGameSignInClick);
                break;

            case eBUTTON_CALL_STATE.Signout:
                SoundController.Instance.OnButtonClick();
                PlayGameServicesHandler.Instance.Logout();
                break;

            case eBUTTON_CALL_STATE.Achievemnets:
                PlayGameServicesHandler.Instance.ShowAcheivements();
                break;
            case eBUTTON_CALL_STATE.LeaderBoard:
                PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
                break;

            case eBUTTON_CALL_STATE.Exit:
                Debug.Log("E X I T");
                break;

            case eBUTTON_CALL_STATE.RemoveAds:

                Debug.Log("Purchase Version " + _status);

                // The button is hidden only when the stored purchase flag is "Success". The
                // _status value is only logged.
                if (PlayerPrefs.GetString("NoAdsPurchase") == "Success")
                {
                    _NoAdsBtn.enabled = false;
                    Debug.Log("Purchase Called Removed Ads");
                }
                break;
            case eBUTTON_CALL_STATE.Restore:
              

                Debug.Log("Restore Version " + _status);
                break;
            case eBUTTON_CALL_STATE.PromoCode:

                Debug.Log("Promo Version " + _status);

                break;
        }
    }

    private void OnPlayClick()
    {
        // Set before the load so the target scene name is already in place when the loading scene
        // starts.
        GlobalVariables.sSceneToBeLoaded = "TrainSelection";
        Application.LoadLevel("LoadingScene");
    }

    private void OnSettingsClick()
    {
        GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
        _MenuPage.ReverseAll();
        // This second 0.25 s delay brings the settings canvas in 0.5 s after the click.
        Invoke("CallSettingsAfterDelay", 0.25f);
    }

    private void OnSoundClick()
    {


    }

    private void CheckForRemoveAdsButtonVisibility()
    {

        if (PlayerPrefs.GetString("NoAdsPurchase") == "Success")
        {

            _NoAdsBtn.enabled = false;

        }
    }

    private void CallSettingsAfterDelay()
    {

        EnableCanvas(_SettingsPage.gameObject.GetComponent<Canvas>());
        DisableCanvas(_MenuPage.gameObject.GetComponent<Canvas>());
        _state = eMENU_STATE.Settings;

        _cameraScr.ChangeCamera(1);
        _SettingsPage.CallAllAnims();//_SettingsPage
        // Settings input opens 0.5 s after the page starts animating in.
        Invoke("ChangeState", 0.5f);
    }

    /// <summary>
    /// Runs by name through Invoke, so it copies whatever _state holds when it fires, not when it
    /// was scheduled.
    /// </summary>
    private void ChangeState()
    {
        GlobalVariables.mMenuState = _state;
    }

    private void OnCloseSettings()
    {
        GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
        OnCloseSettingsEffect();
        _SettingsPage.ReverseAll();
        Invoke("CallMenuAfterDelay", 0.25f);
    }

    private void CallMenuAfterDelay()
    {
        EnableCanvas(_MenuPage.gameObject.GetComponent<Canvas>());
        DisableCanvas(_SettingsPage.gameObject.GetComponent<Canvas>());
        // Settings close, store close and exit popup close all share this method, so every page
        // canvas except the menu is turned off here.
        DisableCanvas(_StorePage.gameObject.GetComponent<Canvas>());
        _state = eMENU_STATE.Menu;
        _cameraScr.ChangeCamera(0);
        _MenuPage.CallAllAnims();//_MenuPage
        Invoke("ChangeState", 0.5f);
    }

    private void OnStoreClick()
    {
        GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
        _MenuPage.ReverseAll();
        // Buttons on the store page are refreshed before it becomes visible.
        _StorePage.gameObject.GetComponent<CheckForButtons>().CheckButton();
        Invoke("CallStoreAfterCDelay", 0.25f);

    }

    private void CallStoreAfterCDelay()
    {
        EnableCanvas(_StorePage.gameObject.GetComponent<Canvas>());
        DisableCanvas(_MenuPage.gameObject.GetComponent<Canvas>());
        _state = eMENU_STATE.Store;
        _cameraScr.ChangeCamera(1);
        _StorePage.CallAllAnims();
        Invoke("ChangeState", 0.5f);

        // When the Next arrow is showing, the Prev arrow is hidden so only one arrow is available.
        if (Next_btn.activeInHierarchy)
        {
            prev_btn.SetActive(false);
        }
       
    }

    private void OnStoreCloseClick()
    {
        GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
        _StorePage.ReverseAll();
        Invoke("CallMenuAfterDelay", 0.25f);
    }

    private void OnLeaderBoardClick()
    {
        PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
        Debug.Log("LeaderBoard Click");
    }

    private void OnSignInClick()
    {

        if (PlayGameServicesHandler.Instance.IsSignedIn())
        {
            PlayGameServicesHandler.Instance.Logout();
        }
        else
        {
            // Whether sign-in completes now or later, the repeating refresh in
            // ChangeSignInButtonBasedOnAuthentication updates the label.
            PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
        }

        // Updates the label at once from the current sign-in status.
        ChangeSignInButtonBasedOnAuthentication();
    }

    public void ChangeSignInButtonBasedOnAuthentication()
    {

        if (PlayGameServicesHandler.Instance.IsSignedIn())
        {
            changeSigTxt2();
        }
        else
        {
            changeSigTxt1();
        }

        // Schedules itself again, so the label keeps following sign-in changes made anywhere else
        // while this component runs.
        Invoke("ChangeSignInButtonBasedOnAuthentication", 1.5f);
    }

    private void OnAchievementsClick()
    {
        Debug.Log("Achivement Click");
        PlayGameServicesHandler.Instance.ShowAcheivements();
    }

    private void OnSaveGameClick()
    {
        Debug.Log("Click savegame");
    }


    private void OnRemoveAdsClick()
    {
        // The result comes back through CallBackFromInterfaceHandler under RemoveAds.
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.RemoveAds, string.Empty, CallBackFromInterfaceHandler, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
    }
    private void OnShowExitPopUp()
    {
        GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
        _MenuPage.ReverseAll();
        Invoke("ShowExitPopUpAfterDelay", 0.25f);
    }

    private void ShowExitPopUpAfterDelay()
    {

         
        _state = eMENU_STATE.ExitPopUp;
        Invoke("ChangeState", 0.5f);
        // The popup is shown by activating its GameObject rather than a canvas. Its buttons
        // respond once ChangeState sets ExitPopUp 0.5 s later.
        _ExitPopUp.gameObject.SetActive(true);



    }
    private void ExitCloseClick()
    {
        Debug.Log("aaeclick");
        GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
        _ExitPopUp.gameObject.SetActive(false);
        // After 0.25 s CallMenuAfterDelay re-enables the menu canvas, replays its animations and
        // sets the state back to Menu.
        Invoke("CallMenuAfterDelay", 0.25f);
    }
    private void OnExitClick()
    {
        // No callback is passed, so this path never reaches the Exit case in
        // CallBackFromInterfaceHandler.
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.Exit, string.Empty, null, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
    }
    private void OnCreditsButtonClick()
    {
        isCreditsVisible = !isCreditsVisible;
        // The fades in OnCreditsShow start now and last 0.5 s. The images are swapped after that
        // time, so the fading-out ones are already transparent.
        Invoke("ResetBasedOnCreditsVisibility", 0.5f);
        OnCreditsShow();
    }
    private void EffectsOnSettingsClick()
    {
        iTween.FadeTo(_SettingsBG.gameObject, iTween.Hash("alpha", 0.5f, "time", 0.5f, "delay", 0.3f, "easetype", iTween.EaseType.easeOutCirc));
        iTween.FadeTo(_PromoButton.gameObject, iTween.Hash("alpha", 0.5f, "time", 0.5f, "delay", 0.3f, "easetype", iTween.EaseType.easeOutCirc));
        iTween.FadeTo(_CreditsBG.gameObject, iTween.Hash("alpha", 0.0f, "time", 0.5f, "delay", 0.3f, "easetype", iTween.EaseType.easeOutCirc));
        // The delays add up: the fades finish at 0.3 + 0.5 = 0.8 s, so the promo pulse starts just
        // after them at 1.0 s.
        Invoke("MakeScale", 1.0f);
    }
    private void MakeScale()
    {
        // Ping-pong looping makes the promo button grow and shrink without end.
        iTween.ScaleTo(_PromoButton.gameObject, iTween.Hash("x", 0.8f, "y", 0.8, "time", 0.5, "easetype", iTween.EaseType.easeOutCirc, "looptype", iTween.LoopType.pingPong));
    }
    private void OnCreditsShow()
    {
        // Setting Settings here reopens settings input, which the Credits click had locked.
        GlobalVariables.mMenuState = eMENU_STATE.Settings;
        if (isCreditsVisible)
        {
            // Showing credits: the settings images fade out at once, and the credits image fades
            // in 0.2 s later.
            iTween.FadeTo(_SettingsBG.gameObject, iTween.Hash("alpha", 0.0f, "time", 0.5f, "delay", 0.0f, "easetype", iTween.EaseType.easeOutCirc));
            iTween.FadeTo(_PromoButton.gameObject, iTween.Hash("alpha", 0.0f, "time", 0.5f, "delay", 0.0f, "easetype", iTween.EaseType.easeOutCirc));
            iTween.FadeTo(_CreditsBG.gameObject, iTween.Hash("alpha", 0.5f, "time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutCirc));
        }
        else
        {
            // Hiding credits reverses this: the credits image fades out at once, and the settings
            // images return after 0.2 s.
            iTween.FadeTo(_SettingsBG.gameObject, iTween.Hash("alpha", 0.5f, "time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutCirc));
            iTween.FadeTo(_PromoButton.gameObject, iTween.Hash("alpha", 0.5f, "time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutCirc));
            iTween.FadeTo(_CreditsBG.gameObject, iTween.Hash("alpha", 0.0f, "time", 0.5f, "delay", 0.0f, "easetype", iTween.EaseType.easeOutCirc));
        }
    }
    private void OnCloseSettingsEffect()
    {
        // All three images fade to transparent together while the settings page animates out.
        iTween.FadeTo(_SettingsBG.gameObject, iTween.Hash("alpha", 0.0f, "time", 0.5f, "delay", 0.0f, "easetype", iTween.EaseType.easeOutCirc));
        iTween.FadeTo(_PromoButton.gameObject, iTween.Hash("alpha", 0.0f, "time", 0.5f, "delay", 0.0f, "easetype", iTween.EaseType.easeOutCirc));
        iTween.FadeTo(_CreditsBG.gameObject, iTween.Hash("alpha", 0.0f, "time", 0.5f, "delay", 0.0f, "easetype", iTween.EaseType.easeOutCirc));
    }
    /// <summary>
    /// Swaps which background images are enabled. When called 0.5 s after OnCreditsShow, the
    /// outgoing 0.5 s fade has already finished.
    /// </summary>
    private void ResetBasedOnCreditsVisibility()
    {
        if (isCreditsVisible)
        {
            _SettingsBG.enabled = false;
            _PromoButton.enabled = false;
            _CreditsBG.enabled = true;
        }
        else
        {
            _SettingsBG.enabled = true;
            _PromoButton.enabled = true;
            _CreditsBG.enabled = false;
        }

    }
    private void OnPromoCodeClick()
    {
        Debug.Log("Promo Code Click");
    }

    private void onSoundButtonCheck() {
        // GetInt returns 0 when the key is missing, so no saved setting shows sprite 0.
        if (PlayerPrefs.GetInt(GlobalVariables.sSoundsString) == 1)
        {
            _SoundBtn.sprite = _SoundSpr[1];
            Debug.Log("Sound On");
        }
        else
        {
            _SoundBtn.sprite = _SoundSpr[0];
            Debug.Log("Sound off");
        }

    }

    public void changeTexturese() {
        Debug.Log("2 coming from gc----");
        // Shows sprite 0 and the localized sign-in text. This is the signed-out look.
        _GPGSSignInBtn.sprite = _GPGSSpr[0];
        changeSigTxt1();
    }

    public void CheckSingInTexture() {
    }

    public static string RevesreTxt(string text) {

        // ArabicFixer.Fix reshapes Arabic letters so Unity's Text component shows them in the
        // right form and order.
        return ArabicFixer.Fix(text);

    }

    public void changeSigTxt1() {
        // CurrentlangIndex must be between 0 and 11 to stay inside both label arrays.
        signnTxt.text = signInTexts[languageSetup.CurrentlangIndex];
    }

    public void changeSigTxt2()
    {
        signnTxt.text = signOutTexts[languageSetup.CurrentlangIndex];
    }

    public void setToMenuPage() {
        _MenuPage.CallAllAnims();
        // Menu input opens 1.75 s after this call: 1.25 s until SetStateToMenu, then 0.5 s until
        // ChangeState.
        Invoke("SetStateToMenu", 1.25f);
    }

    void SetStateToMenu() {
        // Switches back to the menu camera before the state change is scheduled.
        _cameraScr.ChangeCamera(0);
        _state = eMENU_STATE.Menu;
        Invoke("ChangeState", 0.5f);
    }
}
