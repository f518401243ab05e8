/*
 * Drives the accessory features end to end through the Game helper: tapping a category and a card,
 * sending PlaceAccessories with a local position, then checking the dress's accessory dictionary,
 * the model transforms, the materials and the overlap state. Each test starts a fresh design, so
 * the suffix after the accessory name counts every accessory placed in that test: the first ribbon
 * is RibbonA_1, and in PlaceThree the second ribbon is RibbonA_3. The overlap tests call
 * OnTriggerEnter and OnTriggerExit directly on the current ribbon's DescriptionForAccessories,
 * passing another model's path.
 */
using UnityEngine;
using Xunit;

public class AccessoryTests
{
	/// <summary>
	/// The model of the third accessory PlaceThree places; the rhinestone placed before it takes
	/// the _2 suffix.
	/// </summary>
	const string Current = "Dress/RibbonA_3/Model";

	/// <summary>
	/// The category and card taps choose the accessory to place, and the command then puts it at
	/// the "x,y,z" local position given in at.
	/// </summary>
	static void Place(string category, int card, string at)
	{
		Game.Category(category);
		Game.Pick(card);
		Game.Run("call ScriptsHolder AccessoriesMenager PlaceAccessories " + at);
	}

	/// <summary>Places a ribbon, a rhinestone and a second ribbon, which is current.</summary>
	static void PlaceThree()
	{
		Game.StartDesign();
		Place("Ribbons", 0, "0.1,0.2,0");
		Place("Rhinestones", 1, "0.3,0.2,0");
		Place("Ribbons", 0, "0.5,0.2,0");
		Game.Run("frames 2");
	}

	/// <summary>
	/// Reads the name of the current ribbon's shared material, which the overlap tests step through
	/// WrongPosition, WrongPosChangeColor and Standard.
	/// </summary>
	static string Material() { return Game.Find<MeshRenderer>(Current).sharedMaterial.name; }

	[Fact]
	public void ARibbonIsPlacedMovedRecolouredAndChanged()
	{
		Game.StartDesign();
		Place("Ribbons", 0, "0.1,0.2,0");
		Accessories ribbon = GlobalVariables.currentAccessories;
		// Once placed, the pending-placement slot is empty and the dictionary holds the same
		// object under its suffixed name.
		Assert.Null(GlobalVariables.dress.currentAccesoriesForPlaceing);
		Assert.Same(ribbon, GlobalVariables.dress.dicOfAccessories["RibbonA_1"]);
		Assert.Equal(GameObject.Find("Dress").transform, ribbon.refToModel.transform.parent);
		Assert.Equal(1, Game.Find<DescriptionForAccessories>("Dress/RibbonA_1/Model").ID);
		Game.Run("call ScriptsHolder AccessoriesMenager MoveAccessories 0.4,0.1,0");
		Assert.Equal(new Vector3(0.4f, 0.1f, 0), ribbon.refToModel.transform.localPosition);
		Game.Category("RedColor");
		Game.Pick(2);
		// A colour card recolours only the current accessory; the belt keeps the default Rose.
		Assert.Equal("Red", ribbon.refToDressMat.color1.name);
		Assert.Equal("Rose", GlobalVariables.dress.belt.refToDressMat.color1.name);
		Game.Run("frames 2");
		// Red card 2 is expected at pixel 0,0 of the regenerated texture. The colours are compared
		// as strings so small float differences don't fail the test.
		Assert.Equal(new Color(0.8f, 0.1f, 0.1f, 1).ToString(), Game.Pixel(ribbon.refToModel).ToString());
		// With changeMesh set, a ribbon card swaps the mesh of the current ribbon instead of
		// queuing a new one, so the object keeps its name and id 1 while its mesh becomes RibbonB.
		Game.Run("set ScriptsHolder AccessoriesMenager changeMesh true");
		Game.Category("Ribbons");
		Game.Pick(1);
		Assert.Equal("RibbonB", Game.Find<MeshFilter>("Dress/RibbonA_1/Model").sharedMesh.name);
		Assert.Equal(1, ribbon.id);
		Assert.Null(GlobalVariables.dress.currentAccesoriesForPlaceing);
	}

