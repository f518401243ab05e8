/*
 * Flags an accessory that overlaps another while it is being placed, and clears the flag once it
 * is free. SetAccessories binds each instance to an accessory's instance id and model name. On
 * trigger enter, the bound instance whose id matches GlobalVariables.currentAccessories records
 * the other part's parent name in collidedWith and sets stopMove. It then marks the model as
 * misplaced, either through the Animator "WrongPos" flag or by swapping the model's material. On
 * trigger exit, the name is removed, and once no overlap remains, movement and the original look
 * are restored; ChangeMaterialForBlink flips between the blink material and the saved one.
 */
using UnityEngine;
using System.Collections.Generic;

public class DescriptionForAccessories : MonoBehaviour { 

	private Material wrongPositionMaterial;
	private Material wrongPositionMaterialForBlink;
	/// <summary>
	/// Holds the model's own material. It is captured on the first qualifying trigger enter and
	/// never overwritten afterwards, so later swaps to the wrong-position material cannot replace
	/// it; exit and blink restore from it.
	/// </summary>
	public Material currentMaterial;
	/// <summary>
	/// Stays -1 until SetAccessories runs. It is compared with currentAccessories.instantiateId so
	/// that only the accessory being placed reacts to triggers.
	/// </summary>
	public int ID = -1;
	/// <summary>
	/// An empty value means unbound, and every handler below does nothing while it is empty.
	/// </summary>
	public string NAME_OF_ACC = string.Empty;

	AccessoriesMenager accessoriesMenagerScript;
	// Use this for initialization
	void Start () {
		// Instantiated per accessory so changes to this copy don't reach the shared
		// "WrongPosition" asset, and destroyed with it; the blink material below is used as-is.
		wrongPositionMaterial = Instantiate (GlobalVariables.materials ["WrongPosition"]);
		wrongPositionMaterialForBlink = GlobalVariables.materials["WrongPosChangeColor"];
		accessoriesMenagerScript = GameObject.Find("ScriptsHolder").GetComponent<AccessoriesMenager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy () {
		Destroy (wrongPositionMaterial);
	}

	void OnTriggerEnter(Collider other) {
		string titleOfCollidedPart = other.transform.parent.name;
		// The part name must not already be recorded, so several colliders under one parent add
		// that parent only once, and a single exit can then clear it.
		if (NAME_OF_ACC != string.Empty && GlobalVariables.currentAccessories != null && other.transform.GetComponent<DescriptionForAccessories> () != null &&   GlobalVariables.currentAccessories.instantiateId == ID && !GlobalVariables.currentAccessories.collidedWith.Contains(titleOfCollidedPart)) {
			GlobalVariables.currentAccessories.collidedWith.Add(titleOfCollidedPart);
			GlobalVariables.currentAccessories.stopMove = true;
			if (currentMaterial == null) {
				// Captured only while null, so a second collision, made while the wrong-position
				// material is already applied, cannot save that material as the original.
				currentMaterial = GlobalVariables.dress.dicOfAccessories[NAME_OF_ACC].refToModel.transform.Find("Model").GetComponent<MeshRenderer>().sharedMaterial;
			}
			if(GameObject.Find("ScriptsHolder").GetComponent<AccessoriesMenager>().ANIMATE_WRONG_POSITION) {
				transform.GetComponent<Animator>().SetBool("WrongPos", true);
			}else {
				GlobalVariables.dress.dicOfAccessories [NAME_OF_ACC].refToModel.transform.Find ("Model").GetComponent<MeshRenderer> ().sharedMaterial = wrongPositionMaterial;
			}
		}
	}

	void OnTriggerExit(Collider other){
		string titleOfCollidedPart = other.transform.parent.name;
		// Exit does not require the name to be in collidedWith; an unrecorded part simply skips
		// removal and still reaches the count check.
		if (NAME_OF_ACC != string.Empty && GlobalVariables.currentAccessories != null && other.transform.GetComponent<DescriptionForAccessories> () != null &&   GlobalVariables.currentAccessories.instantiateId == ID) {
			if(GlobalVariables.currentAccessories.collidedWith.Contains(titleOfCollidedPart))
				GlobalVariables.currentAccessories.collidedWith.Remove(titleOfCollidedPart);
			// Restores only when nothing overlaps. For example, while touching two parts, leaving
			// one keeps stopMove true and the warning shown.
			if(GlobalVariables.currentAccessories.collidedWith.Count == 0) {
				GlobalVariables.currentAccessories.stopMove = false;

				if(GameObject.Find("ScriptsHolder").GetComponent<AccessoriesMenager>().ANIMATE_WRONG_POSITION) {
					transform.GetComponent<Animator>().SetBool("WrongPos", false);
				}else {
					GlobalVariables.dress.dicOfAccessories [NAME_OF_ACC].refToModel.transform.Find ("Model").GetComponent<MeshRenderer> ().sharedMaterial = currentMaterial;
				}
			}
		}
	}
	public void ChangeMaterialForBlink() {
		if (NAME_OF_ACC != string.Empty) {
						// Each call flips the material, so calling it repeatedly makes the model
						// blink between the two.
						if (GlobalVariables.dress.dicOfAccessories [NAME_OF_ACC].refToModel.transform.Find ("Model").GetComponent<MeshRenderer> ().sharedMaterial != wrongPositionMaterialForBlink) {
								GlobalVariables.dress.dicOfAccessories [NAME_OF_ACC].refToModel.transform.Find ("Model").GetComponent<MeshRenderer> ().sharedMaterial = wrongPositionMaterialForBlink;
						} else {
								GlobalVariables.dress.dicOfAccessories [NAME_OF_ACC].refToModel.transform.Find ("Model").GetComponent<MeshRenderer> ().sharedMaterial = currentMaterial;

						}
				}
			}

	public void SetAccessories(Accessories acc) {
		ID = acc.instantiateId;
		NAME_OF_ACC = acc.refToModel.name;
	}
}
