using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The design being made: its parts, whose models hang inactive under the scene's Dress object
/// until put on, and the accessories placed on it, keyed by the placed model's name.
/// </summary>
public class Dress {

	public DressTop dressTop;
	public DressBottom dressBottom;
	public Belt belt;
	public Sleeve sleeveLeft;
	public Sleeve sleeveRight;
	public Dictionary<string, Accessories> dicOfAccessories = new Dictionary<string, Accessories> ();
	public Accessories currentAccesoriesForPlaceing;

	public void SetDressBottom (DressBottom part) {
		PutOn (dressBottom, part);
		dressBottom = part;
	}

	/// <summary>
	/// Takes off a sleeve that the new top does not list.
	/// </summary>
	public void SetDressTop (DressTop part) {
		PutOn (dressTop, part);
		dressTop = part;
		if (sleeveLeft != null && !part.listLeftSleeves.Contains (sleeveLeft)) {
			SetLeftSleeve (null);
		}
		if (sleeveRight != null && !part.listRightSleeves.Contains (sleeveRight)) {
			SetRightSleeve (null);
		}
	}

	public void SetBelt (Belt part) {
		PutOn (belt, part);
		belt = part;
	}

	public void SetLeftSleeve (Sleeve part) {
		PutOn (sleeveLeft, part);
		sleeveLeft = part;
	}

	public void SetRightSleeve (Sleeve part) {
		PutOn (sleeveRight, part);
		sleeveRight = part;
	}

	void PutOn (DressParts oldPart, DressParts newPart) {
		if (oldPart != null) {
			oldPart.refToModel.SetActive (false);
		}
		if (newPart != null) {
			newPart.refToModel.SetActive (true);
		}
	}

	public DressParts GetPartOfDress (string type) {
		switch (type) {
		case "DressTops":
			return dressTop;
		case "DressBottoms":
			return dressBottom;
		case "DressBelts":
			return belt;
		case "DressLeftSleeves":
			return sleeveLeft;
		case "DressRightSleeves":
			return sleeveRight;
		}
		return null;
	}

	/// <summary>
	/// The id that the active accessory's or part's material has for a material scroll, or -1.
	/// </summary>
	public int ReturnIdForMaterialPart (string type) {
		Pattern p = GlobalVariables.currentAccessories != null ? GlobalVariables.currentAccessories.refToDressMat : GetPartOfDress (GlobalVariables.typeOfDressPart).refToDressMat;
		switch (type) {
		case "RedColor":
			return p.color1.id;
		case "GreenColor":
			return p.color2.id;
		case "BlueColor":
			return p.color3.id;
		case "Pattern":
			return p.id;
		case "Detail":
			return p.detailMap.id;
		}
		return -1;
	}

	/// <summary>
	/// Takes every part off and the placed accessories away.
	/// </summary>
	public void RemoveDesign () {
		SetDressBottom (null);
		SetBelt (null);
		SetLeftSleeve (null);
		SetRightSleeve (null);
		PutOn (dressTop, null);
		dressTop = null;
		foreach (Accessories acc in dicOfAccessories.Values) {
			Object.Destroy (acc.refToModel);
		}
		dicOfAccessories.Clear ();
		currentAccesoriesForPlaceing = null;
		GlobalVariables.currentAccessories = null;
	}
}