	[Fact]
	public void ARhinestoneTakesTheRhinestoneMaterialInItsColour()
	{
		Game.StartDesign();
		Place("Rhinestones", 0, "0,0,0");
		Assert.True(GlobalVariables.currentAccessories.isRhinestone);
		Game.Category("RedColor");
		Game.Pick(1);
		Material mat = Game.Find<MeshRenderer>("Dress/StoneA_1/Model").sharedMaterial;
		Assert.Equal("RhinestoneShader", mat.shader.name);
		// A rhinestone is coloured through the _BaseColor property of a RhinestoneShader material,
		// using entry 1 of listOfColorsForAccessories.
		Assert.Equal(GlobalVariables.listOfColorsForAccessories[1].color, mat.GetColor("_BaseColor"));
	}

	[Fact]
	public void AnOverlapFlagsTheCurrentAccessoryAndBlinks()
	{
		PlaceThree();
		// Entering an overlap sets WrongPosition, and each ChangeMaterialForBlink call steps to
		// the next material in the blink.
		Game.Run("call " + Current + " DescriptionForAccessories OnTriggerEnter Dress/RibbonA_1/Model");
		Assert.Equal("WrongPosition", Material());
		Game.Run("call " + Current + " DescriptionForAccessories ChangeMaterialForBlink");
		Assert.Equal("WrongPosChangeColor", Material());
		Game.Run("call " + Current + " DescriptionForAccessories ChangeMaterialForBlink");
		Assert.Equal("Standard", Material());
		Game.Run("call " + Current + " DescriptionForAccessories OnTriggerExit Dress/RibbonA_1/Model");
		// Exiting the only overlap clears stopMove again.
		Assert.False(GlobalVariables.currentAccessories.stopMove);
	}

	[Fact]
	public void TheNormalLookReturnsOnlyWhenBothOverlapsHaveExited()
	{
		PlaceThree();
		// With ANIMATE_WRONG_POSITION on, the flag is the Animator bool WrongPos. After two enters
		// and one exit, collidedWith still holds StoneB_2, so the bool stays true.
		Game.Run("set ScriptsHolder AccessoriesMenager ANIMATE_WRONG_POSITION true",
			"call " + Current + " DescriptionForAccessories OnTriggerEnter Dress/RibbonA_1/Model",
			"call " + Current + " DescriptionForAccessories OnTriggerEnter Dress/StoneB_2/Model",
			"call " + Current + " DescriptionForAccessories OnTriggerExit Dress/RibbonA_1/Model");
		Animator animator = Game.Find<Animator>(Current);
		Assert.True(animator.GetBool("WrongPos"));
		Assert.Equal(new[] { "StoneB_2" }, GlobalVariables.currentAccessories.collidedWith);
		Game.Run("call " + Current + " DescriptionForAccessories OnTriggerExit Dress/StoneB_2/Model");
		Assert.False(animator.GetBool("WrongPos"));
		Assert.Empty(GlobalVariables.currentAccessories.collidedWith);
	}

	[Fact]
	public void AMoveIsRefusedWhileOverlapping()
	{
		PlaceThree();
		// While the overlap holds, MoveAccessories leaves the ribbon at its placed 0.5,0.2,0;
		// after the exit the same move goes through.
		Game.Run("call " + Current + " DescriptionForAccessories OnTriggerEnter Dress/StoneB_2/Model",
			"call ScriptsHolder AccessoriesMenager MoveAccessories 0.9,0.9,0");
		Assert.Equal(new Vector3(0.5f, 0.2f, 0), Game.Find<Transform>("Dress/RibbonA_3").localPosition);
		Game.Run("call " + Current + " DescriptionForAccessories OnTriggerExit Dress/StoneB_2/Model",
			"call ScriptsHolder AccessoriesMenager MoveAccessories 0.9,0.9,0");
		Assert.Equal(new Vector3(0.9f, 0.9f, 0), Game.Find<Transform>("Dress/RibbonA_3").localPosition);
	}
}
