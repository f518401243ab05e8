using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A ribbon or rhinestone placed on the dress. refToModel is the placed model; collidedWith holds
/// the names of the placed accessories it overlaps, and stopMove holds it still while any remain.
/// </summary>
public class Accessories : DressParts {

	public bool isRhinestone;
	public int instantiateId;
	public List<string> collidedWith = new List<string> ();
	public bool stopMove;

	public Accessories () {
		isDressPart = false;
	}

	public void SetValues (Ribbon ribbon) {
		CopyFrom (ribbon);
		isRhinestone = false;
	}

	public void SetValuesForInstantiate (Rhinestone rhinestone) {
		CopyFrom (rhinestone);
		isRhinestone = true;
	}

	void CopyFrom (DressParts part) {
		id = part.id;
		name = part.name;
		unlocked = part.unlocked;
		refToModel = part.refToModel;
		refToThumbModel = part.refToThumbModel;
		LoadTextures_AO_N ();
		refToDressMat = new Pattern ();
		refToDressMat.SetValues (part.refToDressMat);
	}

	/// <summary>
	/// Swaps the placed model's mesh for the given model's.
	/// </summary>
	public void SetModel (GameObject model) {
		refToModel.transform.Find ("Model").GetComponent<MeshFilter> ().sharedMesh = model.transform.Find ("Model").GetComponent<MeshFilter> ().sharedMesh;
	}

	/// <summary>
	/// A rhinestone takes the rhinestone material tinted with colour 1; a ribbon is queued for
	/// MaterialMenager like a dress part.
	/// </summary>
	public void SetMaterial () {
		if (isRhinestone) {
			Material mat = Object.Instantiate (GlobalVariables.materials ["RhinestoneShader"]);
			mat.SetColor ("_BaseColor", refToDressMat.color1.color);
			refToModel.transform.Find ("Model").GetComponent<MeshRenderer> ().sharedMaterial = mat;
		} else {
			QueueForTextures ();
		}
	}

	public override void SetRefToDressMaterial (Pattern p) {
		refToDressMat = p;
		SetMaterial ();
	}
}
