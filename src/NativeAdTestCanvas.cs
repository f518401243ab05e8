using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (CanvasRenderer))]
[RequireComponent (typeof (RectTransform))]
public class NativeAdTestCanvas : MonoBehaviour
{

    // one-time handle to the native ad object that will allow to track the installs
    private AudienceNetwork.NativeAd nativeAd;

    private string placement_Id;

    private bool loggedImpression = false;

    public Animator animator;

    [Header ("Text:")]
    public Text title;

    public Text callToAction;

    [Header ("Images:")]
    public Image coverImage;

    [Header ("Buttons:")]
    public Button callToActionButton;

    private Camera camera;

    private bool opened=false;
    private bool initalized=false;

    private bool loadedImages;
    private bool logInpressions;


    void Awake ()
    {
        animator = GetComponent<Animator>();

        camera = GameObject.Find ("UICamera").GetComponent<Camera> ();
        DontDestroyOnLoad (transform.gameObject);
    }

    // Update is called once per frame
    void Update ()
    {

        // Setup waits until SetId has given an id and the object is active, then runs only once.
        if (!initalized) {
            if (!string.IsNullOrEmpty (placement_Id) && gameObject.activeSelf) {
                initalized = true;

                InitializeAD ();
            }
          
        } else {
            // opened is set when the ad loads and cleared by a click, so a click closes the panel.
            if (opened && loadedImages) {
                if(animator!=null)
                {
                    animator.SetBool ("Open", true);
                }
              
            } else {
                if(animator!=null)
                {
                    animator.SetBool ("Open", false);
                }
            }
        }
        
        if( nativeAd!=null && nativeAd.CoverImage!=null)
        {
            loadedImages = true;
            coverImage.sprite = nativeAd.CoverImage;
           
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

    public  void  SetId(string id){
		
		placement_Id = id;
    }
    

    // Here we create the instance of native ad and register internal callbacks to handle various cases and parameters.
    private void InitializeAD()
    {
        Debug.Log("InitializeAD");

        Debug.Log ("Initialize NATIVE AD");

		nativeAd = new AudienceNetwork.NativeAd (placement_Id);
		nativeAd.RegisterGameObjectForImpression (this.gameObject, new Button[]{ callToActionButton }, camera);
       

        
        AudienceNetwork.AdSettings.AddTestDevice ("TEST_DEVICE_HASH_1");
		AudienceNetwork.AdSettings.AddTestDevice ("TEST_DEVICE_HASH_3");
		AudienceNetwork.AdSettings.AddTestDevice ("TEST_DEVICE_HASH_2");
		AudienceNetwork.AdSettings.AddTestDevice ("TEST_DEVICE_HASH_4");
		nativeAd.NativeAdDidLoad = delegate() {

			StartCoroutine (nativeAd.LoadCoverImage (nativeAd.CoverImageURL));

			string t = nativeAd.Title;

			if(t.Length > 20)
			{
				t= t.Substring(0,20)+"...";
			}
              
            title.text =t;
            callToAction.text = nativeAd.CallToAction;

            LogImpression ();
            opened = true;

		};

		nativeAd.NativeAdDidFailWithError = (string error) => {

			Debug.Log ("ERROR qwqwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwww " + error);
            Destroy (transform.gameObject);
          
         
        };

		nativeAd.NativeAdWillLogImpression = delegate() {
		

			Debug.Log ("Native ad logged impression.");
		};

		nativeAd.NativeAdDidClick = delegate() {
			Debug.Log ("Native ad clickedaaaaaaaaaaaaaaaaaaaaaaa.");
           
		};


		nativeAd.LoadAd ();
		Debug.Log ("Native ad loading...");


		callToActionButton.GetComponent<Button> ().onClick.AddListener (delegate {
		    AdClicked ();
		});


    }
	/// <summary>
	/// Frees the ad first and clears the field, so OnDestroy does not dispose it a second time,
	/// then asks the manager to update the panel ads.
	/// </summary>
	public void DestryAfterDelete(){
		nativeAd.Dispose ();
		nativeAd = null;
		FacebookNativeManager.Instance.UpdateCanasAds(1f);


		Destroy (this.gameObject);

	}

    void AdClicked ()
    {

        opened = false;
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

    public void LogImpression ()
    {
        // Unlike the list version, this also checks for null, so an early call before setup does
        // nothing.
        if (!logInpressions && nativeAd!=null) {
            nativeAd.ExternalLogImpression ();

            logInpressions = true;
        }
    }


}
