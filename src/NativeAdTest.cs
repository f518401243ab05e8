using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

[RequireComponent (typeof (CanvasRenderer))]
[RequireComponent (typeof (RectTransform))]
public class NativeAdTest : MonoBehaviour
{
    // one-time handle to the native ad object that will allow to track the installs
    private AudienceNetwork.NativeAd nativeAd;

    private bool loggedImpression = false;

    private string placement_Id;

    [Header ("Text:")]
    public Text title;

    public Text callToAction;

    [Header ("Images:")]
    public Image iconImage;

    [Header ("Buttons:")]
    public Button callToActionButton;

    private Camera camera;

    private bool firstDisable=false;
    private bool logInpressions;


    void Awake ()
    {
        camera = GameObject.Find ("UiCameraScroll").GetComponent<Camera> ();
        // The parent list item survives scene loads, so the ad stays with it.
        DontDestroyOnLoad (transform.parent.gameObject);
    }


    void Update ()
    {

        // Runs once, when the icon first arrives: it sets the sprite, then hides the list item
        // until FacebookNativeManager shows it.
        if (!firstDisable && nativeAd!=null && nativeAd.IconImage!=null) {
			
 
			iconImage.sprite = nativeAd.IconImage;
            firstDisable=true;
            transform.parent.gameObject.SetActive(false); 
        }

      
    }

    void OnDestroy ()
    {
        if (nativeAd) {
            // call this on destroy, to let the ad network know that you are done with the ad
            nativeAd.Dispose ();
        }
        Debug.Log ("NativeAdTest was destroyed!");
    }


    // Here we create the instance of native ad and register internal callbacks to handle various cases and parameters.
    public  void InitializeAD(string id){

        placement_Id = id;

		Debug.Log ("Initialize NATIVE AD");

       
		nativeAd = new AudienceNetwork.NativeAd (placement_Id);
		nativeAd.RegisterGameObjectForImpression (this.gameObject, new Button[]{ callToActionButton }, camera );

        AudienceNetwork.AdSettings.AddTestDevice ("TEST_DEVICE_HASH_1");
		AudienceNetwork.AdSettings.AddTestDevice ("TEST_DEVICE_HASH_2");
		AudienceNetwork.AdSettings.AddTestDevice ("TEST_DEVICE_HASH_3");
		AudienceNetwork.AdSettings.AddTestDevice ("TEST_DEVICE_HASH_4");
		nativeAd.NativeAdDidLoad = delegate() {
			Debug.Log ("Loading images...");
			StartCoroutine (nativeAd.LoadIconImage(nativeAd.IconImageURL) );

			string t = nativeAd.Title;

			if(t.Length>20)
			{
				t= t.Substring(0,20)+"...";
			}

            title.text=t;
            LogImpression();
			callToAction.text = nativeAd.CallToAction;

			FacebookNativeManager.Instance.SetNativeAdBtn(this.gameObject.transform.parent.gameObject);


		};

		nativeAd.NativeAdDidFailWithError = (string error) => {

			Debug.Log ("ERROR SCROLLLLLLLLLLLLLLLLLLLLLLLLLLL "+ error);
            // On a failed load the whole list item is destroyed, not just this component.
            Destroy(transform.parent.gameObject);

		};

		nativeAd.NativeAdWillLogImpression = delegate() {
			loggedImpression = true;
			Debug.Log ("Native ad logged impression.");
		};

		nativeAd.NativeAdDidClick = delegate() {
			Debug.Log ("Native ad clickedaaaaaaaaaaaaaaaaaaaaaaa.");

			AdClicked();

		};

		
		nativeAd.LoadAd();
		Debug.Log ("Native ad loading...");

		callToActionButton.GetComponent<Button>().onClick.AddListener (delegate {
		    AdClicked();
		});

      
    }

    void AdClicked ()
    {
        StartCoroutine(AdClickedWaitFrame());
    }

    /// <summary>
    /// Waits a frame so the scroll state is current; a tap that ended a drag or happened in scroll
    /// mode is not counted as a click.
    /// </summary>
    IEnumerator AdClickedWaitFrame() {
     
        yield return new WaitForEndOfFrame();


        if (!GameObject.Find("3DScroll").transform.Find("ScrollHolder").GetComponent<ScrollMenager>().isScrollMode && !GameObject.Find("3DScroll").transform.Find("ScrollHolder").GetComponent<ScrollMenager>().scrolling)
        {
            Debug.Log("Native ad clicked.");

            FacebookNativeManager.Instance.ClickedOdAD(transform.parent.gameObject);

        }
      

    }



    // Test helper properties and methods that simulate button events.
    // These can be hooked up in Inspector as callbacks or UI buttons OnClick events.
    // This allows to simulate the NativeAd state at any point after the app has started, and test for proper rendering.
    public void SimulateClick ()
    {
		callToActionButton.onClick.Invoke ();
    }

    public void AdChoices ()
    {
        Application.OpenURL ("https://m.facebook.com/ads/ad_choices");
    }

    /// <summary>
    /// logInpressions guards this so the impression is reported at most once for each instance.
    /// </summary>
    public void LogImpression ()
    {
        if (!logInpressions) {
            nativeAd.ExternalLogImpression ();
            logInpressions = true;
        }
    }

}
