/*
 * Creates in code the tree of named objects that the game's scripts look up by name, sets the
 * component fields those scripts read, and then starts it. Build makes the ScriptsHolder object
 * with the manager components, the cameras, the Dress object, the Canvas with its menus (every
 * menu hidden except MainMenu), the five cards of the 3D scroll and the two ad prefabs, wiring
 * references as it goes. Start calls Engine.Reset, Build, Engine.Play and Engine.LoadLevel(1) in
 * that order.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene as the engine would load it, with what its inspector sets, then starts
/// it: Awake, and level 1 loaded. Shared by the start (Program) and the tests.
/// </summary>
public static class Scene
{
	/// <summary>
	/// One button is made for each name under SelectModels; the first five are the part types
	/// Dress.GetPartOfDress takes, and the next five are the names Dress.ReturnIdForMaterialPart
	/// tests.
	/// </summary>
	public static readonly string[] categories = { "DressTops", "DressBottoms", "DressBelts", "DressLeftSleeves", "DressRightSleeves", "RedColor", "GreenColor", "BlueColor", "Pattern", "Detail", "Ribbons", "Rhinestones" };

	public static void Start()
	{
		Engine.Reset();
		Build();
		Engine.Play();
		Engine.LoadLevel(1);
	}

	/// <summary>
	/// Parents the new object under parent and sets its active state; menus pass false so they
	/// start hidden.
	/// </summary>
	static GameObject Child(GameObject parent, string name, bool active = true)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}
	static T Add<T>(GameObject parent, string name) where T : Component { return Child(parent, name).AddComponent<T>(); }
	static Menu AddMenu(GameObject canvas, string name) { return Child(canvas, name, false).AddComponent<Menu>(); }

	public static void Build()
	{
		// Parser finds this object by name to reach MaterialMenager and AccessoriesMenager, so the
		// name must stay.
		var scripts = new GameObject("ScriptsHolder");
		scripts.AddComponent<AudioSource>();
		var model = scripts.AddComponent<ModelMenager>();
		var menus = scripts.AddComponent<MenuMenager>();
		scripts.AddComponent<MaterialMenager>();
		scripts.AddComponent<AccessoriesMenager>();
		scripts.AddComponent<RotationOfModel>();
		var language = scripts.AddComponent<LanguageManager>();
		var facebook = scripts.AddComponent<FacebookManager>();
		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("UiCameraScroll").AddComponent<Camera>();
		new GameObject("UICamera").AddComponent<Camera>();
		// Parser parents the part models under Dress, and AccessoriesMenager parents the placed
		// accessories there.
		new GameObject("Dress");

		var canvas = new GameObject("Canvas");
		canvas.AddComponent<Canvas>();
		Menu mainMenu = AddMenu(canvas, "MainMenu");
		// MainMenu is the only menu shown at start, which matches CurrentMenu below.
		mainMenu.gameObject.SetActive(true);
		language.logInLogOut1Obj = Add<Text>(mainMenu.gameObject, "LogInLogOut1");
		Menu settings = AddMenu(canvas, "GameSettings");
		language.logInLogOutObj = Add<Text>(settings.gameObject, "LogInLogOut");
		// Parser.UpadateSavedItems puts the save cards under Load/Holder.
		Child(AddMenu(canvas, "Load").gameObject, "Holder");
		GameObject selectModels = AddMenu(canvas, "SelectModels").gameObject;
		foreach (string category in categories)
		{
			var categoryButton = Add<Button>(selectModels, category);
			categoryButton.gameObject.AddComponent<DisableInteracion>();
			// Each listener calls Refresh3DSrolls with its own button's name, e.g. the DressBelts
			// button passes DressBelts.
			string part = category;
			categoryButton.onClick.AddListener(() => model.Refresh3DSrolls(part));
		}
		Add<Text>(Child(selectModels, "TileHolder", false), "Value");
		GameObject inputField = Child(Child(AddMenu(canvas, "TextShare").gameObject, "Holder"), "InputField");
		inputField.AddComponent<InputField>();
		Add<Text>(inputField, "Text");
		Add<Text>(inputField, "Placeholder");
		GameObject share = AddMenu(canvas, "SharePicture").gameObject;
		Add<Image>(Child(share, "Holder"), "ImageForFaceTwitter");
		// The second image goes into the Holder made on the line above, found again by name.
		Add<Image>(share.transform.Find("Holder").gameObject, "ImageForInstagram");
		Add<Text>(AddMenu(canvas, "Alert").gameObject, "Text");
		Add<Text>(Child(canvas, "Popup", false), "Text");
		Child(Child(canvas, "WaterMark", false), "Paspartu");
		Child(Child(canvas, "OtherPartsOfMenu"), "BottomMenu");
		menus.arrowsToRotate = Child(canvas, "ArrowsToRotate");
		facebook.priceFacebook = Child(canvas, "PriceFacebook");
		menus.CurrentMenu = mainMenu;
		menus.mainMenuHolder = Child(mainMenu.gameObject, "AdHolder");
		menus.settingsMenuHolder = Child(settings.gameObject, "AdHolder");
		menus.shareMenuHolder = Child(share, "AdHolder");

		var scroll = Child(new GameObject("3DScroll"), "ScrollHolder").AddComponent<ScrollMenager>();
		scroll.HAS_TILLING = true;
		// n runs from -2 to 2, making five cards: Item_-2, Item_-1, Item_0, Item_1 and Item_2.
		for (int n = -2; n <= 2; n++)
		{
			GameObject card = Child(scroll.gameObject, "Item_" + n);
			card.AddComponent<ScrollItem>();
			GameObject holder = Child(card, "ModelHolder");
			holder.AddComponent<Animator>();
			GameObject cardModel = Child(holder, "Model");
			cardModel.AddComponent<MeshFilter>();
			cardModel.AddComponent<MeshRenderer>().sharedMaterial = new Material(new Shader { name = "Standard" });
			GameObject background = Child(card, "Background");
			background.AddComponent<Animator>();
			// The background gets two materials, Frame first and Standard second.
			background.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material(new Shader { name = "Frame" }), new Material(new Shader { name = "Standard" }) };
			Add<TextMesh>(card, "ID");
			Child(card, "Lock", false);
		}

		// The ad prefabs: the scroll's ad button and the menu ad panel.
		GameObject button = Engine.Prefab(new GameObject("NativeAdButton"));
		button.AddComponent<Canvas>();
		GameObject ad = Child(button, "Ad");
		ad.AddComponent<CanvasRenderer>();
		var adScript = ad.AddComponent<NativeAdTest>();
		adScript.title = Add<Text>(ad, "Title");
		adScript.callToAction = Add<Text>(ad, "CallToAction");
		adScript.iconImage = Add<Image>(ad, "Icon");
		adScript.callToActionButton = Add<Button>(ad, "Button");
		GameObject panel = Engine.Prefab(new GameObject("NativeAdPanel"));
		panel.AddComponent<Animator>();
		panel.AddComponent<CanvasRenderer>();
		var panelScript = panel.AddComponent<NativeAdTestCanvas>();
		panelScript.title = Add<Text>(panel, "Title");
		panelScript.callToAction = Add<Text>(panel, "CallToAction");
		panelScript.coverImage = Add<Image>(panel, "Cover");
		panelScript.callToActionButton = Add<Button>(panel, "Button");
		// One panel prefab serves all three menu ad slots.
		menus.mainMenuPrefab = panel;
		menus.shareMenuPrefab = panel;
		menus.settingsMenuPrefab = panel;
		menus.nativePlacementId = "SCENE_NATIVE_PLACEMENT";
		new GameObject("FacebookNativeManager").AddComponent<FacebookNativeManager>().refToBtn = button;
	}
}
