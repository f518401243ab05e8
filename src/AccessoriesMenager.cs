using UnityEngine;

/// <summary>
/// Places the pending ribbon or rhinestone where the dress is tapped and moves the current one.
/// </summary>
public class AccessoriesMenager : MonoBehaviour {

	public bool changeMesh;
	public bool ANIMATE_WRONG_POSITION;

	/// <summary>
	/// The pending accessory's model goes on the dress at the point, under a unique name, and
	/// becomes the current accessory.
	/// </summary>
	public void PlaceAccessories (Vector3 position) {
		Accessories acc = GlobalVariables.dress.currentAccesoriesForPlaceing;
		if (acc == null) {
			return;
		}
		GlobalVariables.id++;
		acc.instantiateId = GlobalVariables.id;
		GameObject go = Instantiate (acc.refToModel);
		go.name = acc.name + "_" + acc.instantiateId;
		go.transform.SetParent (GameObject.Find ("Dress").transform);
		go.transform.localPosition = position;
		acc.refToModel = go;
		go.transform.Find ("Model").gameObject.AddComponent<DescriptionForAccessories> ().SetAccessories (acc);
		GlobalVariables.dress.dicOfAccessories.Add (go.name, acc);
		acc.refToDressMat.ambientOcclusionMap = acc.ambientOcclusionMap;
		acc.refToDressMat.normalMap = acc.normalMap;
		acc.refToDressMat.generateDiffuse = true;
		acc.refToDressMat.generateNormal = true;
		acc.SetMaterial ();
		GlobalVariables.currentAccessories = acc;
		GlobalVariables.dress.currentAccesoriesForPlaceing = null;
	}

	public void MoveAccessories (Vector3 position) {
		if (GlobalVariables.currentAccessories != null && !GlobalVariables.currentAccessories.stopMove) {
			GlobalVariables.currentAccessories.refToModel.transform.localPosition = position;
		}
	}
}
