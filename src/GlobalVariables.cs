/*
 * Static state shared across the app: the dress being edited, the accessory being placed, the
 * current part and accessory selections, free-item counts per category, and item catalogs kept as
 * lists and name-keyed dictionaries. It also holds camera positions and rotation angles per dress
 * part, loaded materials and store rating addresses. Only fields with initializers have values at
 * startup. The collections and references default to null until other code assigns them.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GlobalVariables {

	public static int stepForFBNative = 3;
	public static Dress dress;
	public static int id;

	/// <summary>
	/// DescriptionForAccessories uses instantiateId to pick which accessory reacts to triggers. It
	/// uses collidedWith to hold the names of overlapping parts and sets stopMove while that list
	/// is not empty.
	/// </summary>
	public static Accessories currentAccessories;
	public static float maxScale = 6f;
	public static bool clickedOnGUI;
	public static string typeOfDressPart = string.Empty;
	public static string typeOfAccessories = string.Empty;
	public static string partToRefresh = string.Empty;
	public static string partToRefreshLast = string.Empty;
	public static bool stopedRotateing;
	public static bool unlockAll;

	public static int  numOfFreeDressTops;
	public static int  numOfFreeDressBottoms;
	public static int  numOfFreeDressBelts;
	public static int  numOfFreeDressLeftSleeves;
	public static int  numOfFreeDressRightSleeves;
	public static int  numOfFreeDressMaterials;
	public static int  numOfFreeDressColors;
	public static int  numOfFreeRhinestoneColors;
	public static int  numOfFreeDressPatterns;
	public static int  numOfFreeDressRibbons;
	public static int  numOfFreeDressRhinestones;

	public static List<MaterialColor> listOfColors;
	public static Dictionary<string, MaterialColor> dicOfColors;
	public static List<MaterialColor> listOfColorsWithNative;

	public static List<MaterialColor> listOfColorsForAccessories;
	public static Dictionary<string, MaterialColor> dicOfColorsForAccessories;
	public static List<MaterialColor> listOfColorsForAccessoriesWithNative;

	public static List<Pattern> listOfPatterns;
	public static Dictionary<string, Pattern> dicOfPatterns;
	public static List<Pattern> listOfPatternsWithNative;

	public static int [] valuesForTile = new int[]{1,2,3,4,5,6};

	public static List<DressMaterial> listOfDetailMaps;
	public static Dictionary<string, DressMaterial> dicOfDetailMaps;
	public static List<DressMaterial> listOfDetailMapsWithNative;

	public static List<DressTop> listOfDressTops;
	public static Dictionary<string,DressTop> dicOfDressTops;
	public static Dictionary<string, int> dicOfDressTopsNameToId;

	public static List<Belt> listOfDressBelts;
	public static Dictionary<string, Belt> dicOfDressBelts;

	public static List<DressBottom> listOfDressBottoms;
	public static Dictionary<string, DressBottom> dicOfDressBottoms;

	public static List<Sleeve> listOfDressLeftSleeves;
	public static Dictionary<string, Sleeve> dicOfDressLeftSleeves;

	public static List<Sleeve> listOfDressRightSleeves;
	public static Dictionary<string, Sleeve> dicOfDressRightSleeves;

	public static List<DressTop> listOfDressTopsWithNative;
	public static List<Belt> listOfDressBeltsWithNative;
	public static List<DressBottom> listOfDressBottomsWithNative;
	public static List<Sleeve> listOfDressLeftSleevesWithNative;
	public static List<Sleeve> listOfDressRightSleevesWithNative;

	public static List<Ribbon> listOfRibbons;
	public static Dictionary<string, Ribbon> dicOfRibbons;
	public static List<Ribbon> listOfRibbonsWithNative;

	public static List<Rhinestone> listOfRhinestones;
	public static Dictionary<string, Rhinestone> dicOfRhinestones;
	public static List<Rhinestone> listOfRhinestonesWithNative;

	public static List<SaveItem> listSaveItem;

	/// <summary>
	/// Static initializers run in textual order, so these vectors must stay above cameraPositions.
	/// Moving them below it would store zero vectors in the dictionary.
	/// </summary>
	public static Vector3 startPosition = new Vector3(0.0f,0.0f, -1.0f);
	public static Vector3 dressTopPosition = new Vector3(0.0f,0.07f, -0.6f);
	public static Vector3 dressBottomPosition = new Vector3(0.0f,-0.27f, -0.65f);
	public static Vector3 dressBeltPosition = new Vector3(0.0f,-0.08f, -0.4f);
	public static Vector3 dressSleevePosition = new Vector3(0.0f,-0.04f, -0.5f);
	/// <summary>
	/// The keys are part-type names matching angelsForRotation. Both sleeves share a single
	/// position, and the Vector3 values are copied in when the dictionary is built.
	/// </summary>
	public static Dictionary<string, Vector3> cameraPositions = new Dictionary<string, Vector3>(){{"StartPosition", startPosition}, {"DressBottoms", dressBottomPosition}, {"DressBelts", dressBeltPosition}, {"DressTops", dressTopPosition},  {"DressRightSleeves", dressSleevePosition}, {"DressLeftSleeves", dressSleevePosition}};

	/// <summary>
	/// Both sleeves differ from the rest: right is 90 and left is 270, while every other key is
	/// 180.
	/// </summary>
	public static Dictionary<string, int> angelsForRotation = new Dictionary<string, int>(){{"StartPosition", 180},  {"DressBottoms", 180}, {"DressBelts", 180}, {"DressTops", 180},  {"DressRightSleeves", 90}, {"DressLeftSleeves", 270}};

	/// <summary>
	/// DescriptionForAccessories reads "WrongPosition" and "WrongPosChangeColor" from here in
	/// Start, so both entries must be loaded before those components start.
	/// </summary>
	public static Dictionary<string,Material> materials;
	public static int currentMessageID;

	public static int startColorId = 3;
	public static int startPatternId = 0;
	public static int startDetailMaterial = 0;
	public static int startColorOfRhinestones = 0;

	public static string rateUrlANDROID = "https://play.google.com/store/apps/details?id=com.Dress.Designer";
	public static string rateUrlIOS = "https://itunes.apple.com/us/app/dress-designer-fashion-studio/id1048624196?ls=1&mt=8";
}
