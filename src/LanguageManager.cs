using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The texts of the login buttons, alerts and popups, by message id.
/// </summary>
public class LanguageManager : MonoBehaviour {

	public string logIn = "Log In";
	public string logOut = "Log Out";
	public Text logInLogOutObj;
	public Text logInLogOut1Obj;
	public string[] alerts = new string[]{"Log in to Facebook to share your designs with your friends.", "", "", "", "This item is locked."};
	public string[] popups = new string[]{"", "You are logged in to Facebook.", "Your design is posted on Facebook.", "", "", "Your design is saved."};
}
