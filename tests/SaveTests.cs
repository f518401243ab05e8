/*
 * Covers saving, listing, loading and deleting designs under persistentDataPath/SAVED_DESIGNS. A
 * save writes _n.xml and thumbnails/_n.png, with n taken from PlayerPrefs idForDesign, and adds an
 * entry to the Load menu's holder and to listSaveItem. Loading one restores the parts, materials
 * and accessories, and removing it deletes both files and the entry. The file also checks menu
 * history, the locked-item alert and TextureScale.Bilinear.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests
{
	static string Saved(string file) { return Path.Combine(Application.persistentDataPath, "SAVED_DESIGNS", file); }

	/// <summary>A design: a red belt, the second top, and a ribbon in the rhinestone's place.</summary>
	static void MakeDesign()
	{
		Game.StartDesign();
		Game.Category("RedColor");
		Game.Pick(2);
		Game.Category("DressTops");
		Game.Pick(1);
		Game.Category("Ribbons");
		// Ribbon card 1 is RibbonB. The green pick that follows recolours the ribbon, now current,
		// so the loaded ribbon has color2 Black.
		Game.Pick(1);
		Game.Run("call ScriptsHolder AccessoriesMenager PlaceAccessories 0.3,0.2,0");
		Game.Category("GreenColor");
		Game.Pick(1);
	}

	static void Save()
	{
		// Saves from the Load menu, then runs three frames so the thumbnail can be written.
		Game.Run("call ScriptsHolder MenuMenager ShowMenu Canvas/Load", "call ScriptsHolder ModelMenager SaveCurrentDesign", "frames 3");
	}

	[Fact]
	public void SavingWritesTheDesignAndItsThumbnailAndGoesBack()
	{
		MakeDesign();
		Save();
		Assert.Equal("Your design is saved.", Game.Run("get Canvas/Popup/Text Text text"));
		Assert.True(Game.Find<GameObject>("Canvas/Popup").activeSelf);
		// Saving shows the popup and returns to SelectModels.
		Assert.Equal("SelectModels", Game.Find<MenuMenager>("ScriptsHolder").CurrentMenu.name);
		Assert.True(File.Exists(Saved("_1.xml")));
		byte[] png = File.ReadAllBytes(Saved("thumbnails/_1.png"));
		Assert.Equal(new byte[] { 0, 0, 0, 128, 0, 0, 1, 0 }, png[16..24]);
		Assert.True(Game.Find<GameObject>("Canvas/OtherPartsOfMenu").activeSelf);
		// No exception was recorded while saving.
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ASecondSaveGetsTheNextId()
	{
		MakeDesign();
		Save();
		Save();
		// Each save raises idForDesign by one, and listSaveItem keeps the saves in order by
		// indexName.
		Assert.Equal(2, PlayerPrefs.GetInt("idForDesign"));
		Assert.True(File.Exists(Saved("_2.xml")) && File.Exists(Saved("thumbnails/_2.png")));
		Assert.Equal(new[] { 1, 2 }, GlobalVariables.listSaveItem.ConvertAll(i => i.indexName));
	}

	[Fact]
	public void ASavedDesignIsListedLoadedAndDeleted()
	{
		MakeDesign();
		Save();
		// ResetSelection puts back TopA, so loading design _1 must bring TopB back.
		Game.Run("call ScriptsHolder ModelMenager ResetSelection");
		Assert.Equal("TopA", GlobalVariables.dress.dressTop.name);
		Assert.Equal(1, Game.Find<Transform>("Canvas/Load/Holder").childCount);
		Game.Run("call Canvas/Load/Holder/_1 ScrollItem OnLoadClick");
		Assert.Equal("TopB", GlobalVariables.dress.dressTop.name);
		Game.Run("call Canvas/Load/Holder/_1 ScrollItem RemoveSavedDesign", "frames 1");
		Assert.False(File.Exists(Saved("_1.xml")) || File.Exists(Saved("thumbnails/_1.png")));
		Assert.Equal(0, Game.Find<Transform>("Canvas/Load/Holder").childCount);
		Assert.Empty(GlobalVariables.listSaveItem);
	}

	[Fact]
	public void LoadingBringsBackPartsMaterialsAndAccessories()
	{
		MakeDesign();
		Save();
		// The twenty frames after the reset and after the load give the textures time to
		// regenerate before the pixel check.
		Game.Run("call ScriptsHolder ModelMenager ResetSelection", "frames 20", "call Canvas/Load/Holder/_1 ScrollItem OnLoadClick", "frames 20");
		Dress dress = GlobalVariables.dress;
		Assert.Equal("Red", dress.belt.refToDressMat.color1.name);
		Assert.Equal("Satin", dress.belt.refToDressMat.detailMap.name);
		Assert.True(dress.dicOfAccessories.ContainsKey("RibbonB_2"));
		Accessories ribbon = dress.dicOfAccessories["RibbonB_2"];
		Assert.Equal(new Vector3(0.3f, 0.2f, 0), ribbon.refToModel.transform.localPosition);
		Assert.Equal("Black", ribbon.refToDressMat.color2.name);
		Assert.Equal(new Color(0.8f, 0.1f, 0.1f, 1).ToString(), Game.Pixel(dress.belt.refToModel).ToString());
		// Loading leaves no current accessory.
		Assert.Null(GlobalVariables.currentAccessories);
	}

	[Fact]
	public void ALockedItemShowsAlertFour()
	{
		Game.StartDesign();
		// Tapping a locked card opens the Alert menu with message id 4.
		Game.Run("call 3DScroll/ScrollHolder/Item_0 ScrollItem OnLockClick");
		Assert.Equal("Alert", Game.Find<MenuMenager>("ScriptsHolder").CurrentMenu.name);
		Assert.Equal("This item is locked.", Game.Run("get Canvas/Alert/Text Text text"));
		Assert.Equal(4, GlobalVariables.currentMessageID);
	}

	[Fact]
	public void BackToLastMenuGoesBackThroughTheMenusShown()
	{
		Game.Start();
		// Menus visited are MainMenu, SelectModels, then Load. One Back returns to SelectModels
		// and hides Load, and a Back from MainMenu stays on MainMenu.
		Game.Run("call ScriptsHolder MenuMenager ShowMenu Canvas/SelectModels", "call ScriptsHolder MenuMenager ShowMenu Canvas/Load", "call ScriptsHolder MenuMenager BackToLastMenu");
		MenuMenager menus = Game.Find<MenuMenager>("ScriptsHolder");
		Assert.Equal("SelectModels", menus.CurrentMenu.name);
		Assert.False(Game.Find<GameObject>("Canvas/Load").activeSelf);
		menus.BackToLastMenu();
		menus.BackToLastMenu();
		Assert.Equal("MainMenu", menus.CurrentMenu.name);
		Assert.True(Game.Find<GameObject>("Canvas/MainMenu").activeSelf);
	}

	[Fact]
	public void TextureScaleResizesBilinearly()
	{
		var tex = new Texture2D(2, 1);
		tex.SetPixels(new[] { Color.black, Color.white });
		// Resizes in place from 2x1 to 4x2. The end columns keep black and white, and the middle
		// columns blend them to 0.25 and 0.75; both rows match, since the source has one row.
		TextureScale.Bilinear(tex, 4, 2);
		Assert.Equal(4, tex.width);
		Assert.Equal(2, tex.height);
		Assert.Equal(Color.black, tex.GetPixel(0, 1));
		Assert.Equal(new Color(0.25f, 0.25f, 0.25f, 1), tex.GetPixel(1, 0));
		Assert.Equal(new Color(0.75f, 0.75f, 0.75f, 1), tex.GetPixel(2, 0));
		Assert.Equal(Color.white, tex.GetPixel(3, 1));
	}
}
