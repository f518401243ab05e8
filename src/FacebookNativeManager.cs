/*
 * Keeps a pool of up to maxBtns native ad buttons and places ads into menu holders and scroll
 * slots. Update runs Initialize once, after a scene load has been reported and a placement id is
 * set. Initialize starts filling the pool, creates one ad, and starts 60-second loops that refill
 * the pool and re-populate empty menu holders. SetNativeAdBtn adds buttons to the pool by unique
 * name. ClickedOdAD removes and destroys a clicked ad and puts a random pooled one in its place;
 * if the pool is empty, it shows the scroll items' models again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FacebookNativeManager : MonoBehaviour {
	public GameObject refToBtn;
	private static FacebookNativeManager manager;
	private List<GameObject> poolOfBtns;
	/// <summary>
	/// Counter appended to created ad names ("NATIVE_0", "NATIVE_1", …). Those names are what
	/// SetNativeAdBtn and DeleteNativeAD match pool entries by.
	/// </summary>
	private int id;
	private bool inMainManu;
	private bool initialized;
	private string placement_Id = string.Empty;
	private int maxBtns = 3;

	/// <summary>
	/// Finds an instance of this type on first access and caches it; it returns null while none
	/// exists.
	/// </summary>
	public static FacebookNativeManager Instance {
				get {
						if (manager == null) {
								manager = FindObjectOfType(typeof(FacebookNativeManager)) as FacebookNativeManager;
						}
						return manager;
				}
		}

	// Use this for initialization
	void Start () {
		// Keeps the manager and its pool across scene loads; OnLevelWasLoaded then sets
		// inMainManu, which Update needs.
		DontDestroyOnLoad (gameObject);
		poolOfBtns = new List<GameObject>();
	}

	public bool IsEmptyPool() {
		if (poolOfBtns.Count == 0) {
			return true;
		}else {
			return false;
		}
	}
	void OnLevelWasLoaded (int l){
		Debug.Log("OnLevelWasLoaded " + l);
		inMainManu = true;
	}

	/// <summary>
	/// Runs once from Update. The pool fill and the first ad start at once, and the coroutines
	/// repeat on their own every 60 seconds after that.
	/// </summary>
	void Initialize(string id) {
		placement_Id = id;
		UpdatePool ();
		CreateNativeAd ();
		StartCoroutine(UpdatePoolCorutine());
		StartCoroutine (IntervalUpdateAds());
		UpdateCanasAds ();

	}

	public void UpdateCanasAds(float sec) {

		StartCoroutine (UpdateCanasAdsCor (sec));

	}

	IEnumerator UpdateCanasAdsCor (float s) {
		yield return new WaitForSeconds (s);
		UpdateCanasAds ();
	}

	/// <summary>
	/// Restarts itself after each wait, so menu ads are re-checked every 60 seconds for as long as
	/// this object lives.
	/// </summary>
	IEnumerator IntervalUpdateAds () {
		yield return new WaitForSeconds (60);
		UpdateCanasAds ();
		StartCoroutine (IntervalUpdateAds ());
	}

	public void UpdateCanasAds () {
		Debug.Log ("UpdateCanasAds");
		MenuMenager menuManger = GameObject.Find ("ScriptsHolder").GetComponent<MenuMenager> ();
		CreateAddInMenu (menuManger.mainMenuPrefab, menuManger.mainMenuHolder.transform);
		CreateAddInMenu (menuManger.shareMenuPrefab, menuManger.shareMenuHolder.transform);
		CreateAddInMenu (menuManger.settingsMenuPrefab, menuManger.settingsMenuHolder.transform);
	}

	/// <summary>
	/// Fills only empty holders (childCount 0), so repeated updates never stack a second ad; a null
	/// prefab or holder is skipped.
	/// </summary>
	void CreateAddInMenu (GameObject adPrefab, Transform root) {
		if (root != null && adPrefab != null && root.transform.childCount == 0) {
			Debug.Log ("CreateAddInMenu");
			GameObject go;
			go = Instantiate (adPrefab);
			go.transform.SetParent(root);
			go.GetComponent<NativeAdTestCanvas>().SetId(placement_Id);

			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			go.gameObject.SetActive(true);
		}
	}

	public void SetPlacementID (string id) {
		placement_Id = id;
	}

	// Update is called once per frame
	void Update () {
		// The initialized flag limits this to one run, even though both conditions stay true
		// afterwards.
		if (inMainManu && placement_Id != string.Empty && !initialized) {
			Initialize(placement_Id);
			initialized = true;
		}
	}

	IEnumerator UpdatePoolCorutine() {
		yield return new WaitForSeconds(60.0f);
		UpdatePool ();
		StopCoroutine("UpdatePoolCorutine");
		StartCoroutine(UpdatePoolCorutine());
	}
	  
	void CreateNativeAd() {
	    // The ad component sits on the first child of the created object, and that child's parent
	    // Canvas is given the UI camera.
	    GameObject go = Instantiate (refToBtn);
		go.name = "NATIVE_" + id;
		go.transform.SetParent(this.transform);
		NativeAdTest natAdScript = go.transform.GetChild(0).GetComponent<NativeAdTest>();
        natAdScript.InitializeAD(placement_Id);
		natAdScript.transform.parent.GetComponent<Canvas>().worldCamera = GameObject.Find("UiCameraScroll").GetComponent<Camera>();
	    id++;
	}

	/// <summary>
	/// Restarting by name means only one fill runs at a time; a new call cancels the pending waits
	/// of the previous one.
	/// </summary>
	public void UpdatePool() {
		StopCoroutine ("UpdatePoolOneByOne");
		StartCoroutine ("UpdatePoolOneByOne");


	}

	IEnumerator UpdatePoolOneByOne() {
		// The bound is re-read on each pass, so ads registered in the meantime end the loop early.
		// With an empty pool and no registrations, three ads are created, 30 seconds apart.
		for (int i = 0; i < maxBtns - poolOfBtns.Count; i++) {
			yield return new WaitForSeconds(30.0f);
			CreateNativeAd ();
		}
	}

	public void SetNativeAdBtn(GameObject newBtn) {
		newBtn.transform.SetParent(this.transform);
		newBtn.transform.localPosition = Vector3.zero;

		bool alreadyThere = false;
		foreach(GameObject old in poolOfBtns) {
			if(newBtn != null && old.name == newBtn.name) {
				alreadyThere = true;
			}
		}
		if(!alreadyThere) {
			poolOfBtns.Add (newBtn);
		}
	}
	/// <summary>
	/// Removes the last entry with the matching name, then drops entries whose objects have been
	/// destroyed, which compare equal to null.
	/// </summary>
	public void DeleteNativeAD(string refToBtn) {
		Debug.Log ("NAME OF ADD DDDDDDDDDDDDDDDDD " + refToBtn);
		int indexToDelete = -1;
		for (int i = 0; i < poolOfBtns.Count; i++) {
			if(poolOfBtns[i] != null && poolOfBtns[i].name == refToBtn) {
				indexToDelete = i;
			}
		}
		if (indexToDelete != -1) {
			poolOfBtns.RemoveAt(indexToDelete);
		}
		// Iterates backwards so that RemoveAt does not shift entries that have not been checked
		// yet.
		for (int q = poolOfBtns.Count - 1; q >= 0; q--) {
			if(poolOfBtns[q] == null ) {
				poolOfBtns.RemoveAt(q);
			}
		}
		Debug.Log ("indexToDelete  " + indexToDelete);

	}



	public void ClickedOdAD(GameObject rootOfAd) {
	
		// The parent is read before the ad is destroyed, so a replacement can be placed in the
		// same slot.
		Transform rootParent = rootOfAd.transform.parent;
		Debug.Log ("Count BEFORE DELETE " + poolOfBtns.Count);
		DeleteNativeAD (rootOfAd.name);
		DestroyImmediate (rootOfAd);
		Debug.Log ("Count AFTER DELETE " + poolOfBtns.Count);
		GameObject natAd = GetNativeAd ();
		// With no replacement, the pool is cleared and every scroll item's ModelHolder is made
		// active again.
		if (natAd == null) {
			poolOfBtns.Clear();

			Debug.Log("REFRESHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHH");
			foreach(Transform tran in GameObject.Find("3DScroll").transform.Find("ScrollHolder").transform) {
				int num = tran.GetComponent<ScrollItem>().MyCurrentCardNum;
				tran.GetComponent<ScrollItem>().MyCurrentCardNum = num;
				tran.Find("ModelHolder").gameObject.SetActive(true);
			}
		}else {
			Debug.Log("ADD NEWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWW");

			natAd.SetActive(true);
			natAd.transform.SetParent(rootParent);
			natAd.transform.localPosition = Vector3.zero;
			natAd.transform.localScale = Vector3.one;

		}
		UpdatePool ();
	}

	public GameObject GetNativeAd() {

		for (int q = poolOfBtns.Count - 1; q >= 0; q--) {
			if(poolOfBtns[q] == null) {
				poolOfBtns.RemoveAt(q);
			}
		}
		GameObject go = null;
		if(poolOfBtns.Count > 0) {
			// The upper bound of the integer Range is exclusive, so the index runs from 0 to
			// Count-1.
			int indexToGet =  Random.Range (0, poolOfBtns.Count);
			Debug.Log ("indexToGet " + indexToGet);
			go = poolOfBtns [indexToGet];
		}
			
		Debug.Log ("poolOfBtns.Count " + poolOfBtns.Count);
		if (go != null && go.GetComponent<NativeAdTest>() != null) {
			go.GetComponent<NativeAdTest>().LogImpression();
		}
		return go;
	}

}
