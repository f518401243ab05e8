/*
 * Runs the dress designer's reset, save and share steps. ResetSelection builds a fresh
 * GlobalVariables.dress from the first entry of each part list. SaveCurrentDesign raises a stored
 * id, has Parser save the design under it, then starts SaveFrame, which hides UI, reads a centred
 * 1:2 strip of the screen and writes it as a 128x256 PNG thumbnail. GetCurrentScreen starts
 * SaveCurrentScreen, which captures a square frame and a full-screen frame into the public share
 * textures, saves both as PNGs and shows them on the SharePicture menu. creatingTexture is true
 * while either capture coroutine runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;

public class ModelMenager : MonoBehaviour
{

    GameObject canvasForDisable;

    // for sharing
    public Texture2D texForShareFace;
    public Texture2D texForShareInstagram;


    /// <summary>
    /// Set in Start; DisableUIForShare and SaveCurrentDesign use it, so they need Start to have run
    /// first.
    /// </summary>
    MenuMenager menuManagerScript;

    /// <summary>
    /// Set true when SaveFrame or SaveCurrentScreen starts and false when it finishes.
    /// </summary>
    public bool creatingTexture;
    // Use this for initialization
    void Start()
    {
        Application.targetFrameRate = 60;

        GlobalVariables.dress = new Dress();

        menuManagerScript=GameObject.Find("ScriptsHolder").GetComponent<MenuMenager>();

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Refresh3DSrolls(string partOfDress)
    {
        GameObject.Find("3DScroll").transform.Find("ScrollHolder").GetComponent<ScrollMenager>().RefreshScroll(partOfDress);
    }

    public void ResetSelection()
    {
        // The old dress's design is removed before the reference is replaced, so it is not left
        // behind.
        if (GlobalVariables.dress != null)
        {
            GlobalVariables.dress.RemoveDesign();
        }

        GlobalVariables.dress = new Dress();

        // The first element of each global list is the default part, so every list must hold at
        // least one entry or indexing throws.
        DressTop currTop = GlobalVariables.listOfDressTops[0];
        DressBottom currBotom = GlobalVariables.listOfDressBottoms[0];
        Sleeve currSleveLeft = GlobalVariables.listOfDressLeftSleeves[0];
        Sleeve currSleveRight = GlobalVariables.listOfDressRightSleeves[0];
        Belt currBelt = GlobalVariables.listOfDressBelts[0];


        // Materials go back to their defaults before the parts are attached to the new dress.
        currBotom.ResetMaterial();
        currTop.ResetMaterial();
        currSleveLeft.ResetMaterial();
        currSleveRight.ResetMaterial();
        currBelt.ResetMaterial();

        GlobalVariables.dress.SetDressBottom(currBotom);

        // A sleeve is attached only when the default top has sleeves on that side.
        if (currTop.listLeftSleeves.Count > 0)
        {
            GlobalVariables.dress.SetLeftSleeve(currSleveLeft);
        }
        if (currTop.listRightSleeves.Count > 0)
        {
            GlobalVariables.dress.SetRightSleeve(currSleveRight);
        }


        GlobalVariables.dress.SetDressTop(currTop);

        GlobalVariables.dress.SetBelt(currBelt);


        // Selects the belts category and clears any accessory selection.
        GlobalVariables.typeOfDressPart = "DressBelts";
        GlobalVariables.typeOfAccessories = string.Empty;
        GlobalVariables.currentAccessories = null;

        GlobalVariables.currentAccessories = null;


        GameObject.Find("ScriptsHolder").GetComponent<RotationOfModel>().ResotreHorisontalRotation();
        GameObject.Find("ScriptsHolder").GetComponent<RotationOfModel>().SetAngleForRotation("StartPosition");

        GameObject.Find("ScriptsHolder").GetComponent<MenuMenager>().DisableLeftRightSleeveButtons();

    }

    public void GetCurrentScreen()
    {
        StartCoroutine(SaveCurrentScreen());
    }

    public void DisableUIForShare(bool disable)
    {

		// With disable true the watermark shows and the bottom menu and rotation arrows hide;
		// false reverses those three.
		GameObject.Find("Canvas").transform.Find("WaterMark").gameObject.SetActive (disable);

		GameObject.Find("Canvas").transform.Find("OtherPartsOfMenu").Find("BottomMenu").gameObject.SetActive (!disable);

        menuManagerScript.arrowsToRotate.SetActive(!disable);

        // Restoring opens the SharePicture menu, while hiding also turns off SelectModels and
        // TextShare, which this method does not turn back on.
        if (!disable)
        {
            Menu currMenu;
			currMenu = GameObject.Find ("Canvas").transform.Find("SharePicture").GetComponent<Menu>();
            menuManagerScript.ShowMenu(currMenu);
        }
        else {
			GameObject.Find ("Canvas").transform.Find("SelectModels").gameObject.SetActive (!disable);
			GameObject.Find ("Canvas").transform.Find("TextShare").gameObject.SetActive (!disable);
        }
    }
    public void DisableUIForThumb(bool disable)
    {
        menuManagerScript.arrowsToRotate.SetActive(!disable);

        if (disable){

			// Hiding turns off both OtherPartsOfMenu and SelectModels, but restoring turns on only
			// OtherPartsOfMenu.
			GameObject.Find("Canvas").transform.Find("OtherPartsOfMenu").gameObject.SetActive(!disable);
			GameObject.Find("Canvas").transform.Find("SelectModels").gameObject.SetActive(!disable);
        }
        else {
			GameObject.Find("Canvas").transform.Find("OtherPartsOfMenu").gameObject.SetActive(!disable);
        }
    }

    //make thumbnail for saved design
    private IEnumerator SaveFrame(int id)
    {

        creatingTexture = true;

        DisableUIForThumb(true);

        // Waiting for the end of the frame lets ReadPixels read a frame rendered with the UI
        // already hidden.
        yield return new WaitForEndOfFrame();

        // Region is half the screen height wide and the full height tall, centred horizontally; on
        // a 1080x1920 screen it is 960x1920 starting at x = 60.
        float width = ((float)Screen.height / 2);
        float height = width * 2;

		Texture2D tex = new Texture2D((int)width, (int)height, TextureFormat.RGB24, false);


        tex.ReadPixels(new Rect((Screen.width - width) / 2, 0, width, height), 0, 0);
        tex.Apply();

        // Scaling to 128x256 keeps the 1:2 ratio of the captured strip.
        TextureScale.Bilinear(tex, 128, 256);

        byte[] bytes = tex.EncodeToPNG();

        // The file is named user_id.png; with no stored user the name starts with the underscore.
        string playerUserName = string.Empty;

        if (PlayerPrefs.HasKey("user"))
        {
            playerUserName = PlayerPrefs.GetString("user");
        }
		var filePath = Path.Combine(Parser.GetDataPath(false), "SAVED_DESIGNS/thumbnails");


        if (!File.Exists(filePath))
        {
            Directory.CreateDirectory(filePath);
        }

        filePath = Path.Combine(filePath, playerUserName + "_" + id.ToString() + ".png");


        File.WriteAllBytes(filePath, bytes);

        yield return new WaitForEndOfFrame();

        GameObject.Destroy(tex);

        DisableUIForThumb(false);

        creatingTexture = false;

        // Runs only after the UI is restored and creatingTexture is cleared.
        GameObject.Find("ScriptsHolder").GetComponent<MenuMenager>().BackToLastMenu();

    }


    public void SaveCurrentDesign()
    {
        // The first save uses id 1; if 4 is stored, 5 is used and stored before Parser saves the
        // design.
        int id=1;

        if (PlayerPrefs.HasKey("idForDesign"))
        {
            id = PlayerPrefs.GetInt("idForDesign");
            id++;

            PlayerPrefs.SetInt("idForDesign", id);

            PlayerPrefs.Save();
        }
        else {

            PlayerPrefs.SetInt("idForDesign", 1);

            PlayerPrefs.Save();
        }

        Parser.SaveCurrentDesign(id);

        StartCoroutine(SaveFrame(id));

        menuManagerScript.ShowMessageOnPopup(5);

       
    }

    private IEnumerator SaveCurrentScreen()
    {

        creatingTexture = true;

        DisableUIForShare(true);

      

        // Each wait lets the UI or passe-partout change render before the next read: first the
        // square band is framed and captured for Instagram, then the full frame for the
        // face/Twitter image.
        yield return new WaitForEndOfFrame();

        SetPaspartu(true);

        yield return new WaitForEndOfFrame();

        CreateTextures(true);

        SetTextureToFaceInstagramHolders(false);

        SetPaspartu(false);

        yield return new WaitForEndOfFrame();

        CreateTextures(false);

        SetTextureToFaceInstagramHolders(true);

        DisableUIForShare(false);


        creatingTexture = false;
    }

    /// <summary>
    /// Shows texForShareFace in ImageForFaceTwitter when true, otherwise texForShareInstagram in
    /// ImageForInstagram; the previous sprite is destroyed and the new one's pivot is its
    /// bottom-left corner.
    /// </summary>
    public void SetTextureToFaceInstagramHolders(bool isFaceHolder)
    {
        if (isFaceHolder)
        {

            GameObject imageHolderForFace = GameObject.Find("Canvas").gameObject.transform.Find("SharePicture").Find("Holder").Find("ImageForFaceTwitter").gameObject;

            Image imageHolder = imageHolderForFace.GetComponent<Image>();

            if (imageHolder.sprite != null)
            {
                Destroy(imageHolder.sprite);
            }
            Sprite s = Sprite.Create(texForShareFace, new Rect(0, 0, texForShareFace.width, texForShareFace.height), new Vector2(0, 0));


            imageHolder.sprite = s;
        }
        else {
            GameObject imageHolderForInstagram = GameObject.Find("Canvas").gameObject.transform.Find("SharePicture").Find("Holder").Find("ImageForInstagram").gameObject;

            Image imageHolder = imageHolderForInstagram.GetComponent<Image>();

            if (imageHolder.sprite != null)
            {
                Destroy(imageHolder.sprite);
            }
            Sprite s = Sprite.Create(texForShareInstagram, new Rect(0, 0, texForShareInstagram.width, texForShareInstagram.height), new Vector2(0, 0));


            imageHolder.sprite = s;
        }
    }

   

    /// <summary>
    /// Square mode reads a width x width block centred vertically; on 1080x1920, height2 = 420, so
    /// rows 420 to 1500 are read. Otherwise the whole screen is read. The previous texture is
    /// destroyed before being replaced.
    /// </summary>
    public void CreateTextures(bool isSquare)
    {
        int currWidth = Screen.width;
        int currHeight = Screen.height;

        if (isSquare)
        {
            if (texForShareInstagram != null)
            {
                Destroy(texForShareInstagram);
            }
			texForShareInstagram = new Texture2D(currWidth, currWidth, TextureFormat.RGB24, false);
            int height2 = (currHeight - currWidth) / 2;

            texForShareInstagram.ReadPixels(new Rect(0, height2, currWidth, currWidth), 0, 0);

            texForShareInstagram.Apply();

            var bytes = texForShareInstagram.EncodeToPNG();

            File.WriteAllBytes(Application.persistentDataPath + "/SaveForShareInstagram.png", bytes);

        }
        else {
            if (texForShareFace != null)
            {
                Destroy(texForShareFace);
            }
			texForShareFace = new Texture2D(currWidth, currHeight, TextureFormat.RGB24, false);

            texForShareFace.ReadPixels(new Rect(0, 0, currWidth, currHeight), 0, 0);

            texForShareFace.Apply();

            var bytes = texForShareFace.EncodeToPNG();

            File.WriteAllBytes(Application.persistentDataPath + "/SaveForShareFacebookTwiter.png", bytes);
        }
    }

    public void SetPaspartu(bool isSquare)
    {
        RectTransform paspartuPos = GameObject.Find("Canvas").transform.Find("WaterMark").Find("Paspartu").GetComponent<RectTransform>();


        int currWidth = Screen.width;
        int currHeight = Screen.height;


        if (isSquare)
        {
            // Fraction of the screen height outside the square; on 1080x1920 it is 0.4375, so the
            // anchors run from 0.21875 to 0.78125, matching the band CreateTextures reads.
            float paspartuHeight = (1 - ((float)currWidth / currHeight));

			paspartuPos.anchorMax = new Vector2 (1, 1 - (paspartuHeight / 2));
			paspartuPos.anchorMin = new Vector2 (0, paspartuHeight / 2);
			paspartuPos.sizeDelta = new Vector2 (1,1);

		} else
        {
			paspartuPos.anchorMax = new Vector2 (1,1);
			paspartuPos.anchorMin = new Vector2 (0,0);
			paspartuPos.sizeDelta = new Vector2 (1,1);
        }
    }


}
