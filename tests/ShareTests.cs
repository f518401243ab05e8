/*
 * Checks picture capture, sharing and Facebook login through text commands sent to the game
 * harness, reading back menu names, label text, saved files and the harness output log. Capture
 * starts a design and runs GetCurrentScreen followed by four frames; Type opens the text share
 * menu, picks a target, fills the input field and posts, in that order, so the message is set
 * before SharePost reads it. Facebook behaviour is judged by FB state and by lines written to the
 * output.
 */
using System.IO;
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class ShareTests
{
	/// <summary>
	/// Name of the object the menu manager currently shows.
	/// </summary>
	static string Menu() { return Game.Find<MenuMenager>("ScriptsHolder").CurrentMenu.name; }
	static string LogInText() { return Game.Run("get Canvas/MainMenu/LogInLogOut1 Text text"); }

	static void Capture()
	{
		Game.StartDesign();
		// The four frames run after the call, so checks see the state once those frames have
		// passed.
		Game.Run("call ScriptsHolder ModelMenager GetCurrentScreen", "frames 4");
	}

	static void Type(string shareTo, string message)
	{
		// The message is put in quotes inside the set command so a message with spaces stays one
		// value.
		Game.Run("call ScriptsHolder MenuMenager ShowMenu Canvas/TextShare", "call ScriptsHolder FacebookManager ShareTo " + shareTo,
			"set Canvas/TextShare/Holder/InputField InputField text \"" + message + "\"", "call ScriptsHolder FacebookManager SharePost");
	}

	/// <summary>
	/// Returns bytes 16 to 23 of a file in the persistent data folder; the range end 24 is
	/// exclusive, and a missing or shorter file throws.
	/// </summary>
	static byte[] Size(string file) { return File.ReadAllBytes(Path.Combine(Application.persistentDataPath, file))[16..24]; }

	[Fact]
	public void GetCurrentScreenWritesBothPicturesAndOpensTheShareMenu()
	{
		Capture();
		// The two saved pictures match in the first four header bytes and differ in the last four.
		Assert.Equal(new byte[] { 0, 0, 4, 56, 0, 0, 4, 56 }, Size("SaveForShareInstagram.png"));
		Assert.Equal(new byte[] { 0, 0, 4, 56, 0, 0, 7, 128 }, Size("SaveForShareFacebookTwiter.png"));
		Assert.Equal("SharePicture", Menu());
		Assert.Equal(1080, Game.Find<UnityEngine.UI.Image>("Canvas/SharePicture/Holder/ImageForInstagram").sprite.texture.height);
		Assert.Equal(1920, Game.Find<UnityEngine.UI.Image>("Canvas/SharePicture/Holder/ImageForFaceTwitter").sprite.texture.height);
		Assert.False(Game.Find<GameObject>("Canvas/WaterMark").activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void SharingToFacebookLogsInPostsTheMessageAndShowsPopupTwo()
	{
		Capture();
		Type("ShareToFacebook", "My new dress");
		Assert.True(FB.IsLoggedIn);
		// The post is recognised by its output line carrying the typed message before the photo
		// part.
		Assert.Contains("FB.API POST me/photos message: My new dress photo: ", Game.output.ToString());
		Assert.Equal(2, GlobalVariables.currentMessageID);
		Assert.Equal("Log Out", LogInText());
		Assert.Equal("SharePicture", Menu());
	}

	[Fact]
	public void InstagramAndTwitterGoToTheAndroidActivity()
	{
		Capture();
		Game.Run("call ScriptsHolder FacebookManager ShareTo ShareToInstagram");
		Type("ShareToTwitter", "Look");
		string log = Game.output.ToString();
		// Instagram is sent only the file path with an empty message; Twitter gets the typed text.
		Assert.Contains("currentActivity.ShareToInstagram(" + Application.persistentDataPath + "/SaveForShareInstagram.png, )", log);
		Assert.Contains("currentActivity.ShareToTwitter(" + Application.persistentDataPath + "/SaveForShareFacebookTwiter.png, Look)", log);
	}

	[Fact]
	public void UserLoginTogglesAndAutoLoginLogsIn()
	{
		Game.Start();
		Game.Run("call ScriptsHolder FacebookManager AutoLogin");
		Assert.Equal("Log Out", LogInText());
		Assert.Equal("You are logged in to Facebook.", Game.Run("get Canvas/Popup/Text Text text"));
		Assert.False(Game.Find<GameObject>("Canvas/PriceFacebook").activeSelf);
		Game.Run("call ScriptsHolder FacebookManager UserLogin");
		Assert.Equal("Log In", LogInText());
		Assert.False(FB.IsLoggedIn);
		Assert.Equal("guest", PlayerPrefs.GetString("user"));
	}

	[Fact]
	public void ACancelledLoginStaysLoggedOutAndPostsNothing()
	{
		Capture();
		// Set before Type so the login the share starts is the one that ends cancelled.
		FB.cancelNextLogin = true;
		Type("ShareToFacebook", "Hello");
		Assert.Equal("Log In", LogInText());
		Assert.DoesNotContain("FB.API", Game.output.ToString());
		Assert.NotEqual(2, GlobalVariables.currentMessageID);
	}

	[Fact]
	public void APostWhileLoggedOutIsRefused()
	{
		Capture();
		// Uploading without a login writes an error line and opens no popup.
		Game.Run("call ScriptsHolder FacebookManager UploadPhotoOnFacebook");
		Assert.Contains("result.Error: not logged in", Game.output.ToString());
		Assert.False(Game.Find<GameObject>("Canvas/Popup").activeSelf);
	}

	[Fact]
	public void TheLoginReminderWaitsForTheAlertToClose()
	{
		Game.StartDesign();
		// An alert is already open when the reminder is asked for, so after the wait alert 4
		// stays; only once BackToLastMenu closes it does the reminder reuse the alert with message
		// 0 and its own text.
		Game.Run("call ScriptsHolder MenuMenager ShowAlert 4", "call ScriptsHolder FacebookManager ShowFacebookLoginMessage", "wait 1");
		Assert.Equal(4, GlobalVariables.currentMessageID);
		Assert.Equal("Alert", Menu());
		Game.Run("call ScriptsHolder MenuMenager BackToLastMenu", "wait 1");
		Assert.Equal("Alert", Menu());
		Assert.Equal(0, GlobalVariables.currentMessageID);
		Assert.Equal("Log in to Facebook to share your designs with your friends.", Game.Run("get Canvas/Alert/Text Text text"));
	}
}
