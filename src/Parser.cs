/*
 * Reads the catalogue into the lists and dictionaries of GlobalVariables, links each top to its
 * sleeves, gives every dress part a scene copy of its model under Dress, and gives every part its
 * default material. ResetMaterial queues each part on the MaterialMenager of ScriptsHolder, so
 * Dress and ScriptsHolder must exist before LoadData runs. A design is saved as an XML list of
 * SavedPart, one file per user and number. Loading replays that list through the Dress setters and
 * PlaceAccessories.
 */
using UnityEngine;
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;

/// <summary>
/// Loads the catalogue (Resources/Data.xml) into GlobalVariables, and saves, loads and lists the
/// player's designs under SAVED_DESIGNS.
/// </summary>
public static class Parser {

	/// <summary>
	/// The shape Data.xml is read into: each field is an element of the same name that holds that
	/// list's items.
	/// </summary>
	public class Catalogue {
		public List<DressTop> dressTops;
		public List<DressBottom> dressBottoms;
		public List<Belt> belts;
		public List<Sleeve> leftSleeves;
		public List<Sleeve> rightSleeves;
		public List<MaterialColor> colors;
		public List<MaterialColor> colorsForAccessories;
		public List<Pattern> patterns;
		public List<DressMaterial> detailMaps;
		public List<Ribbon> ribbons;
		public List<Rhinestone> rhinestones;
	}

	/// <summary>
	/// A part or accessory of a saved design: its scroll type, catalogue name, material and place.
	/// </summary>
	public class SavedPart {
		[XmlAttribute] public string type;
		[XmlAttribute] public string name;
		/// <summary>
		/// The part's Pattern as it was on the dress; position is used only for accessories and
		/// stays zero for parts.
		/// </summary>
		public Pattern material;
		public Vector3 position;
	}

	public static string GetDataPath (bool inResources) {
		// inResources makes no difference; both values give the persistent data folder.
		return Application.persistentDataPath;
	}

