/*
 * Exercises native ads. FacebookNativeManager keeps a pool of ad objects as its children, with
 * names starting NATIVE. The colour scroll shows a pooled ad in a card slot in place of the card's
 * ModelHolder, and each menu's AdHolder hosts an instantiated panel prefab. The tests advance game
 * time with "wait" and "frames", then click, drag and delete. Afterwards they check what the pool,
 * the slot and the holders contain, including the plain card that shows when the pool is empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdTests
{
	const string Panel = "Canvas/MainMenu/AdHolder/NativeAdPanel(Clone)";

	/// <summary>
	/// Card Item_2, the slot that ShowColours puts on the list's NATIVE entry.
	/// </summary>
	static Transform Slot() { return Game.Card(2).transform; }
	/// <summary>
	/// Returns the first direct child whose name starts with NATIVE, or null; used on a card and on
	/// the manager's pool alike.
	/// </summary>
	static Transform AdIn(Transform card) { return card.Cast<Transform>().FirstOrDefault(t => t.name.StartsWith("NATIVE")); }

	/// <summary>The colour scroll moved by one card, so that Item_2 stands on the list's NATIVE entry.</summary>
	static void ShowColours()
	{
		Game.Run("call ScriptsHolder ModelMenager ResetSelection", "call ScriptsHolder MenuMenager ShowMenu Canvas/SelectModels");
		Game.Category("RedColor");
		Game.Run("call 3DScroll/ScrollHolder ScrollMenager OnBeginDrag", "call 3DScroll/ScrollHolder ScrollMenager OnDrag -100,0", "call 3DScroll/ScrollHolder ScrollMenager OnEndDrag");
	}

	/// <summary>
	/// Presses the ad's Ad/Button by calling OnPointerClick on it directly.
	/// </summary>
	static void ClickAd(Transform ad) { ad.Find("Ad/Button").GetComponent<UnityEngine.UI.Button>().OnPointerClick(null); }

	[Fact]
	public void AdsFillThePoolTheNativeSlotAndTheMenus()
	{
		Game.Start();
		// After 65 seconds of game time the pool is expected to hold two children.
		Game.Run("wait 65");
		Assert.False(FacebookNativeManager.Instance.IsEmptyPool());
		Assert.Equal(2, Game.Find<Transform>("FacebookNativeManager").childCount);
		ShowColours();
		Transform ad = AdIn(Slot());
		Assert.NotNull(ad);
		Assert.True(ad.gameObject.activeSelf);
		Assert.False(Slot().Find("ModelHolder").gameObject.activeSelf);
		Assert.Equal("Ad for SCENE_NATIVE_...", ad.Find("Ad/Title").GetComponent<UnityEngine.UI.Text>().text);
		// After the click and one frame, no NATIVE child is left under the manager, and the slot
		// shows an ad with a different name.
		ClickAd(ad);
		Game.Run("frames 1");
		Assert.Null(AdIn(Game.Find<Transform>("FacebookNativeManager")));
		Assert.NotEqual(ad.name, AdIn(Slot()).name);

		// Each menu's AdHolder holds exactly one panel once it is shown.
		Game.Run("call ScriptsHolder MenuMenager BackToLastMenu", "call ScriptsHolder MenuMenager ShowMenu Canvas/GameSettings", "frames 2");
		Assert.Equal(1, Game.Find<Transform>("Canvas/GameSettings/AdHolder").childCount);
		Game.Run("call ScriptsHolder MenuMenager BackToLastMenu");
		Assert.Equal(1, Game.Find<Transform>("Canvas/MainMenu/AdHolder").childCount);
		Assert.True(Game.Find<Animator>(Panel).GetBool("Open"));
		// The panel's button sets Open to false, DestryAfterDelete empties the holder, and after
		// 1.1 seconds a new panel appears in it.
		Game.Run("call " + Panel + "/Button Button OnPointerClick", "frames 1");
		Assert.False(Game.Find<Animator>(Panel).GetBool("Open"));
		Game.Run("call " + Panel + " NativeAdTestCanvas DestryAfterDelete", "frames 1");
		Assert.Equal(0, Game.Find<Transform>("Canvas/MainMenu/AdHolder").childCount);
		Game.Run("wait 1.1");
		Assert.Equal(1, Game.Find<Transform>("Canvas/MainMenu/AdHolder").childCount);
		// SetId runs one frame after instantiation, and the title then reads "Ad for " followed by
		// the id.
		NativeAdTestCanvas early = Object.Instantiate(Game.Find<MenuMenager>("ScriptsHolder").mainMenuPrefab).GetComponent<NativeAdTestCanvas>();
		Game.Run("frames 1");
		early.SetId("EARLY");
		Game.Run("frames 2");
		Assert.Equal("Ad for EARLY", early.title.text);
	}

	[Fact]
	public void AnEmptyPoolKeepsThePlainLists()
	{
		Game.Start();
		// Deleting NATIVE_0 at start leaves the pool empty before any card is shown.
		Game.Run("call FacebookNativeManager FacebookNativeManager DeleteNativeAD NATIVE_0");
		Assert.True(FacebookNativeManager.Instance.IsEmptyPool());
		ShowColours();
		Assert.Null(AdIn(Slot()));
		// Without an ad, the slot shows its own ID text "3" and its ModelHolder.
		Assert.Equal("3", Slot().Find("ID").GetComponent<TextMesh>().text);
		Assert.True(Slot().Find("ModelHolder").gameObject.activeSelf);
	}

	[Fact]
	public void AClickOnTheLastAdBringsTheCardsBackAndADragIsNoClick()
	{
		Game.Start();
		Game.Run("frames 3");
		ShowColours();
		Transform ad = AdIn(Slot());
		// A click that comes between OnBeginDrag and OnEndDrag is not taken as a click, so the ad
		// stays in the slot.
		Game.Run("call 3DScroll/ScrollHolder ScrollMenager OnBeginDrag");
		ClickAd(ad);
		Game.Run("frames 1", "call 3DScroll/ScrollHolder ScrollMenager OnEndDrag");
		Assert.NotNull(AdIn(Slot()));
		// A click on the last pooled ad empties the pool, and the card goes back to its ID and
		// model.
		ClickAd(ad);
		Game.Run("frames 1");
		Assert.Null(AdIn(Slot()));
		Assert.True(FacebookNativeManager.Instance.IsEmptyPool());
		Assert.True(Slot().Find("ModelHolder").gameObject.activeSelf);
		Assert.Equal("3", Slot().Find("ID").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void AFailedLoadDestroysTheAd()
	{
		Game.Start();
		// An empty placement id makes the new ad's load fail. Only NATIVE_0 remains, and "ERROR
		// SCROLL" appears in the captured console output.
		Game.Run("call FacebookNativeManager FacebookNativeManager SetPlacementID \"\"", "call FacebookNativeManager FacebookNativeManager CreateNativeAd", "frames 1");
		Assert.Equal(new[] { "NATIVE_0" }, Game.Find<Transform>("FacebookNativeManager").Cast<Transform>().Select(t => t.name));
		Assert.Contains("ERROR SCROLL", Game.output.ToString());
	}
}
