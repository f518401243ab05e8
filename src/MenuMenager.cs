/*
 * Shows menus through a back stack: ShowMenu hides the current menu and pushes it, and
 * BackToLastMenu pops and reshows the last one pushed. Awake runs Parser.LoadData; Start gets the
 * LanguageManager from ScriptsHolder, which ShowAlert and ShowMessageOnPopup read, so those work
 * only after Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Shows one menu at a time and goes back through the ones shown before; shows alerts and popups,
/// the sleeve buttons and the tile control, and holds the menu ad slots.
/// </summary>
public class MenuMenager : MonoBehaviour {

	public Menu CurrentMenu;
	public GameObject arrowsToRotate;
	public string nativePlacementId;
	public GameObject mainMenuPrefab;
	public GameObject shareMenuPrefab;
	public GameObject settingsMenuPrefab;
	public GameObject mainMenuHolder;
	public GameObject shareMenuHolder;
	public GameObject settingsMenuHolder;

	private List<Menu> lastMenus = new List<Menu> ();
	private LanguageManager languageManagerScript;

	void Awake () {
		Parser.LoadData ();
	}

	void Start () {
		languageManagerScript = GameObject.Find ("ScriptsHolder").GetComponent<LanguageManager> ();
		FacebookNativeManager.Instance.SetPlacementID (nativePlacementId);
		Parser.UpadateSavedItems ();
	}

	/// <summary>
	/// CurrentMenu must already be set. Showing the menu that is already current still pushes it,
	/// so two BackToLastMenu calls are needed to leave it.
	/// </summary>
	public void ShowMenu (Menu menu) {
		CurrentMenu.gameObject.SetActive (false);
		lastMenus.Add (CurrentMenu);
		menu.gameObject.SetActive (true);
		CurrentMenu = menu;
	}

	/// <summary>
	/// With an empty stack, nothing changes and the current menu stays shown.
	/// </summary>
	public void BackToLastMenu () {
		if (lastMenus.Count == 0) {
			return;
		}
		CurrentMenu.gameObject.SetActive (false);
		CurrentMenu = lastMenus [lastMenus.Count - 1];
		lastMenus.RemoveAt (lastMenus.Count - 1);
		CurrentMenu.gameObject.SetActive (true);
	}

	/// <summary>
	/// The alert goes through ShowMenu, so BackToLastMenu closes it. An id outside the alerts array
	/// throws only after currentMessageID is set.
	/// </summary>
	public void ShowAlert (int id) {
		GlobalVariables.currentMessageID = id;
		Menu alert = GameObject.Find ("Canvas").transform.Find ("Alert").GetComponent<Menu> ();
		alert.transform.Find ("Text").GetComponent<Text> ().text = languageManagerScript.alerts [id];
		ShowMenu (alert);
	}

	/// <summary>
	/// The popup is only activated, not pushed, so BackToLastMenu does not close it.
	/// </summary>
	public void ShowMessageOnPopup (int id) {
		GlobalVariables.currentMessageID = id;
		GameObject popup = GameObject.Find ("Canvas").transform.Find ("Popup").gameObject;
		popup.transform.Find ("Text").GetComponent<Text> ().text = languageManagerScript.popups [id];
		popup.SetActive (true);
	}

	/// <summary>
	/// A sleeve category button works only while the current top lists sleeves of that side.
	/// </summary>
	public void DisableLeftRightSleeveButtons () {
		Transform selectModels = GameObject.Find ("Canvas").transform.Find ("SelectModels");
		// Expects a top on the dress; a null dressTop throws here.
		selectModels.Find ("DressLeftSleeves").GetComponent<Button> ().interactable = GlobalVariables.dress.dressTop.listLeftSleeves.Count > 0;
		selectModels.Find ("DressRightSleeves").GetComponent<Button> ().interactable = GlobalVariables.dress.dressTop.listRightSleeves.Count > 0;
	}

	/// <summary>
	/// The value text is written even when the holder is being closed.
	/// </summary>
	public void OpenTileHolder (bool open, int tile) {
		Transform tileHolder = GameObject.Find ("Canvas").transform.Find ("SelectModels").Find ("TileHolder");
		tileHolder.gameObject.SetActive (open);
		tileHolder.Find ("Value").GetComponent<Text> ().text = tile.ToString ();
	}
}
