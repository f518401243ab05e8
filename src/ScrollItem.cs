/*
 * Drives one card of a 3D scrolling picker. The card's number selects an entry from a global list
 * chosen by GlobalVariables.partToRefresh, and the card is filled with that entry's thumbnail
 * model, background colour, pattern or detail map, or with a native ad object when the list holds
 * ad slots. Assigning MyCurrentCardNum runs the whole refresh: ReturnLengthOfList sizes the list,
 * the number is mapped to an index, the card is shown or hidden, ClearScrollItem wipes the old
 * content and PrepareThumb calls the matching Set method. Those Set methods store the entry in its
 * own field, and OnScrollItemClick later reads whichever field is set to apply the entry to
 * GlobalVariables.dress or to the current accessory. Saved designs take a separate path through
 * SetSaveItem, OnLoadClick and RemoveSavedDesign.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

public class ScrollItem : MonoBehaviour 
{
	#region variables
	/// <summary>
	/// These part fields hold the entry the card currently shows. ClearScrollItem nulls all of them
	/// except pattern, which lets OnScrollItemClick tell the card's kind from whichever one is set.
	/// </summary>
	private DressBottom dressBottom;
	private DressTop dressTop;
	private Belt belt;
	private Sleeve leftSleeve;
	private Sleeve rightSleeve;
	/// <summary>
	/// Unlike the other part fields, this one is created once in Start and then reused. SetPattern
	/// copies values into it, ClearScrollItem only clears its textures, and OnScrollItemClick takes
	/// its pattern branch when no other part field is set.
	/// </summary>
	private Pattern pattern;
	private MaterialColor redColor;
	private MaterialColor greenColor;
	private MaterialColor blueColor;
	private DressMaterial dressMaterial;
	private Ribbon ribbon;
	private Rhinestone rhinestone;

	private DressParts currentModel;
	/// <summary>
	/// Set by SetSaveItem; OnLoadClick and RemoveSavedDesign both read it.
	/// </summary>
	private SaveItem saveItem;

	/// <summary>
	/// The card's position in the scroll, -1 until set. Writing the field directly does not refresh
	/// the card; only assigning through MyCurrentCardNum does.
	/// </summary>
	public int myCurrentCardNum = -1;
	/// <summary>
	/// The list index derived from myCurrentCardNum by the property setter, which PrepareThumb
	/// reads to pick the entry. It stays -1 when the list is empty.
	/// </summary>
	private int index;
	private AccessoriesMenager accessoriesMenagerScript;
	private MenuMenager menuMenagerScript;
	private ScrollMenager scrollMenagerSctipt;
	/// <summary>
	/// Defaults written back into the background material by ClearScrollItem and the colour
	/// setters. They undo the gloss and specular values that SetDressMaterial applies.
	/// </summary>
	private Color specColorToReset;
	private float smoothnessToReset;

	private int spriteSize;

	#endregion

	/// <summary>
	/// Caches the managers by scene object name, so ScriptsHolder and 3DScroll/ScrollHolder must
	/// exist when the card wakes. If they are missing, Find returns null and these lines throw.
	/// </summary>
	void Awake()
	{
		menuMenagerScript = GameObject.Find ("ScriptsHolder").GetComponent<MenuMenager> ();
		scrollMenagerSctipt = GameObject.Find ("3DScroll").transform.Find ("ScrollHolder").GetComponent<ScrollMenager> ();
		accessoriesMenagerScript = GameObject.Find ("ScriptsHolder").GetComponent<AccessoriesMenager> ();
		specColorToReset = Color.black;
		smoothnessToReset = 0.5f;
  	}

	/// <summary>
	/// The reusable pattern instance is created here rather than in Awake. SetPattern and
	/// OnScrollItemClick dereference it, so Start must have run before either is called.
	/// </summary>
	void Start()
	{
		pattern = new Pattern ();
	}

	#region interaction between scrollSettings and scrollItem
	/// <summary>
	/// Assigning a number maps it into the current list and either hides the card or fills it. It
	/// also flags the parent ScrollMenager's startStop when the number is negative, or endStop when
	/// it is at or past the count. With 5 entries, -2 gives 5 - 2 = 3 but stays hidden and sets
	/// startStop; 7 sets endStop, gives 7 % 5 = 2 and stays hidden; 3 gives index 3 and is shown.
	/// Only numbers from 0 to count-1 are shown, and for those the index equals the number.
	/// </summary>
	public int MyCurrentCardNum
	{
		get
		{
			return myCurrentCardNum;
		}
		set
		{  
			myCurrentCardNum = value;
			// Reset first so that a stale index from an earlier number is never reused.
			index = -1;
			int numOfList = 0;		
			// The length comes from the list that PrepareThumb fills the card from. When it is 0,
			// the card is left as it was and index stays -1.
			numOfList = ReturnLengthOfList (GlobalVariables.partToRefresh);
			if (numOfList != 0)
			{
				if (myCurrentCardNum < 0)
				{	
					// Negative numbers wrap from the end: the remainder is subtracted from the
					// count. When the remainder is 0 this yields the count itself, which the zero
					// check below turns into 0.
					transform.parent.GetComponent<ScrollMenager> ().startStop = true;
					index = numOfList - (Mathf.Abs (myCurrentCardNum) % numOfList);
				}
				if(myCurrentCardNum > 0 && numOfList > 0)
				{
					if (myCurrentCardNum >= numOfList)
					{
						transform.parent.GetComponent<ScrollMenager> ().endStop = true;
					}
					// For numbers at or past the count the remainder is still computed, but those
					// cards are hidden below.
					index = (Mathf.Abs(myCurrentCardNum) % numOfList) ;
				}
				// Exact multiples of the count, and 0 itself, map to index 0.
				if (myCurrentCardNum == 0 || (numOfList > 0 && Mathf.Abs(myCurrentCardNum) % numOfList == 0))
				{
					index = 0;
				}

				// Out-of-range cards are hidden rather than wrapped onto real entries, so the
				// strip shows each entry of the list only once.
				if (myCurrentCardNum < 0 || myCurrentCardNum >= numOfList)
				{
					HideScrollItem(false,false);
				}
				else
				{
					// Shows the model and background with the lock hidden, then drops the previous
					// entry's content before PrepareThumb loads the new one.
					HideScrollItem(true,false);
					ClearScrollItem();
					bool unlocked = false;
					int id = PrepareThumb(out unlocked);
					// unlockAll overrides the entry's own unlocked flag.
					if (GlobalVariables.unlockAll)
					{
						unlocked = true;
					}
					// The ID child shows the returned id, which for a native ad slot is the slot's
					// own id from the WithNative list.
					transform.Find ("ID").GetComponent<TextMesh> ().text = id.ToString ();
				}
			}
		}
	}

	/// <summary>
	/// Fills the card from the list entry at index and returns its id, reporting the entry's
	/// unlocked flag through the out parameter (false for ad slots). Which list is read depends on
	/// partToRefresh and on whether the native ad manager has ads available. ReturnLengthOfList
	/// applies the same test when the setter sizes index, so the two methods must change together
	/// or index can run past the list.
	/// </summary>
	private int PrepareThumb(out bool unlocked)
	{
		// Any ad object left under the card from an earlier fill is deactivated and handed to
		// FacebookNativeManager.SetNativeAdBtn before new content goes in.
		foreach (Transform item in transform) 
		{
			if (item.name.Contains ("NATIVE"))
			{
				item.gameObject.SetActive (false);

                FacebookNativeManager.Instance.SetNativeAdBtn (item.gameObject);

			}

		}

		unlocked = false;
		int id = -1;

        // With no ad manager, or an empty ad pool, the plain lists are used and every entry is a
        // real item.
        if (FacebookNativeManager.Instance == null || FacebookNativeManager.Instance.IsEmptyPool ()) {
       
            // An unrecognised part name matches no case, so the card stays cleared and -1 is
            // returned.
            switch (GlobalVariables.partToRefresh) {

                case  "DressBelts":
                    id = GlobalVariables.listOfDressBelts [index].id;
                    SetDressBelt (GlobalVariables.listOfDressBelts [index]);
                    unlocked = GlobalVariables.listOfDressBelts [index].unlocked;
                    break;
                case "DressBottoms":
                    id = GlobalVariables.listOfDressBottoms [index].id;
                    SetDressBottom (GlobalVariables.listOfDressBottoms [index]);
                    unlocked = GlobalVariables.listOfDressBottoms [index].unlocked;
                    break;
                case  "DressTops":
                    id = GlobalVariables.listOfDressTops [index].id;
                    SetDressTop (GlobalVariables.listOfDressTops [index]);
                    unlocked = GlobalVariables.listOfDressTops [index].unlocked;
                    break;
                case "DressRightSleeves":
                    id = GlobalVariables.dress.dressTop.listRightSleeves [index].id;
                    SetDressRightSleeve (GlobalVariables.dress.dressTop.listRightSleeves [index]);
                    unlocked = GlobalVariables.dress.dressTop.listRightSleeves [index].unlocked;
                    break;
                case "DressLeftSleeves":
                    id = GlobalVariables.dress.dressTop.listLeftSleeves [index].id;
                    SetDressLeftSleeve (GlobalVariables.dress.dressTop.listLeftSleeves [index]);
                    unlocked = GlobalVariables.dress.dressTop.listLeftSleeves [index].unlocked;
                    break;
                case "Ribbons":
                    id = GlobalVariables.listOfRibbons [index].id;
                    SetRibbon (GlobalVariables.listOfRibbons [index]);
                    unlocked = GlobalVariables.listOfRibbons [index].unlocked;
                Debug.Log("Ribbons");
                    break;
                case "Rhinestones":
                    id = GlobalVariables.listOfRhinestones [index].id;
                    SetRhinestone (GlobalVariables.listOfRhinestones [index]);
                    unlocked = GlobalVariables.listOfRhinestones [index].unlocked;
                    break;
                case "RedColor":
                    // RedColor reads the accessory colour list when the selected accessory is a
                    // rhinestone, mirroring the same branch in ReturnLengthOfList. GreenColor and
                    // BlueColor always use listOfColors.
                    if (GlobalVariables.currentAccessories != null && GlobalVariables.currentAccessories.isRhinestone) {
                        id = GlobalVariables.listOfColorsForAccessories [index].id;
                        SetRedColor (GlobalVariables.listOfColorsForAccessories [index]);
                        unlocked = GlobalVariables.listOfColorsForAccessories [index].unlocked;

                    } else {
                        id = GlobalVariables.listOfColors [index].id;
                        SetRedColor (GlobalVariables.listOfColors [index]);
                        unlocked = GlobalVariables.listOfColors [index].unlocked;

                    }

                    break;
                case "GreenColor":
                    id = GlobalVariables.listOfColors [index].id;
                    SetGreenColor (GlobalVariables.listOfColors [index]);
                    unlocked = GlobalVariables.listOfColors [index].unlocked;
                    break;
                case "BlueColor":
                    id = GlobalVariables.listOfColors [index].id;
                    SetBlueColor (GlobalVariables.listOfColors [index]);
                    unlocked = GlobalVariables.listOfColors [index].unlocked;
                    break;
                case "Pattern":
                    id = GlobalVariables.listOfPatterns [index].id;
                    SetPattern (GlobalVariables.listOfPatterns [index]);
                    unlocked = GlobalVariables.listOfPatterns [index].unlocked;
                    break;
                case "Detail":
                    id = GlobalVariables.listOfDetailMaps [index].id;
                    SetDressMaterial (GlobalVariables.listOfDetailMaps [index]);
                    unlocked = GlobalVariables.listOfDetailMaps [index].unlocked;
                    break;
            }
        }
        else {
            // Here the WithNative lists are used, and entries whose name contains NATIVE are ad
            // slots: the card shows an ad instead of a thumbnail and unlocked stays false. Real
            // entries call SetNativeBtn(false) first, so the model and background return if this
            // card showed an ad before.
            switch (GlobalVariables.partToRefresh) {

                case "DressBelts":
                    id = GlobalVariables.listOfDressBeltsWithNative[index].id;

                    if(GlobalVariables.listOfDressBeltsWithNative[index].name.Contains("NATIVE"))
                        SetNativeBtn(true);
                    else
                    {
                        SetNativeBtn(false);
                        SetDressBelt (GlobalVariables.listOfDressBeltsWithNative [index]);
                        unlocked = GlobalVariables.listOfDressBeltsWithNative [index].unlocked;

                    }
                    break;
                case "DressBottoms":
                    id = GlobalVariables.listOfDressBottomsWithNative [index].id;
                    if(GlobalVariables.listOfDressBottomsWithNative[index].name.Contains("NATIVE"))
                        SetNativeBtn(true);
                    else
                    {
                        SetNativeBtn(false);
                        SetDressBottom (GlobalVariables.listOfDressBottomsWithNative [index]);
                        unlocked = GlobalVariables.listOfDressBottomsWithNative [index].unlocked;

                    }
                    break;
                case "DressTops":
                    id = GlobalVariables.listOfDressTopsWithNative [index].id;
                    if(GlobalVariables.listOfDressTopsWithNative[index].name.Contains("NATIVE"))
                        SetNativeBtn(true);
                    else
                    {
                        SetNativeBtn(false);
                        SetDressTop (GlobalVariables.listOfDressTopsWithNative [index]);
                        unlocked = GlobalVariables.listOfDressTopsWithNative [index].unlocked;

                    }

                    break;
                case "DressRightSleeves":
                    id = GlobalVariables.dress.dressTop.listRightSleevesWithNative [index].id;
                    if(GlobalVariables.dress.dressTop.listRightSleevesWithNative[index].name.Contains("NATIVE"))
                        SetNativeBtn(true);
                    else
                    {
                        SetNativeBtn(false);
                        SetDressRightSleeve (GlobalVariables.dress.dressTop.listRightSleevesWithNative [index]);
                        unlocked = GlobalVariables.dress.dressTop.listRightSleevesWithNative [index].unlocked;

                    }
                    break;
                case "DressLeftSleeves":
                    id = GlobalVariables.dress.dressTop.listLeftSleevesWithNative [index].id;
                    if(GlobalVariables.dress.dressTop.listLeftSleevesWithNative[index].name.Contains("NATIVE"))
                        SetNativeBtn(true);
                    else
                    {
                        SetNativeBtn(false);
                        SetDressLeftSleeve (GlobalVariables.dress.dressTop.listLeftSleevesWithNative [index]);
                        unlocked = GlobalVariables.dress.dressTop.listLeftSleevesWithNative [index].unlocked;

                    }
                    break;
                case "Ribbons":
                    id = GlobalVariables.listOfRibbonsWithNative [index].id;
                    if(GlobalVariables.listOfRibbonsWithNative[index].name.Contains("NATIVE"))
                        SetNativeBtn(true);
                    else
                    {
                        SetNativeBtn(false);
                        SetRibbon (GlobalVariables.listOfRibbonsWithNative [index]);
                        unlocked = GlobalVariables.listOfRibbonsWithNative [index].unlocked;

                    }
                    break;
                case "Rhinestones":
                    id = GlobalVariables.listOfRhinestonesWithNative [index].id;
                    if(GlobalVariables.listOfRhinestonesWithNative[index].name.Contains("NATIVE"))
                        SetNativeBtn(true);
                    else
                    {
                        SetNativeBtn(false);
                        SetRhinestone (GlobalVariables.listOfRhinestonesWithNative [index]);
                        unlocked = GlobalVariables.listOfRhinestonesWithNative [index].unlocked;

                    }
                    break;
                case "RedColor":
                    if (GlobalVariables.currentAccessories != null && GlobalVariables.currentAccessories.isRhinestone) {
                        id = GlobalVariables.listOfColorsForAccessoriesWithNative [index].id;
                        if(GlobalVariables.listOfColorsForAccessoriesWithNative[index].name.Contains("NATIVE"))
                            SetNativeBtn(true);
                        else
                        {
                            SetNativeBtn(false);
                            SetRedColor (GlobalVariables.listOfColorsForAccessoriesWithNative [index]);
                            unlocked = GlobalVariables.listOfColorsForAccessoriesWithNative [index].unlocked;

                        }
                    } else {
                        id = GlobalVariables.listOfColorsWithNative [index].id;
                        if(GlobalVariables.listOfColorsWithNative[index].name.Contains("NATIVE"))
                            SetNativeBtn(true);
                        else
                        {
                            SetNativeBtn(false);
                            SetRedColor (GlobalVariables.listOfColorsWithNative [index]);
                            unlocked = GlobalVariables.listOfColorsWithNative [index].unlocked;

                        }

                    }
                    break;
                case "GreenColor":
                    id = GlobalVariables.listOfColorsWithNative [index].id;
                    if(GlobalVariables.listOfColorsWithNative[index].name.Contains("NATIVE"))
                        SetNativeBtn(true);
                    else
                    {
                        SetNativeBtn(false);
                        SetGreenColor (GlobalVariables.listOfColorsWithNative [index]);
                        unlocked = GlobalVariables.listOfColorsWithNative [index].unlocked;

                    }
                    break;
                case "BlueColor":
                    id = GlobalVariables.listOfColorsWithNative [index].id;
                    if(GlobalVariables.listOfColorsWithNative[index].name.Contains("NATIVE"))
                        SetNativeBtn(true);
                    else
                    {
                        SetNativeBtn(false);
                        SetBlueColor(GlobalVariables.listOfColorsWithNative[index]);
                        unlocked = GlobalVariables.listOfColorsWithNative[index].unlocked;

                    }
                    break;
                case "Pattern":
                    id = GlobalVariables.listOfPatternsWithNative [index].id;
                    if(GlobalVariables.listOfPatternsWithNative[index].name.Contains("NATIVE"))
                        SetNativeBtn(true);
                    else
                    {
                        SetNativeBtn(false);
                        SetPattern (GlobalVariables.listOfPatternsWithNative [index]);
                        unlocked = GlobalVariables.listOfPatternsWithNative [index].unlocked;

                    }
                    break;
                case "Detail":
                    id = GlobalVariables.listOfDetailMapsWithNative [index].id;
                    if(GlobalVariables.listOfDetailMapsWithNative[index].name.Contains("NATIVE"))
                        SetNativeBtn(true);
                    else
                    {
                        SetNativeBtn(false);
                        SetDressMaterial (GlobalVariables.listOfDetailMapsWithNative [index]);
                        unlocked = GlobalVariables.listOfDetailMapsWithNative [index].unlocked;

                    }
                    break;
            }
        }
		return id;
	}

    /// <summary>
    /// With true, hides the card's model and background and takes an ad object from
    /// FacebookNativeManager, parenting it to the card at its local origin with unit scale. If
    /// GetNativeAd returns null, the card is left blank. With false, only the model and background
    /// are re-enabled; leftover ad objects are handled by PrepareThumb's first loop.
    /// </summary>
    private void SetNativeBtn(bool set)
    {
        if(set)
        {
            transform.Find("ModelHolder").gameObject.SetActive(false);

            transform.Find("Background").gameObject.SetActive(false);

            var nobj = FacebookNativeManager.Instance.GetNativeAd();
            if(nobj != null)
            {
                nobj.SetActive(true);
                nobj.transform.SetParent(transform);
                nobj.transform.localPosition = Vector3.zero;
                nobj.transform.localScale = Vector3.one;
            }
            Debug.Log("NATIVE");
        }
        else
        {
            transform.Find("ModelHolder").gameObject.SetActive(true);

            transform.Find("Background").gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Returns the entry count of the list PrepareThumb will read for the given part, choosing the
    /// WithNative list when the ad manager exists and its pool is not empty. An unrecognised part
    /// name returns 0, which makes the MyCurrentCardNum setter leave the card untouched.
    /// </summary>
    public int ReturnLengthOfList(string typeOfDressPart)
	{
		int num = 0;
		bool withNative = FacebookNativeManager.Instance != null && !FacebookNativeManager.Instance.IsEmptyPool ();
		switch (typeOfDressPart) 
		{
		case "DressBelts":
			num = withNative ? GlobalVariables.listOfDressBeltsWithNative.Count : GlobalVariables.listOfDressBelts.Count;
			break;
		case "DressBottoms":
			num = withNative ? GlobalVariables.listOfDressBottomsWithNative.Count : GlobalVariables.listOfDressBottoms.Count;
			break;
		case "DressTops":
				num = withNative ? GlobalVariables.listOfDressTopsWithNative.Count : GlobalVariables.listOfDressTops.Count;
			break;
		case "DressRightSleeves":
			num = withNative ? GlobalVariables.dress.dressTop.listRightSleevesWithNative.Count : GlobalVariables.dress.dressTop.listRightSleeves.Count;
			break;
		case "DressLeftSleeves":
			num = withNative ? GlobalVariables.dress.dressTop.listLeftSleevesWithNative.Count : GlobalVariables.dress.dressTop.listLeftSleeves.Count;
			break;
		case "Ribbons":
			num = withNative ? GlobalVariables.listOfRibbonsWithNative.Count : GlobalVariables.listOfRibbons.Count;
			break;
		case "Rhinestones":
			num = withNative ? GlobalVariables.listOfRhinestonesWithNative.Count : GlobalVariables.listOfRhinestones.Count;
			break;
		case "RedColor":
			if (GlobalVariables.currentAccessories != null && GlobalVariables.currentAccessories.isRhinestone)
			{
				num = withNative ? GlobalVariables.listOfColorsForAccessoriesWithNative.Count : GlobalVariables.listOfColorsForAccessories.Count;
			}
			else
			{
				num = withNative ? GlobalVariables.listOfColorsWithNative.Count : GlobalVariables.listOfColors.Count;
			}
			break;
		case "GreenColor":
			num = withNative ? GlobalVariables.listOfColorsWithNative.Count : GlobalVariables.listOfColors.Count;
			break;
		case "BlueColor":
			num = withNative ? GlobalVariables.listOfColorsWithNative.Count : GlobalVariables.listOfColors.Count;
			break;
		case "Pattern":
			num = withNative ? GlobalVariables.listOfPatternsWithNative.Count : GlobalVariables.listOfPatterns.Count;
			break;
		case "Detail":
			num = withNative ? GlobalVariables.listOfDetailMapsWithNative.Count : GlobalVariables.listOfDetailMaps.Count;
			break;
		}
		return num;
	}
	#endregion

	/// <summary>
	/// Takes the number after the first underscore in the GameObject name and assigns it through
	/// the property, so the card refreshes; a card named Card_4 gets 4, and Card_-1 gets -1. A name
	/// without an underscore throws IndexOutOfRangeException, and non-numeric text after it throws
	/// FormatException.
	/// </summary>
	public void SetStartNum ()
		{
			MyCurrentCardNum = int.Parse ( gameObject.name.Split (new string[] { "_" }, StringSplitOptions.None)[1]);		
		}
						
	#region showHideScrollItemStuff
	public void LockScrollItem(bool lockItem)
	{
	}

	/// <summary>
	/// Puts the part's thumbnail mesh on the Model child and styles its material. Animator bools
	/// pick the dress-part or accessory state, and the mesh comes from refToThumbModel's
	/// MeshFilter, with null clearing the model. The shader is chosen from
	/// GlobalVariables.typeOfDressPart or typeOfAccessories rather than partToRefresh. For dress
	/// parts and ribbons the caller must already have loaded the AO and normal maps.
	/// </summary>
	public void SetModelOnScrollItem(DressParts part)
	{
		Mesh mesh;		
		
		Animator anim = transform.Find ("ModelHolder").GetComponent<Animator> ();
		if (part.isDressPart) 
		{
			anim.SetBool("DressPart",true);
			anim.SetBool("Accessories",false);
			

		} else {
			anim.SetBool("DressPart",false);
			anim.SetBool("Accessories",true);
		}
		if (part.refToThumbModel != null && part.refToThumbModel.GetComponent<MeshFilter> () != null) 
		{
			// sharedMesh is assigned, so the card displays the thumbnail model's mesh asset
			// itself.
			mesh = part.refToThumbModel.GetComponent<MeshFilter> ().sharedMesh;
		} 
		else 
		{
			mesh = null;
		}
		
		Transform go = transform.Find("ModelHolder").Find("Model").transform;
		
		MeshFilter mFilter = go.GetComponent<MeshFilter> ();		
			
		mFilter.sharedMesh = mesh;
		// Resets the background's second material to the Background template before the part is
		// drawn over it.
		transform.Find ("Background").GetComponent<MeshRenderer> ().sharedMaterials [1].CopyPropertiesFromMaterial (GlobalVariables.materials ["Background"]);

		// Reading .material gives this renderer its own material instance, so the shader and
		// texture changes below affect only this card.
		Material tempMat = transform.Find("ModelHolder").Find("Model").GetComponent<MeshRenderer>().material;
		if (part.isDressPart)
		{ 
			// Bottoms get MaterialForSliderModels; every other dress part gets the cull-off
			// variant, which renders back faces as well.
			if(GlobalVariables.typeOfDressPart == "DressBottoms")
			{
				tempMat.shader = GlobalVariables.materials["MaterialForSliderModels"].shader;
			} 
			if (GlobalVariables.typeOfDressPart != "DressBottoms")  
			{
				tempMat.shader = GlobalVariables.materials["MaterialForSliderModelsCullOff"].shader;
			}
			
			// The AO map serves as the main texture, with a white tint so it shows unaltered.
			tempMat.mainTexture = part.ambientOcclusionMap;
			tempMat.EnableKeyword("_NORMALMAP");
			tempMat.SetTexture("_BumpMap", part.normalMap);
			tempMat.SetColor("_Color",Color.white);
		}
		else 
		{
			if (GlobalVariables.typeOfAccessories == "Ribbons")
			{
				tempMat.shader = GlobalVariables.materials["MaterialForSliderModelsCullOff"].shader;
				tempMat.mainTexture = part.ambientOcclusionMap;
				tempMat.EnableKeyword("_NORMALMAP");
				tempMat.SetTexture("_BumpMap", part.normalMap);
				tempMat.color = Color.white;
			}
			else 
			{
				// Accessories other than ribbons copy the whole rhinestone material and are tinted
				// with the first colour of their own material.
				tempMat.shader = GlobalVariables.materials["RhinestoneShader"].shader;
				tempMat.CopyPropertiesFromMaterial(GlobalVariables.materials["RhinestoneShader"]);
				tempMat.SetColor("_BaseColor",part.refToDressMat.color1.color);
			}
		}
		// Main texture tiling goes back to 1x1 in case an earlier fill changed it.
		tempMat.SetTextureScale ("_MainTex", new Vector2(1f,1f));
	}

	/// <summary>
	/// show toggles the model renderer and the Background object together; showHideLock sets the
	/// Lock child separately. Only the renderer is disabled, so the model keeps its mesh while
	/// hidden.
	/// </summary>
	public void HideScrollItem(bool show, bool showHideLock)
	{
		transform.Find("ModelHolder").Find("Model").GetComponent<MeshRenderer>().enabled = show;
		transform.Find("Background").gameObject.SetActive(show);
		transform.Find("Lock").gameObject.SetActive(showHideLock);
	}

	/// <summary>
	/// Drops everything the previous fill put on the card: texture references on the part objects,
	/// the part fields, the model's mesh and textures, and the background material's textures,
	/// colour, gloss and specular settings. It ends with Resources.UnloadUnusedAssets, which can
	/// free those textures only once nothing references them, which is why the maps are also nulled
	/// on the part objects. Those objects are entries of the global lists, so their maps stay empty
	/// until the next LoadTextures call; the dress-part, ribbon, pattern and material setters make
	/// that call after clearing.
	/// </summary>
	private void ClearScrollItem()
	{
		if (ribbon != null) {
			ribbon.ambientOcclusionMap = null;
			ribbon.normalMap = null;
		}
		if (dressBottom != null) 
		{
			dressBottom.ambientOcclusionMap = null;
			dressBottom.normalMap = null;
		}
		if (dressTop != null) 
		{		
			dressTop.ambientOcclusionMap = null;
			dressTop.normalMap = null;
		}
		if (belt != null) 
		{
			belt.ambientOcclusionMap = null;
			belt.normalMap = null;
		}
		if (leftSleeve != null) 
		{
			
			leftSleeve.ambientOcclusionMap = null;
			leftSleeve.normalMap = null;
		}
		if (rightSleeve != null) 
		{
		
			rightSleeve.ambientOcclusionMap = null;
			rightSleeve.normalMap = null;
		}
		if (dressMaterial != null) 
		{
			// A dress material releases only its detail normal map. pattern keeps its object and
			// loses only its textures.
			dressMaterial.detailNormalMap = null;
		}
		if (pattern != null) 
		{
			pattern.ambientOcclusionMap = null;
			pattern.channelMap = null;
		}
		// pattern is deliberately left out of these assignments because it is the reused instance
		// from Start.
		dressBottom = null;
		dressTop = null;
		belt = null;
		leftSleeve = null;
		rightSleeve = null;
		redColor = null;
		greenColor = null;
		blueColor = null;
		dressMaterial = null;
		ribbon = null;
		rhinestone = null;
		saveItem = null;
		// These Find checks let clearing tolerate a card that lacks the ModelHolder or Background
		// child.
		if (transform.Find ("ModelHolder") != null) 
		{
			Transform go = transform.Find("ModelHolder").Find("Model").transform;
			MeshFilter mFilter = go.GetComponent<MeshFilter> (); 
			Material uniqueMat = mFilter.GetComponent<MeshRenderer> ().sharedMaterial;	

			mFilter.sharedMesh = null;
			
			uniqueMat.SetTexture("_MainTex",null);
			uniqueMat.SetTexture("_BumpMap",null);
		}
		if (transform.Find ("Background") != null) {
			// Index 1 is the material on which the setters draw the colour, pattern or detail map.
			// Its gloss and specular values go back to the Awake defaults.
			Material backMat = transform.Find ("Background").GetComponent<MeshRenderer> ().sharedMaterials [1];
			backMat.SetTexture ("_MainTex", null);
			backMat.SetTexture ("_BumpMap", null);


			backMat.SetFloat ("_BumpScale", 1);
			backMat.SetTextureScale ("_MainTex", new Vector2 (1f, 1f));
			backMat.SetColor ("_Color", Color.white);
			backMat.SetFloat ("_Glossiness", smoothnessToReset);
			backMat.SetColor ("_SpecColor", specColorToReset);
		}

		Resources.UnloadUnusedAssets ();
	}					
	#endregion

	#region settingSctollItemContent
	/// <summary>
	/// Highlights the card when id equals the id the dress reports for the material slot named by
	/// partToRefresh, and clears the highlight otherwise.
	/// </summary>
	private void ResetSelectionForMaterialParts(int id)
	{
		int currentID = GlobalVariables.dress.ReturnIdForMaterialPart (GlobalVariables.partToRefresh);
		if (currentID == id)
		{
			ActivateSlection(true);
		}
		else 
		{
			ActivateSlection(false);
		}
	}
	/// <summary>
	/// Ribbons and rhinestones count as selected when their id matches the accessory waiting to be
	/// placed, not one of the dress's own parts.
	/// </summary>
	public void SetRibbon(Ribbon r)
	{
		ClearScrollItem();
		ribbon = r;
		ribbon.LoadTextures_AO_N();
		if (GlobalVariables.dress.currentAccesoriesForPlaceing != null && r.id == GlobalVariables.dress.currentAccesoriesForPlaceing.id)
		{
			ActivateSlection(true);
		}
		else
		{
			ActivateSlection(false);
		}
		SetModelOnScrollItem(r);
	}

	/// <summary>
	/// No textures are loaded here, because the rhinestone branch of SetModelOnScrollItem tints a
	/// copied material instead.
	/// </summary>
	public void SetRhinestone(Rhinestone r)
	{
		ClearScrollItem();
		rhinestone = r;
		if (GlobalVariables.dress.currentAccesoriesForPlaceing != null && r.id == GlobalVariables.dress.currentAccesoriesForPlaceing.id)
		{
			ActivateSlection(true);
		}
		else
		{
			ActivateSlection(false);
		}
		SetModelOnScrollItem (r);
	}
	
	/// <summary>
	/// Copies the entry into the card's reused pattern instead of keeping the list object, loads
	/// the textures, and shows the channel map preview on the background.
	/// </summary>
	public void SetPattern(Pattern newPattern)
	{
		ClearScrollItem ();

		pattern.SetValues (newPattern);
		pattern.LoadTextures ();
		ResetSelectionForMaterialParts (pattern.id);
		
		Material backMat = transform.Find ("Background").GetComponent<MeshRenderer> ().sharedMaterials [1];
		backMat.mainTexture = pattern.channelMapPreview;
	}

	/// <summary>
	/// Draws the detail map as a normal map on a grey background, tiled at 0.09 per tile unit; a
	/// detailNormalMapTile of 10 gives 0.9 by 0.9. Its smoothness and specular colour stay on the
	/// material until ClearScrollItem or a colour setter resets them.
	/// </summary>
	public void SetDressMaterial(DressMaterial dressMat)
	{
		ClearScrollItem();
		dressMaterial = dressMat;
		dressMat.LoadTextures();
		ResetSelectionForMaterialParts(dressMat.id);
		
		Material backMat = transform.Find ("Background").GetComponent<MeshRenderer> ().sharedMaterials [1];
		backMat.EnableKeyword ("_NORMALMAP");
		backMat.SetTexture ("_BumpMap", dressMat.detailNormalMap);
		backMat.SetFloat ("_BumpScale", dressMat.intensity);
		backMat.SetTextureScale ("_MainTex", new Vector2(dressMat.detailNormalMapTile * 0.09f,dressMat.detailNormalMapTile * 0.09f));
		backMat.SetColor ("_Color", new Color (0.78f,0.78f,0.78f,1));
		backMat.SetFloat ("_Glossiness", dressMat.smoothness);
		backMat.SetColor ("_SpecColor", dressMat.specularColor);
	}

	/// <summary>
	/// Colour cards have no model, only the background in that colour. The green and blue setters
	/// below do the same with their own field, which tells OnScrollItemClick which of the three
	/// pattern colours to replace.
	/// </summary>
	public void SetRedColor(MaterialColor col)
	{
		ClearScrollItem();
		redColor = col;
		ResetSelectionForMaterialParts(col.id);
		Transform go = transform.Find("ModelHolder").Find("Model").transform;
		MeshFilter mFilter = go.GetComponent<MeshFilter> ();		
		
		mFilter.sharedMesh = null;
		Material backMat = transform.Find ("Background").GetComponent<MeshRenderer> ().sharedMaterials [1];
		backMat.color = redColor.color;
		backMat.SetFloat ("_Glossiness", smoothnessToReset);
		backMat.SetColor ("_SpecColor", specColorToReset);
		backMat.SetTextureScale ("_MainTex", new Vector2(1f,1f));
	}
	
	public void SetGreenColor(MaterialColor col)
	{
		ClearScrollItem();
		greenColor = col;
		ResetSelectionForMaterialParts(col.id);
			Transform go = transform.Find("ModelHolder").Find("Model").transform;
			MeshFilter mFilter = go.GetComponent<MeshFilter> ();		
			
			mFilter.sharedMesh = null;
		Material backMat = transform.Find ("Background").GetComponent<MeshRenderer> ().sharedMaterials [1];
		backMat.color = greenColor.color;
		backMat.SetFloat ("_Glossiness", smoothnessToReset);
		backMat.SetColor ("_SpecColor", specColorToReset);
		backMat.SetTextureScale ("_MainTex", new Vector2(1f,1f));
	}
	
	public void SetBlueColor(MaterialColor col)
	{
		ClearScrollItem();
		blueColor = col;
		ResetSelectionForMaterialParts(col.id);
		Transform go = transform.Find("ModelHolder").Find("Model").transform;
			MeshFilter mFilter = go.GetComponent<MeshFilter> ();		
			
			mFilter.sharedMesh = null;

		Material backMat = transform.Find ("Background").GetComponent<MeshRenderer> ().sharedMaterials [1];
		backMat.color = blueColor.color;
		backMat.SetFloat ("_Glossiness", smoothnessToReset);
		backMat.SetColor ("_SpecColor", specColorToReset);
		backMat.SetTextureScale ("_MainTex", new Vector2(1f,1f));
	}
	
	/// <summary>
	/// Dress parts count as selected by reference equality with the part currently on
	/// GlobalVariables.dress, not by id.
	/// </summary>
	public void SetDressBottom(DressBottom db)
	{
		ClearScrollItem();
		dressBottom = db;
		db.LoadTextures_AO_N();

		if (db == GlobalVariables.dress.dressBottom)
		{
			ActivateSlection(true);
		} 
		else 
		{
			ActivateSlection(false);
		}

		SetModelOnScrollItem (db);
	}

	public void SetDressTop(DressTop dt)
	{
		ClearScrollItem();
		dt.LoadTextures_AO_N();
		dressTop = dt;
		if (dt == GlobalVariables.dress.dressTop)
		{
			ActivateSlection(true);
		}
		else 
		{
			ActivateSlection(false);
		}

		SetModelOnScrollItem (dt);
	}
	
	public void SetDressBelt(Belt b)
	{
		ClearScrollItem();
		b.LoadTextures_AO_N ();
		belt = b;
		if (b == GlobalVariables.dress.belt)
		{
			ActivateSlection(true);
		}
		else 
		{
			ActivateSlection(false);
		}

		SetModelOnScrollItem (b);
	}

	public void SetDressLeftSleeve(Sleeve s)
	{
		ClearScrollItem();
		s.LoadTextures_AO_N();
		leftSleeve = s;
		if (s == GlobalVariables.dress.sleeveLeft)
		{
			ActivateSlection(true);
		}
		else 
		{
			ActivateSlection(false);
		}

		SetModelOnScrollItem (s);
	}

	public void SetDressRightSleeve(Sleeve s)
	{
		s.LoadTextures_AO_N();
		rightSleeve = s;
		if (s == GlobalVariables.dress.sleeveRight)
		{
			ActivateSlection(true);
		}
		else 
		{
			ActivateSlection(false);
		}

		SetModelOnScrollItem (s);
	}
	
	/// <summary>
	/// A saved-design card holds only its SaveItem, and any earlier content is cleared first.
	/// </summary>
	public void SetSaveItem(SaveItem item)
	{
		ClearScrollItem();
		saveItem = item;
	}

	#region movingInOutScrollItemStuff
	/// <summary>
	/// A negative indexName marks the design as deleted by writing "deleted" under the PlayerPrefs
	/// key userName_indexName. Otherwise the design's XML and PNG thumbnail are deleted from under
	/// SAVED_DESIGNS in Parser's data path; for userName u and indexName 3 these are
	/// SAVED_DESIGNS/u_3.xml and SAVED_DESIGNS/thumbnails/u_3.png. A missing file is only logged.
	/// Destroy takes effect at the end of the frame, so the statements after it still run, and
	/// Parser.UpadateSavedItems runs last.
	/// </summary>
	public void RemoveSavedDesign()
	{
		GlobalVariables.listSaveItem.Remove(saveItem);
		Destroy (transform.gameObject);
		if (saveItem.indexName < 0)
		{
			PlayerPrefs.SetString (saveItem.userName + "_" + saveItem.indexName, "deleted");
		} 
		else
		{
			string savePath = Path.Combine (Parser.GetDataPath(false), "SAVED_DESIGNS/" + saveItem.userName + "_" + saveItem.indexName.ToString()+".xml");
			string pngPath = Path.Combine (Parser.GetDataPath(false), "SAVED_DESIGNS/thumbnails/" + saveItem.userName + "_" + saveItem.indexName.ToString()+".png");
			if (File.Exists(savePath))		
			{
				File.Delete(savePath);
			} 
			else 
			{
				Debug.Log("Ne postoji putanja do xml gde se cuvaju podaci o dizajnu:  "+savePath);
			}
			if (File.Exists(pngPath))
			{
				File.Delete(pngPath);
			}
			else 
			{
				Debug.Log("Ne postoji putanja do thumbnaila za sacuvan dizajn:  "+pngPath);
			}
		} 
		GlobalVariables.listSaveItem.Remove (saveItem);
		Destroy (gameObject);
		Parser.UpadateSavedItems ();
	}
	#endregion
	#endregion

	#region onClickMethods
	/// <summary>
	/// Selection state lives in the parent ScrollMenager, keyed by this card's Background object,
	/// so the card must sit directly under an object that carries ScrollMenager.
	/// </summary>
	private void ActivateSlection(bool activate)
	{
		if (activate) 
		{
			transform.parent.GetComponent<ScrollMenager>().SetSelectedItem(transform.Find("Background").gameObject);
		}
		else 
		{
			transform.parent.GetComponent<ScrollMenager>().ClearSelectedItem(transform.Find("Background").gameObject);
		}
	}

	/// <summary>
	/// Applies the card's entry. The first non-null part field decides the branch, checked in the
	/// order bottom, top, belt, left sleeve, right sleeve, then ribbon or rhinestone; if none is
	/// set, the click is a material change built as a new Pattern. Dress parts and accessories are
	/// applied at once, while a material change is collected in p and assigned at the end to the
	/// current accessory or the current dress part.
	/// </summary>
	public void OnScrollItemClick()
	{
		// The click sound plays only when the sound key holds text that parses to true; other
		// stored text makes bool.Parse throw.
		if (PlayerPrefs.HasKey ("sound") && bool.Parse(PlayerPrefs.GetString ("sound"))) 
		{
			GameObject.Find ("ScriptsHolder").GetComponent<AudioSource> ().Play ();
		}
		ActivateSlection (true); 
		transform.Find ("Background").GetComponent<Animator> ().SetTrigger ("Click");
		Pattern p = null;

		if (dressBottom != null) 
		{
			GlobalVariables.dress.SetDressBottom (dressBottom);
		} 
		else if (dressTop != null) 
		{
			GlobalVariables.dress.SetDressTop (dressTop);
			GameObject.Find ("ScriptsHolder").GetComponent<MenuMenager> ().DisableLeftRightSleeveButtons ();
		} 
		else if (belt != null) 
		{
			GlobalVariables.dress.SetBelt(belt);
		} 
		else if (leftSleeve != null) 
		{
			GlobalVariables.dress.SetLeftSleeve(leftSleeve);
		}
		else if (rightSleeve != null) 
		{
			GlobalVariables.dress.SetRightSleeve(rightSleeve);
		}
		else if (ribbon != null || rhinestone != null)
		{
			if (ribbon != null) 
			{
				// The placing accessory is initialised differently by kind: SetValues for a
				// ribbon, SetValuesForInstantiate for a rhinestone.
				GlobalVariables.dress.currentAccesoriesForPlaceing = new Accessories();
				GlobalVariables.dress.currentAccesoriesForPlaceing.SetValues(ribbon);
			}
			else 
			{
				GlobalVariables.dress.currentAccesoriesForPlaceing = new Accessories();
				GlobalVariables.dress.currentAccesoriesForPlaceing.SetValuesForInstantiate(rhinestone);

			}
			// When changeMesh is set, the new entry replaces the model, id and maps of the
			// accessory already selected, and the placing slot is emptied afterwards. Otherwise
			// the entry stays in currentAccesoriesForPlaceing, and a ribbon also passes its loaded
			// AO and normal maps to it.
			if (accessoriesMenagerScript.changeMesh)
			{

				GlobalVariables.currentAccessories.SetModel(GlobalVariables.dress.currentAccesoriesForPlaceing.refToModel);

				GlobalVariables.currentAccessories.isRhinestone = GlobalVariables.dress.currentAccesoriesForPlaceing.isRhinestone;
				
				GlobalVariables.currentAccessories.id = GlobalVariables.dress.currentAccesoriesForPlaceing.id;
				
				GlobalVariables.currentAccessories.refToDressMat.ambientOcclusionMap = GlobalVariables.dress.currentAccesoriesForPlaceing.ambientOcclusionMap;
				
				GlobalVariables.currentAccessories.refToDressMat.normalMap = GlobalVariables.dress.currentAccesoriesForPlaceing.normalMap;

				GlobalVariables.currentAccessories.SetMaterial();
				GlobalVariables.dress.currentAccesoriesForPlaceing = null;
			} 
			else if (ribbon!= null) 
			{
				Debug.Log(("TURI AO"));
				GlobalVariables.dress.currentAccesoriesForPlaceing.ambientOcclusionMap = ribbon.ambientOcclusionMap;
				GlobalVariables.dress.currentAccesoriesForPlaceing.normalMap = ribbon.normalMap;
			}
		}
		else 
		{
			// With no part field set, this is a colour, detail or pattern card. p starts as a copy
			// of the current material of the selected accessory, or of the dress part named by
			// typeOfDressPart when no accessory is selected, so only the piece being changed
			// differs.
			GlobalVariables.dress.currentAccesoriesForPlaceing = null;
			p = new Pattern();	
			if (GlobalVariables.currentAccessories != null) 
			{
				p.SetValues(GlobalVariables.currentAccessories.refToDressMat);
			}
			else
			{
				p.SetValues(GlobalVariables.dress.GetPartOfDress(GlobalVariables.typeOfDressPart).refToDressMat);	
			}
			// A colour card replaces one of the three colour slots and requests a diffuse rebuild.
			// The same colour is also written into this card's pattern instance.
			if(redColor != null)
			{
				p.color1 = redColor;
				pattern.color1 = redColor;
				p.generateDiffuse = true;
				p.generateNormal = false;
			}
			else if (greenColor != null)
			{
				p.color2 = greenColor;
				pattern.color2 = greenColor;
				p.generateDiffuse = true;
				p.generateNormal = false;
			}
			else if (blueColor != null)
			{
				p.color3 = blueColor;
				pattern.color3 = blueColor;
				p.generateDiffuse = true;
				p.generateNormal = false;
			}
			else if (dressMaterial != null)
			{
				// A detail map changes only the normal output, so generateNormal is set instead of
				// generateDiffuse.
				p.detailMap.SetValues(dressMaterial);
				pattern.detailMap.SetValues(dressMaterial);
				p.generateNormal = true;
				p.generateDiffuse = false;
			}
			else
			{
				// For a pattern card, p takes the pattern's own fields and only as many colours as
				// the pattern uses. With numOfColors 1 only color1 is copied, with 2 colours 1 and
				// 2, and with 3 all three; any slot not copied keeps the value taken from the
				// current material.
				p.generateDiffuse = true;
				p.generateNormal = false;
				p.aoIntensity = pattern.aoIntensity;
				p.numOfColors = pattern.numOfColors;
				p.id =pattern.id;		
				p.channelMap = pattern.channelMap;
				p.channelMapPreview = pattern.channelMapPreview;
				p.nameOfChannelMap = pattern.nameOfChannelMap;
				p.unlocked = pattern.unlocked;
				p.currentTile = pattern.currentTile;
				p.startTile = pattern.startTile;
				p.color1 = pattern.color1;
				if (p.numOfColors >= 2)
				{
					p.color2 = pattern.color2;
				} 
				if (p.numOfColors == 3)
				{
					p.color3 =pattern.color3;

				}

				// The tile holder opens at the pattern's current tile only when the scroll allows
				// tiling and the pattern has more than one colour; otherwise it is closed with 0.
				if (scrollMenagerSctipt.HAS_TILLING && pattern.numOfColors > 1)
				{
					//activate button
					menuMenagerScript.OpenTileHolder(true, pattern.currentTile);
				} 
				else 
				{
					menuMenagerScript.OpenTileHolder(false,0);
				}

			}
		}

		// p stays null for dress parts and accessories, so only material changes reach this step.
		if (p != null) 
		{
			if (GlobalVariables.currentAccessories != null)
			{
				// p is tagged with the selected accessory's instantiateId before it is attached to
				// that accessory.
				p.idOfAccessory = GlobalVariables.currentAccessories.instantiateId;
				GlobalVariables.currentAccessories.SetRefToDressMaterial(p);
			}
			else 
			{
				GlobalVariables.dress.GetPartOfDress(GlobalVariables.typeOfDressPart).SetRefToDressMaterial(p);		
			}
			// Thumbnails are refreshed in every case except the rhinestone menu.
			if (GlobalVariables.typeOfAccessories != "Rhinestones")
			{
				scrollMenagerSctipt.RefreshPictursOnThumbs();
			}
		}
	}

	/// <summary>
	/// Unlike OnScrollItemClick, this edits the tile on the live material object instead of a copy
	/// and requests only a diffuse rebuild. It then passes the same object to SetRefToDressMaterial
	/// again and refreshes thumbnails under the same rhinestone rule.
	/// </summary>
	public void ChangedTile(int value)
	{
		Pattern p = null;
		if (GlobalVariables.currentAccessories != null)
		{
			p = GlobalVariables.currentAccessories.refToDressMat;		
		}
		else
		{
			p = GlobalVariables.dress.GetPartOfDress(GlobalVariables.typeOfDressPart).refToDressMat;		
		}
		if (p != null) 
		{
			p.currentTile = value;
			p.generateDiffuse = true;
			p.generateNormal = false;
		}
		if (GlobalVariables.currentAccessories != null)
		{
			GlobalVariables.currentAccessories.SetRefToDressMaterial(p);
		}
		else 
		{
			GlobalVariables.dress.GetPartOfDress(GlobalVariables.typeOfDressPart).SetRefToDressMaterial(p);		
		}
		if (GlobalVariables.typeOfAccessories != "Rhinestones")
		{
			scrollMenagerSctipt.RefreshPictursOnThumbs();
		}

	}

	/// <summary>
	/// Plays the click sound under the same PlayerPrefs rule as OnScrollItemClick, then shows menu
	/// alert 4.
	/// </summary>
	public void OnLockClick()
	{
		if (PlayerPrefs.HasKey ("sound") && bool.Parse(PlayerPrefs.GetString ("sound"))) 
		{
			GameObject.Find ("ScriptsHolder").GetComponent<AudioSource> ().Play ();
		}
		menuMenagerScript.ShowAlert (4);
	}

	/// <summary>
	/// The current design is removed before the saved one is loaded from saveItem, so this card
	/// must have been given one through SetSaveItem.
	/// </summary>
	public void OnLoadClick()
	{
		GlobalVariables.dress.RemoveDesign ();
		Parser.GetCurrentDesign(saveItem);
	}
	#endregion
}
