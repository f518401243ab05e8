using UnityEngine;
using System.Collections;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine.UI;

public class FacebookManager : MonoBehaviour {
	public static bool logedIn=false;
	private LanguageManager languageManagerSrpit;
	public string shareTo;

	public GameObject priceFacebook;
	private bool isAlreadyCallGetPermisson;

	void Awake() {
	
		DontDestroyOnLoad(gameObject);
		FB.Init(OnInitComplete, OnHideUnity, null);

		if (FB.IsLoggedIn) {
				logedIn=true;
		}else {
				logedIn=false;
		}
		Debug.Log ("logedIn: " + logedIn);
	}

	MenuMenager menuManagerScript;
	// Use this for initialization
	void Start () {
		languageManagerSrpit = this.gameObject.GetComponent<LanguageManager>();
		menuManagerScript = GameObject.Find("ScriptsHolder").GetComponent<MenuMenager>();
		SetLoginButtonText();
	}

	//After the FB module has finished being initialized this callback is executed
	private void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		isInit = true;
		if(callLogin) {
			UserLogin();
		}
	}

	private	void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}

	public void SetLoginButtonText () {
		GameObject canvasObj = GameObject.Find("Canvas");
		if(canvasObj != null){
			if(PlayerPrefs.GetString("FacebookLoged")=="true"){
				languageManagerSrpit.logInLogOutObj.text = languageManagerSrpit.logOut;
				languageManagerSrpit.logInLogOut1Obj.text = languageManagerSrpit.logOut;
			}else {
				languageManagerSrpit.logInLogOutObj.text = languageManagerSrpit.logIn;
				languageManagerSrpit.logInLogOut1Obj.text = languageManagerSrpit.logIn;
			
			}
		}
	}

	IEnumerator WaitAndForSecends(float numOfSeconds, string nameOfCorutine) {
		yield return new WaitForSeconds (numOfSeconds);
		StartCoroutine (nameOfCorutine);
	}

	public void ShowFacebookLoginMessage() {
		waitToShowLogIn = true;
		StartCoroutine ("ShowLogIn");
	}
	bool waitToShowLogIn = true;
	IEnumerator ShowLogIn () {

		while (waitToShowLogIn) {

			Menu currentMenu = GameObject.Find("ScriptsHolder").GetComponent<MenuMenager>().CurrentMenu;

			if(currentMenu.name == "GameSettings" || currentMenu.name == "Load" || currentMenu.name == "TextShare" ||  currentMenu.name == "Alert" || currentMenu.name == "SharePicture" || currentMenu.name == "MainMenu" || GameObject.Find("ScriptsHolder").GetComponent<MaterialMenager>().listForGenerateTextures.Count > 0) {
				waitToShowLogIn = true;
			}else {
				Invoke("SetStopDailyRewords", 0.2f);
			}
			yield return new WaitForEndOfFrame();
		}

		menuManagerScript.ShowAlert(0);

	}
	public void SetStopDailyRewords() {
		waitToShowLogIn = false;
	}
	public void FacebookLogin()
	{
		FB.LogInWithPublishPermissions(new List<string> { "publish_actions" }, this.LoginCallback);
	}
	bool share = false;
	bool isInit = false;
	bool callLogin = false;
	public void AutoLogin() {
				#if UNITY_ANDROID
		if (isInit) {
						UserLogin ();
				} else {
						callLogin = true;
				}
		#endif
	}

	public void SetLogedIn() {
		SetLoginButtonText();
		GameObject.Find("ScriptsHolder").GetComponent<MenuMenager>().ShowMessageOnPopup(1);
	}

	public void UserLogin(){
		if(languageManagerSrpit.logInLogOutObj.text == languageManagerSrpit.logIn){
			FacebookLogin();
		}else {
			UserLogOut();
		}
		SetLoginButtonText();
	}
	public void UserLogOut()
	{
		FB.LogOut();
		PlayerPrefs.SetString("FacebookLoged","false");
		PlayerPrefs.SetString("user","guest");
		SetLoginButtonText();
	}

	private void LoginCallback(ILoginResult result) {
		Debug.Log ("LoginCallback");
		if (result.Error != null)
		{
			Debug.Log("Login error: " + result.Error);
		}
		else if (!FB.IsLoggedIn)
		{
			Debug.Log("Login canceled by user");
		}
		else
		{
			PlayerPrefs.SetString("FacebookLoged","true");
			if(PlayerPrefs.HasKey("FacebookLoged"))
				priceFacebook.SetActive(false);
			
			SetLogedIn();
			Debug.Log("Login results: " + result);
			if(share) {
				UploadPhotoOnFacebook();
			}
			share = false;
				}
	}

	public void UploadPhotoOnFacebook() {
		Debug.Log ("UploadPhotoOnFacebook");

		Texture2D texture = GameObject.Find("ScriptsHolder").GetComponent<ModelMenager>().texForShareFace;

		byte[] screenshot = texture.EncodeToPNG ();
			if(texture == null) {
				Debug.Log("Textura je prazna");
			}else {
				Debug.Log("Textura je velika:" + screenshot.Length);

			}
		WWWForm wwwForm = new WWWForm();
		wwwForm.AddBinaryData("photo", screenshot, "screenshoot.png");
		Text textField =  GameObject.Find("Canvas").transform.Find("TextShare").Find("Holder").Find("InputField").Find("Text").GetComponent<Text>();
		string postMessage = textField.text;
		wwwForm.AddField("message", postMessage);
		FB.API("me/photos", HttpMethod.POST, PhotoCallback, wwwForm);
	}

	public void PhotoCallback(IGraphResult result)
	{
		if(result.Error == null) {
			menuManagerScript.ShowMessageOnPopup(2);
		}else {
			Debug.Log("result.Error: " + result.Error);
		}
		Debug.Log("PhotoCallback : " + result);
	}

	public void ShareTo(string type) {
		shareTo = type;
		GameObject g = GameObject.Find("Canvas").transform.Find("TextShare").Find("Holder").Find("InputField").Find("Placeholder").gameObject;
		if(type == "ShareToInstagram") {
			SharePost();
		}else {
			g.GetComponent<Text>().text = "...";
			g.transform.parent.GetComponent<InputField>().text = string.Empty;
		}
	}

	public void SharePost() {
		menuManagerScript.BackToLastMenu();
		if (shareTo == "ShareToFacebook") {
						if (FB.IsLoggedIn) {
								UploadPhotoOnFacebook ();
						} else {
								share = true;
								FacebookLogin ();
						}
				} else {
#if UNITY_ANDROID
				Debug.Log("ShareTo: " + shareTo);
			using(AndroidJavaClass playerClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using(AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
					if (shareTo == "ShareToInstagram") {
						currentActivity.Call (shareTo, Parser.GetDataPath(false) + "/SaveForShareInstagram.png", string.Empty);
					}else {
						Text textField =  GameObject.Find("Canvas").transform.Find("TextShare").Find("Holder").Find("InputField").Find("Text").GetComponent<Text>();
						string postMessage = textField.text;
						currentActivity.Call (shareTo, Parser.GetDataPath(false) + "/SaveForShareFacebookTwiter.png", postMessage);
					}
				}
			}
#endif
		}
	}


}
