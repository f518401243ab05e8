using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The 3D scroll: fills its cards for a category, keeps one card selected, and moves the cards'
/// numbers while dragged, stopping at either end of the list.
/// </summary>
public class ScrollMenager : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

	public bool startStop;
	public bool endStop;
	public bool isScrollMode;
	public bool scrolling;
	public bool HAS_TILLING;
	public float widthOfCard = 100f;

	private GameObject selectedItem;
	private float dragged;

	/// <summary>
	/// A dress part category also makes that part the one to change and turns the model to it; an
	/// accessory category makes that the accessory type.
	/// </summary>
	public void RefreshScroll (string part) {
		GlobalVariables.partToRefresh = part;
		if (part.StartsWith ("Dress")) {
			GlobalVariables.typeOfDressPart = part;
			GlobalVariables.typeOfAccessories = string.Empty;
			GlobalVariables.currentAccessories = null;
			GameObject.Find ("ScriptsHolder").GetComponent<RotationOfModel> ().SetAngleForRotation (part);
		} else if (part == "Ribbons" || part == "Rhinestones") {
			GlobalVariables.typeOfAccessories = part;
		}
		startStop = false;
		endStop = false;
		foreach (Transform card in transform) {
			card.GetComponent<ScrollItem> ().SetStartNum ();
		}
	}

	public void RefreshPictursOnThumbs () {
		foreach (Transform card in transform) {
			ScrollItem item = card.GetComponent<ScrollItem> ();
			item.MyCurrentCardNum = item.MyCurrentCardNum;
		}
	}

	public void SetSelectedItem (GameObject item) {
		if (selectedItem != null && selectedItem != item) {
			selectedItem.GetComponent<Animator> ().SetBool ("Selected", false);
		}
		selectedItem = item;
		item.GetComponent<Animator> ().SetBool ("Selected", true);
	}

	public void ClearSelectedItem (GameObject item) {
		item.GetComponent<Animator> ().SetBool ("Selected", false);
		if (selectedItem == item) {
			selectedItem = null;
		}
	}

	public void OnBeginDrag (PointerEventData eventData) {
		isScrollMode = true;
		dragged = 0;
	}

	/// <summary>
	/// Each card width dragged moves every card's number by one: to the left shows later entries.
	/// </summary>
	public void OnDrag (PointerEventData eventData) {
		scrolling = true;
		dragged += eventData.delta.x;
		while (Mathf.Abs (dragged) >= widthOfCard) {
			int step = dragged < 0 ? 1 : -1;
			if ((step > 0 && endStop) || (step < 0 && startStop)) {
				dragged = 0;
				return;
			}
			dragged += step * widthOfCard;
			startStop = false;
			endStop = false;
			foreach (Transform card in transform) {
				card.GetComponent<ScrollItem> ().MyCurrentCardNum += step;
			}
		}
	}

	public void OnEndDrag (PointerEventData eventData) {
		isScrollMode = false;
		scrolling = false;
	}
}