	/// <summary>
	/// Fills every list and dictionary of GlobalVariables; the WithNative lists get a "NATIVE" entry
	/// after every stepForFBNative entries. Every part gets its models and the default material.
	/// </summary>
	public static void LoadData () {
		Catalogue data = (Catalogue)new XmlSerializer (typeof(Catalogue)).Deserialize (new StringReader (Resources.Load<TextAsset> ("Data").text));
		GlobalVariables.listOfColors = data.colors;
		// ToDictionary throws on a repeated name, so names must be unique within each list.
		GlobalVariables.dicOfColors = data.colors.ToDictionary (c => c.name);
		// Each WithNative list gets its own NATIVE object, repeated at every marker slot; see
		// WithNative.
		GlobalVariables.listOfColorsWithNative = WithNative (data.colors, new MaterialColor{name = "NATIVE"});
		GlobalVariables.listOfColorsForAccessories = data.colorsForAccessories;
		GlobalVariables.dicOfColorsForAccessories = data.colorsForAccessories.ToDictionary (c => c.name);
		GlobalVariables.listOfColorsForAccessoriesWithNative = WithNative (data.colorsForAccessories, new MaterialColor{name = "NATIVE"});
		GlobalVariables.listOfPatterns = data.patterns;
		GlobalVariables.dicOfPatterns = data.patterns.ToDictionary (p => p.name);
		GlobalVariables.listOfPatternsWithNative = WithNative (data.patterns, new Pattern{name = "NATIVE"});
		GlobalVariables.listOfDetailMaps = data.detailMaps;
		GlobalVariables.dicOfDetailMaps = data.detailMaps.ToDictionary (d => d.name);
		GlobalVariables.listOfDetailMapsWithNative = WithNative (data.detailMaps, new DressMaterial{name = "NATIVE"});
		GlobalVariables.listOfDressTops = data.dressTops;
		GlobalVariables.dicOfDressTops = data.dressTops.ToDictionary (p => p.name);
		GlobalVariables.dicOfDressTopsNameToId = data.dressTops.ToDictionary (p => p.name, p => p.id);
		GlobalVariables.listOfDressTopsWithNative = WithNative (data.dressTops, new DressTop{name = "NATIVE"});
		GlobalVariables.listOfDressBottoms = data.dressBottoms;
		GlobalVariables.dicOfDressBottoms = data.dressBottoms.ToDictionary (p => p.name);
		GlobalVariables.listOfDressBottomsWithNative = WithNative (data.dressBottoms, new DressBottom{name = "NATIVE"});
		GlobalVariables.listOfDressBelts = data.belts;
		GlobalVariables.dicOfDressBelts = data.belts.ToDictionary (p => p.name);
		GlobalVariables.listOfDressBeltsWithNative = WithNative (data.belts, new Belt{name = "NATIVE"});
		GlobalVariables.listOfDressLeftSleeves = data.leftSleeves;
		GlobalVariables.dicOfDressLeftSleeves = data.leftSleeves.ToDictionary (p => p.name);
		GlobalVariables.listOfDressLeftSleevesWithNative = WithNative (data.leftSleeves, new Sleeve{name = "NATIVE"});
		GlobalVariables.listOfDressRightSleeves = data.rightSleeves;
		GlobalVariables.dicOfDressRightSleeves = data.rightSleeves.ToDictionary (p => p.name);
		GlobalVariables.listOfDressRightSleevesWithNative = WithNative (data.rightSleeves, new Sleeve{name = "NATIVE"});
		GlobalVariables.listOfRibbons = data.ribbons;
		GlobalVariables.dicOfRibbons = data.ribbons.ToDictionary (p => p.name);
		GlobalVariables.listOfRibbonsWithNative = WithNative (data.ribbons, new Ribbon{name = "NATIVE"});
		GlobalVariables.listOfRhinestones = data.rhinestones;
		GlobalVariables.dicOfRhinestones = data.rhinestones.ToDictionary (p => p.name);
		GlobalVariables.listOfRhinestonesWithNative = WithNative (data.rhinestones, new Rhinestone{name = "NATIVE"});

		// A top names the sleeves that fit it; they are taken from the sleeve lists by name.
		foreach (DressTop top in data.dressTops) {
			// The sleeves read under a top carry only names. Each is replaced by the catalogue
			// sleeve of that name, so the top's lists hold the same objects the sleeve
			// dictionaries hold. A name missing from the sleeve list throws.
			top.listLeftSleeves = top.listLeftSleeves.ConvertAll (s => GlobalVariables.dicOfDressLeftSleeves [s.name]);
			top.listRightSleeves = top.listRightSleeves.ConvertAll (s => GlobalVariables.dicOfDressRightSleeves [s.name]);
			top.listLeftSleevesWithNative = WithNative (top.listLeftSleeves, new Sleeve{name = "NATIVE"});
			top.listRightSleevesWithNative = WithNative (top.listRightSleeves, new Sleeve{name = "NATIVE"});
		}
		foreach (Pattern p in data.patterns) {
			// Every pattern starts with the start colour in all three channels; startColorId must
			// be a valid index into data.colors.
			p.color1 = data.colors [GlobalVariables.startColorId];
			p.color2 = p.color1;
			p.color3 = p.color1;
		}

		// The models of dress parts wait inactive on the dress; accessories are placed as copies.
		Transform dress = GameObject.Find ("Dress").transform;
		List<DressParts> parts = new List<DressParts> ();
		parts.AddRange (data.dressTops);
		parts.AddRange (data.dressBottoms);
		parts.AddRange (data.belts);
		parts.AddRange (data.leftSleeves);
		parts.AddRange (data.rightSleeves);
		foreach (DressParts part in parts) {
			// Each copy takes the plain part name and starts inactive; Dress.PutOn shows it when
			// the part is put on.
			part.refToModel = UnityEngine.Object.Instantiate (Resources.Load<GameObject> ("Models/" + part.name));
			part.refToModel.name = part.name;
			part.refToModel.transform.SetParent (dress);
			part.refToModel.SetActive (false);
		}
		parts.AddRange (data.ribbons);
		parts.AddRange (data.rhinestones);
		foreach (DressParts part in parts) {
			if (!part.isDressPart) {
				// A part whose isDressPart is false keeps the prefab itself rather than a scene
				// copy; PlaceAccessories makes the copy when the part is placed.
				part.refToModel = Resources.Load<GameObject> ("Models/" + part.name);
			}
			part.refToThumbModel = Resources.Load<GameObject> ("Thumbs/" + part.name);
			// ResetMaterial queues the part for texture building on MaterialMenager.
			part.ResetMaterial ();
		}
	}

	/// <summary>
	/// Inserts native after every stepForFBNative items, e.g. a step of 3 over seven items gives a
	/// b c NATIVE d e f NATIVE g. An empty list gives an empty result, and a step of zero throws
	/// DivideByZeroException.
	/// </summary>
	static List<T> WithNative<T> (List<T> list, T native) {
		List<T> withNative = new List<T> ();
		for (int i = 0; i < list.Count; i++) {
			withNative.Add (list [i]);
			if ((i + 1) % GlobalVariables.stepForFBNative == 0) {
				withNative.Add (native);
			}
		}
		return withNative;
	}

	static string SavePath (string user, int id) {
		// Example: user u1 and id 3 give SAVED_DESIGNS/u1_3.xml under the persistent data folder.
		return Path.Combine (GetDataPath (false), "SAVED_DESIGNS/" + user + "_" + id.ToString () + ".xml");
	}

