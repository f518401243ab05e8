/*
 * Stops a button from acting on a press that starts while the 3D scroll holder is in scroll mode
 * or scrolling, and re-enables it after the release.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;


	public class DisableInteracion :MonoBehaviour, IPointerDownHandler,IPointerUpHandler {

		private Button btn;
		private void Awake () {
			
			btn = GetComponent<Button> ();
		}
		public void OnPointerDown(PointerEventData eventData) {
			Debug.Log ("OnPointerDown");
			if(GameObject.Find("3DScroll").transform.Find("ScrollHolder").GetComponent<ScrollMenager>().isScrollMode || GameObject.Find("3DScroll").transform.Find("ScrollHolder").GetComponent<ScrollMenager>().scrolling) {
				btn.interactable = false;
			}
		}
		public void OnPointerUp(PointerEventData eventData) {
			StartCoroutine (EnableInteractionOnBtn ());
		}
		/// <summary>
		/// Re-enabling waits until the end of the frame, so the click handled in the same frame as
		/// the pointer-up still finds the button disabled and is ignored.
		/// </summary>
		IEnumerator EnableInteractionOnBtn () {
			yield return new WaitForEndOfFrame ();
			btn.interactable = true;
			Debug.Log ("EnableInteractionOnBtn");
		}

}
