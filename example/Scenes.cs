/*
 * Builds the program's objects in place of Unity scene files. Start first creates the managers
 * that persist across scenes, then registers a builder for each scene name and loads the first
 * scene. Each builder runs when its scene loads. It creates named GameObjects through the small
 * helpers at the end and wires them into the scripts' fields. Private serialized fields are set by
 * reflection in Set. Scripts read several of these references in Awake or Start, such as
 * LevelEnabler's levels_all, so each builder must fill them in before those scripts wake.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part of Unity: the kept managers and a builder for each scene, creating the objects
/// and the references that the scripts' fields need, as the scene files would.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The managers are built before any scene is registered, and LoadScene runs last, so the
	/// builder for firstScene already exists when the scene is loaded.
	/// </summary>
	public static void Start (string firstScene = "MenuScene")
	{
		Engine.Build (Managers);
		Engine.RegisterScene ("MenuScene", Menu);
		// The loading scene holds only LoadingPage, whose Start loads
		// GlobalVariables.sSceneToBeLoaded. Whatever opens this scene must set that name first,
		// and the name must be one registered here.
		Engine.RegisterScene ("LoadingScene", () => Add<LoadingPage> ("Loading"));
		Engine.RegisterScene ("TrainSelection", TrainSelection);
		Engine.RegisterScene ("GreenIland_theme", Level);
		SceneManager.LoadScene (firstScene);
	}

	/// <summary>
	/// Each manager stores itself in a static Instance and calls DontDestroyOnLoad in Awake.
	/// Scripts in every scene reach them through Instance; for example, Purchaser.Grant calls
	/// AdsManager.Instance.
	/// </summary>
	static void Managers ()
	{
		Add<AdsManager> ("AdsManager");
		// The audio sources are children of the SoundController object, so DontDestroyOnLoad on
		// that root object keeps them alive along with it.
		SoundController sound = Add<SoundController> ("SoundController");
		sound._ButtonClickSource = Add<AudioSource> ("ButtonClick", sound.gameObject);
		sound._LevelCompleteSource = Add<AudioSource> ("LevelComplete", sound.gameObject);
		sound._TrainSource = Add<AudioSource> ("Train", sound.gameObject);
		sound._BGSource = Add<AudioSource> ("Background", sound.gameObject);
		sound._BlastSound = Add<AudioSource> ("Blast", sound.gameObject);
		sound._Explosion = Add<AudioSource> ("Explosion", sound.gameObject);
		Add<PlayGameServicesHandler> ("PlayGameServicesHandler");
		Add<ExternalInterfaceHandler> ("ExternalInterfaceHandler");
		Add<Purchaser> ("Purchaser");
		Add<AchievementsHandler> ("AchievementsHandler");
		Add<FacebookHandler> ("FacebookHandler");
		Add<BigCodeLibHandler> ("BigCodeLibHandler");
	}

	static void Menu ()
	{
		MenuPageCamera camera = Add<MenuPageCamera> ("Main Camera");
		// View 0 stays at the origin and view 1 is moved to z 20. The intro in
		// MenuPageCamera.Start moves to view 0, and ChangeCamera(1) moves the camera 20 units
		// along z.
		camera._views = new[] { Child ("MenuView", null).transform, Child ("SettingsView", null).transform };
		camera._views [1].position = new Vector3 (0, 0, 20);
		// The fade image starts fully transparent. FadeToLoading later raises its alpha to 1.
		camera._fadeImage = Fade (camera.gameObject);

		MenuPageHandler menu = Add<MenuPageHandler> ("MenuPageHandler");
		menu._cameraScr = camera;
		menu._MenuPage = Page ("MenuPage");
		menu._SettingsPage = Page ("SettingsPage");
		menu._StorePage = Page ("StorePage");
		menu._ExitPopUp = Page ("ExitPopUp");
		// The exit popup is built like the other pages but is deactivated, so it starts hidden.
		menu._ExitPopUp.gameObject.SetActive (false);
		menu._NoAdsBtn = Add<Image> ("NoAdsButton", menu._MenuPage.gameObject);
		menu._GPGSSignInBtn = Add<Image> ("SignInButton", menu._MenuPage.gameObject);
		menu._GPGSSpr = new[] { new Sprite { name = "SignIn" }, new Sprite { name = "SignedIn" } };
		menu.signnTxt = Add<Text> ("SignInText", menu._GPGSSignInBtn.gameObject);
		menu._SoundBtn = Add<Image> ("SoundButton", menu._SettingsPage.gameObject);
		menu._SoundSpr = new[] { new Sprite { name = "SoundOff" }, new Sprite { name = "SoundOn" } };
		// These fields are private, so they go through Set. Each name must match the field
		// exactly; otherwise GetField returns null and SetValue throws.
		Set (menu, "_SettingsBG", Add<Image> ("SettingsBG", menu._SettingsPage.gameObject));
		Set (menu, "_CreditsBG", Add<Image> ("CreditsBG", menu._SettingsPage.gameObject));
		Set (menu, "_PromoButton", Add<Image> ("PromoButton", menu._SettingsPage.gameObject));
		menu._languageSet = Child ("LanguageSet", null);

		GameObject store = menu._StorePage.gameObject;
		// CheckButton shows Buy5 only while ads are not bought off, and Buy6 only while some train
		// is still locked.
		CheckForButtons check = store.AddComponent<CheckForButtons> ();
		check._RemoveAdsButton = Child ("Buy5", store);
		check._UnlockAllTrainsButton = Child ("Buy6", store);
		menu.contentViewer = Child ("StoreContent", store);
		menu.Next_btn = Child ("NextStore", store);
		menu.prev_btn = Child ("PrevStore", store);
	}

	static void TrainSelection ()
	{
		TrainSelectionCamera camera = Add<TrainSelectionCamera> ("Main Camera");
		camera._fadeImage = Fade (camera.gameObject);

		TrainSelectionHandler h = Add<TrainSelectionHandler> ("TrainSelectionHandler");
		h._cameraScr = camera;
		// One slot per train, sized by iTotalTrainsAvalaiable (10), so that index i lines up with
		// the per-train PlayerPrefs key arrays.
		h._selectionTrainScrs = new SelectionTrainScript [GlobalVariables.iTotalTrainsAvalaiable];
		for (int i = 0; i < h._selectionTrainScrs.Length; i++) {
			SelectionTrainScript train = Add<SelectionTrainScript> ("Train" + (i + 1));
			// Train i+1 sits at x = 30·i with an angle of 36·i. For example, Train3 (i = 2) sits
			// at x 60 with 72 degrees, and the ten trains span 0 to 324 degrees.
			train.transform.position = new Vector3 (i * 30, 0, 0);
			train.mf_AngleForTrain = i * 36;
			train.TrainFrontViewCameraPos = Child ("FrontView", train.gameObject).transform;
			// The front-view point is 3 units up and 10 units behind the train in local space.
			// TrainSelectionCamera.ChangeTrainCamera moves the camera there.
			train.TrainFrontViewCameraPos.localPosition = new Vector3 (0, 3, -10);
			train.TrainEngineTarget = Child ("Engine", train.gameObject).transform;
			h._selectionTrainScrs [i] = train;
		}
		h._centerPos = Child ("CenterPos", null).transform;
		h._CenterRotatingBase = Add<CenterBaseRotation> ("CenterRotatingBase").transform;
		// Update runs only on enabled scripts, so the base stays still until something enables
		// this component.
		h._CenterRotatingBase.GetComponent<CenterBaseRotation> ().enabled = false;

		// Page adds ButtonAnims and a Canvas. The handler holds this same object twice: once as
		// the animator and once as the page GameObject.
		ButtonAnims ui = Page ("TrainSelectionUI");
		GameObject panel = ui.gameObject;
		h._TrainSelectionUI = ui;
		h._trainselectionpage = panel;
		h._NextButton = Button ("Next", panel);
		h._PrevButton = Button ("Prev", panel);
		h.Train_name_txt = Add<Text> ("TrainName", panel);
		h.Train_pType_txt = Add<Text> ("TrainType", panel);
		h.Train_Guage_txt = Add<Text> ("TrainGauge", panel);
		h.Train_pOut_txt = Add<Text> ("TrainPower", panel);
		h.VideoButton = Child ("VideoButton", panel);
		h.VideoText = Add<Text> ("VideoText", h.VideoButton);
		h.FreeCashText = Add<Text> ("FreeCashText", Child ("FreeCashButton", panel));
		h._fconnect_btn = Child ("ShareToUnlock", panel);
		Set (h, "_gPlayButton", Button ("Play", panel));
		Image buy = Button ("Buy", panel);
		Set (h, "_gBuyButton", buy);
		Set (h, "_gBuyText", Add<Text> ("BuyText", buy.gameObject));
		Set (h, "_tTrainCost", Add<Text> ("TrainCost", panel));
		Set (h, "_tAvaliableCoinCount", Add<Text> ("Coins", panel));
		Set (h, "_gUnlockAllTrainButton", Button ("UnlockAllTrains", panel));

		h._ShopPage = Page ("ShopCanvas");
		h._Shoppage = h._ShopPage.gameObject;
		// This class derives from CheckForButtons, so the shop uses the same Buy5 and Buy6 fields
		// and the same visibility rule as the menu's store page.
		ButtonVisibilityForShopAndChangeText shop = h._Shoppage.AddComponent<ButtonVisibilityForShopAndChangeText> ();
		shop._RemoveAdsButton = Child ("Buy5", h._Shoppage);
		shop._UnlockAllTrainsButton = Child ("Buy6", h._Shoppage);
		h.Next_btn = Child ("NextStore", h._Shoppage);
		h.prev_btn = Child ("PrevStore", h._Shoppage);

		h._sharepop = Page ("SharePopUp");
		// The share and unlock popups start inactive, just as DiscountPopup, RatePage and
		// SharePage hide themselves in their own Awake.
		h._sharepop.gameObject.SetActive (false);
		h._UnlockPopUp = Page ("UnlockPopUp");
		h._UnlockPopUp.gameObject.SetActive (false);
		Set (h, "_AllTrainsText", Add<Text> ("AllTrainsPrice", h._UnlockPopUp.gameObject));
		Add<DiscountPopup> ("DiscountPopup");
	}

	static void Level ()
	{
		LevelEnabler levels = Add<LevelEnabler> ("Levels");
		// Five level objects, matching iTotalLevels. LevelEnabler activates only the one at the
		// stored LevelSequence index; with no stored key, GetInt reads 0 and Level1 shows.
		levels.levels_all = new GameObject [5];
		for (int i = 0; i < levels.levels_all.Length; i++)
			levels.levels_all [i] = Child ("Level" + (i + 1), levels.gameObject);

		LevelCompletePage page = Add<LevelCompletePage> ("LevelCompletePage");
		page.Damage = Add<Text> ("Damage", page.gameObject);
		page.DamageCash = Add<Text> ("DamageCash", page.gameObject);
		page.BonusCash = Add<Text> ("BonusCash", page.gameObject);
		page.TotalCash = Add<Text> ("TotalCash", page.gameObject);
		page.TotalCoins = Add<Text> ("TotalCoins", page.gameObject);
		page.XButton = Child ("XButton", page.gameObject);
		// Adding a Button makes the X object clickable. Its Image-free child is enough here.
		page.XButton.AddComponent<Button> ();
		Add<RatePage> ("RatePage");
		Add<SharePage> ("SharePage");
		Add<CFX_AutoDestructShuriken> ("ExplosionEffect").GetComponent<ParticleSystem> ().duration = 1.5f;
	}

	static T Add<T> (string name, GameObject parent = null) where T : Component
	{
		// The component is returned, and callers reach its object through .gameObject. A null
		// parent leaves the object at the scene root.
		return Child (name, parent).AddComponent<T> ();
	}

	static GameObject Child (string name, GameObject parent)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static ButtonAnims Page (string name)
	{
		// ButtonAnims gives each page its CallAllAnims and ReverseAll scale-in and scale-out.
		ButtonAnims page = Add<ButtonAnims> (name);
		page.gameObject.AddComponent<Canvas> ();
		return page;
	}

	static Image Button (string name, GameObject parent)
	{
		// The Image is returned. The Button sits on the same object, so the Image's gameObject is
		// the clickable element.
		Image image = Add<Image> (name, parent);
		image.gameObject.AddComponent<Button> ();
		return image;
	}

	static Image Fade (GameObject camera)
	{
		// The fade image is parented to the camera object.
		Image fade = Add<Image> ("Fade", camera);
		fade.color = new Color (0, 0, 0, 0);
		return fade;
	}

	/// <summary>Sets a private [SerializeField] field, as the scene file does.</summary>
	static void Set (object script, string field, object value)
	{
		// Only non-public instance fields are searched, so a public or static field of the same
		// name is not found and the call throws.
		script.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (script, value);
	}
}