	/// <summary>
	/// Writes the design's parts, accessories with their places, and each one's material.
	/// </summary>
	public static void SaveCurrentDesign (int id) {
		List<SavedPart> design = new List<SavedPart> ();
		// Sleeves come before the top, and loading replays this order, so SetDressTop then takes
		// off any loaded sleeve that the top does not list.
		foreach (string type in new string[]{"DressBottoms", "DressLeftSleeves", "DressRightSleeves", "DressTops", "DressBelts"}) {
			DressParts part = GlobalVariables.dress.GetPartOfDress (type);
			if (part != null) {
				design.Add (new SavedPart{type = type, name = part.name, material = part.refToDressMat});
			}
		}
		foreach (Accessories acc in GlobalVariables.dress.dicOfAccessories.Values) {
			// Accessories also keep their local position on the dress; the saved material is the
			// Pattern object the accessory currently uses.
			design.Add (new SavedPart{type = acc.isRhinestone ? "Rhinestones" : "Ribbons", name = acc.name, material = acc.refToDressMat, position = acc.refToModel.transform.localPosition});
		}
		string savePath = SavePath (PlayerPrefs.GetString ("user"), id);
		// Creates the folder if needed; an existing file with the same id is overwritten.
		Directory.CreateDirectory (Path.GetDirectoryName (savePath));
		using (StreamWriter writer = new StreamWriter (savePath)) {
			new XmlSerializer (typeof(List<SavedPart>)).Serialize (writer, design);
		}
		UpadateSavedItems ();
	}

	/// <summary>
	/// Puts the saved design on the dress: its parts and materials, and its accessories in their
	/// places.
	/// </summary>
	public static void GetCurrentDesign (SaveItem item) {
		List<SavedPart> design;
		using (StreamReader reader = new StreamReader (SavePath (item.userName, item.indexName))) {
			design = (List<SavedPart>)new XmlSerializer (typeof(List<SavedPart>)).Deserialize (reader);
		}
		Dress dress = GlobalVariables.dress;
		foreach (SavedPart saved in design) {
			switch (saved.type) {
			case "DressBottoms":
				dress.SetDressBottom (GlobalVariables.dicOfDressBottoms [saved.name]);
				break;
			case "DressLeftSleeves":
				dress.SetLeftSleeve (GlobalVariables.dicOfDressLeftSleeves [saved.name]);
				break;
			case "DressRightSleeves":
				dress.SetRightSleeve (GlobalVariables.dicOfDressRightSleeves [saved.name]);
				break;
			case "DressTops":
				dress.SetDressTop (GlobalVariables.dicOfDressTops [saved.name]);
				break;
			case "DressBelts":
				dress.SetBelt (GlobalVariables.dicOfDressBelts [saved.name]);
				break;
			case "Ribbons":
				// A ribbon or rhinestone becomes the pending accessory, a new Accessories filled
				// from the catalogue entry.
				dress.currentAccesoriesForPlaceing = new Accessories ();
				dress.currentAccesoriesForPlaceing.SetValues (GlobalVariables.dicOfRibbons [saved.name]);
				break;
			case "Rhinestones":
				dress.currentAccesoriesForPlaceing = new Accessories ();
				dress.currentAccesoriesForPlaceing.SetValuesForInstantiate (GlobalVariables.dicOfRhinestones [saved.name]);
				break;
			}
			saved.material.generateDiffuse = true;
			saved.material.generateNormal = true;
			// Only an accessory entry leaves a pending accessory. PlaceAccessories puts it at the
			// saved position, clears the pending slot and makes it the current accessory, which
			// then takes the saved material.
			if (dress.currentAccesoriesForPlaceing != null) {
				GameObject.Find ("ScriptsHolder").GetComponent<AccessoriesMenager> ().PlaceAccessories (saved.position);
				GlobalVariables.currentAccessories.SetRefToDressMaterial (saved.material);
			} else {
				// For a part, the one just put on takes the saved material, which queues its
				// textures.
				dress.GetPartOfDress (saved.type).SetRefToDressMaterial (saved.material);
			}
		}
		// No accessory stays current, so later material choices go to a dress part;
		// Dress.ReturnIdForMaterialPart reads the current accessory first.
		GlobalVariables.currentAccessories = null;
	}

	/// <summary>
	/// Lists the current user's saved designs and gives the Load menu one card for each.
	/// </summary>
	public static void UpadateSavedItems () {
		string user = PlayerPrefs.GetString ("user");
		string folder = Path.Combine (GetDataPath (false), "SAVED_DESIGNS");
		GlobalVariables.listSaveItem = new List<SaveItem> ();
		if (Directory.Exists (folder)) {
			foreach (string file in Directory.GetFiles (folder, user + "_*.xml")) {
				int index;
				// Strips the user name and underscore, e.g. u1_12 gives 12; files whose remaining
				// name is not a number are skipped.
				if (int.TryParse (Path.GetFileNameWithoutExtension (file).Substring (user.Length + 1), out index)) {
					GlobalVariables.listSaveItem.Add (new SaveItem{indexName = index, userName = user});
				}
			}
		}
		// Sorted by number, so 2 comes before 10.
		GlobalVariables.listSaveItem.Sort ((a, b) => a.indexName.CompareTo (b.indexName));
		Transform holder = GameObject.Find ("Canvas").transform.Find ("Load").Find ("Holder");
		// Old cards are destroyed before new ones are made, one for each saved item and named like
		// its file.
		foreach (Transform card in holder) {
			UnityEngine.Object.Destroy (card.gameObject);
		}
		foreach (SaveItem item in GlobalVariables.listSaveItem) {
			GameObject card = new GameObject (item.userName + "_" + item.indexName.ToString ());
			card.transform.SetParent (holder);
			card.AddComponent<ScrollItem> ().SetSaveItem (item);
		}
	}
}
