using UnityEngine;

/// <summary>
/// Turns the dress model and moves the camera to the part being changed.
/// </summary>
public class RotationOfModel : MonoBehaviour {

	/// <summary>
	/// Takes away any tilt of the model and keeps its turn.
	/// </summary>
	public void ResotreHorisontalRotation () {
		Transform model = GameObject.Find ("Dress").transform;
		model.localEulerAngles = new Vector3 (0, model.localEulerAngles.y, 0);
	}

	public void SetAngleForRotation (string part) {
		GameObject.Find ("Dress").transform.localEulerAngles = new Vector3 (0, GlobalVariables.angelsForRotation [part], 0);
		GameObject.Find ("Main Camera").transform.localPosition = GlobalVariables.cameraPositions [part];
	}
}
