/*
 * Tests the material pipeline. Colour, pattern and detail cards change the belt's Pattern data and
 * queue the belt in MaterialMenager.listForGenerateTextures. Processing that list on a later frame
 * writes a new diffuse texture to the model's renderer. The last test builds tiny textures by hand
 * and checks the diffuse result pixel by pixel.
 */
using UnityEngine;
using Xunit;

public class MaterialTests
{
	/// <summary>
	/// The height is the pixel count divided by the width, so four colours at width 2 make a 2x2
	/// texture, filled row by row from the bottom left.
	/// </summary>
	static Texture2D Texture(int width, params Color[] pixels)
	{
		var tex = new Texture2D(width, pixels.Length / width);
		tex.SetPixels(pixels);
		return tex;
	}

	/// <summary>
	/// Compares string forms, which Unity formats with few decimals, so the rounding left by
	/// blending doesn't fail the test.
	/// </summary>
	static void AssertColor(Color expected, Color actual)
	{
		Assert.Equal(expected.ToString(), actual.ToString());
	}

	[Fact]
	public void AColourCardRecoloursTheActivePartAndRebuildsItsDiffuseMap()
	{
		Game.StartDesign();
		Game.Category("RedColor");
		Game.Pick(2);
		Belt belt = GlobalVariables.dress.belt;
		Assert.Equal("Red", belt.refToDressMat.color1.name);
		Assert.Equal("Rose", GlobalVariables.dress.dressTop.refToDressMat.color1.name);
		Game.Run("frames 2");
		AssertColor(new Color(0.8f, 0.1f, 0.1f, 1), Game.Pixel(belt.refToModel));
		// A colour card closes the tile control.
		Assert.False(Game.Find<GameObject>("Canvas/SelectModels/TileHolder").activeSelf);
	}

	[Fact]
	public void APatternOfThreeColoursOpensTheTileControlAndChangedTileSetsItsTile()
	{
		Game.StartDesign();
		Game.Category("Pattern");
		// Pattern card 1, Stripes, opens the tile control showing 2. ChangedTile 3 stores the tile
		// and queues the belt for regeneration, and pattern card 0 closes the control again.
		Game.Pick(1);
		Assert.Equal("Stripes", GlobalVariables.dress.belt.refToDressMat.nameOfChannelMap);
		Assert.True(Game.Find<GameObject>("Canvas/SelectModels/TileHolder").activeSelf);
		Assert.Equal("2", Game.Run("get Canvas/SelectModels/TileHolder/Value Text text"));
		Game.Run("call 3DScroll/ScrollHolder/Item_1 ScrollItem ChangedTile 3");
		Assert.Equal(3, GlobalVariables.dress.belt.refToDressMat.currentTile);
		Assert.Contains(GlobalVariables.dress.belt, Game.Find<MaterialMenager>("ScriptsHolder").listForGenerateTextures);
		Game.Pick(0);
		Assert.False(Game.Find<GameObject>("Canvas/SelectModels/TileHolder").activeSelf);
	}

	[Fact]
	public void DetailCardRebuildsOnlyTheNormalMap()
	{
		Game.StartDesign();
		Game.Category("Detail");
		Game.Pick(1);
		Pattern p = GlobalVariables.dress.belt.refToDressMat;
		Assert.Equal("Lace", p.detailMap.name);
		// A detail card marks only the normal map for rebuilding and stores a copy of the list
		// entry, not the entry itself.
		Assert.True(p.generateNormal && !p.generateDiffuse);
		Assert.NotSame(GlobalVariables.listOfDetailMaps[1], p.detailMap);
	}

	[Fact]
	public void DiffuseIsChannelsTimesColoursTimesAOTiled()
	{
		Game.StartDesign();
		Belt belt = GlobalVariables.dress.belt;
		Pattern p = belt.refToDressMat;
		// The 2x2 channel map has red at 0,0, green at 1,0, blue at 0,1 and half red plus half
		// green at 1,1, and the ambient occlusion is 0.5 everywhere. Each channel weights its
		// colour, so 1,1 gives 0.5 red + 0.5 green = 0.5,0.5,0, times 0.5 = 0.25,0.25,0.
		p.channelMap = Texture(2, new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(0.5f, 0.5f, 0));
		p.ambientOcclusionMap = Texture(1, new Color(0.5f, 0.5f, 0.5f));
		p.color1 = new MaterialColor { color = new Color(1, 0, 0) };
		p.color2 = new MaterialColor { color = new Color(0, 1, 0) };
		p.color3 = new MaterialColor { color = new Color(0, 0, 1) };
		p.numOfColors = 3;
		p.currentTile = 1;
		Game.Find<MaterialMenager>("ScriptsHolder").listForGenerateTextures.Add(belt);
		Game.Run("frames 1");
		var diffuse = (Texture2D)belt.refToModel.transform.Find("Model").GetComponent<MeshRenderer>().material.mainTexture;
		AssertColor(new Color(0.5f, 0, 0, 1), diffuse.GetPixel(0, 0));
		AssertColor(new Color(0, 0.5f, 0, 1), diffuse.GetPixel(1, 0));
		AssertColor(new Color(0, 0, 0.5f, 1), diffuse.GetPixel(0, 1));
		AssertColor(new Color(0.25f, 0.25f, 0, 1), diffuse.GetPixel(1, 1));

		// With one colour, both checked pixels come out as color1 times the 0.5 ambient occlusion,
		// whichever channel they sample at tile 2.
		p.numOfColors = 1;
		p.currentTile = 2;
		Game.Find<MaterialMenager>("ScriptsHolder").listForGenerateTextures.Add(belt);
		Game.Run("frames 1");
		diffuse = (Texture2D)belt.refToModel.transform.Find("Model").GetComponent<MeshRenderer>().material.mainTexture;
		AssertColor(new Color(0.5f, 0, 0, 1), diffuse.GetPixel(1, 1));
		AssertColor(new Color(0.5f, 0, 0, 1), diffuse.GetPixel(1, 0));
	}
}
