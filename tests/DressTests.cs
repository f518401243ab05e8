/*
 * Checks the parts held by GlobalVariables.dress. The tests cover which parts and materials a new
 * design puts on, and how picking a top swaps the parts and toggles the sleeve buttons. They also
 * check which card index ReturnIdForMaterialPart reports for each category.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DressTests
{
	[Fact]
	public void NewDesignPutsOnTheFirstPartsWithDefaultMaterials()
	{
		Game.StartDesign();
		Game.Category("RedColor");
		Game.Pick(2);
		// The colour pick and the rotation set state that ResetSelection must undo: parts back to
		// Rose, the dress at 0,180,0 and the camera at startPosition.
		GameObject.Find("Dress").transform.localEulerAngles = new Vector3(20, 90, 0);
		Game.Run("call ScriptsHolder ModelMenager ResetSelection");
		Dress dress = GlobalVariables.dress;
		DressParts[] parts = { dress.dressTop, dress.dressBottom, dress.belt, dress.sleeveLeft, dress.sleeveRight };
		Assert.Equal(new[] { "TopA", "BottomA", "BeltA", "LeftSleeveA", "RightSleeveA" }, parts.Select(p => p.name));
		Assert.All(parts, p => Assert.True(p.refToModel.activeSelf));
		Assert.All(parts, p => Assert.Equal("Rose", p.refToDressMat.color1.name));
		Assert.Equal(new Vector3(0, 180, 0), GameObject.Find("Dress").transform.localEulerAngles);
		Assert.Equal(GlobalVariables.startPosition, GameObject.Find("Main Camera").transform.localPosition);
	}

	[Fact]
	public void PickingATopPutsItOnInPlaceOfTheOld()
	{
		Game.StartDesign();
		Game.Category("DressTops");
		Game.Pick(1);
		Assert.Equal("TopB", GlobalVariables.dress.dressTop.name);
		Assert.True(GlobalVariables.dress.dressTop.refToModel.activeSelf);
		// The old top's model is only deactivated, and the sleeves stay on.
		Assert.False(GlobalVariables.dicOfDressTops["TopA"].refToModel.activeSelf);
		Assert.Equal("LeftSleeveA", GlobalVariables.dress.sleeveLeft.name);
		Assert.True(Game.Find<Button>("Canvas/SelectModels/DressLeftSleeves").interactable);
	}

	[Fact]
	public void ASleevelessTopTakesTheSleevesOffAndTheirButtons()
	{
		Game.StartDesign();
		Game.Category("DressTops");
		// Top card 2 has no sleeves. The sleeve slots become null, their models are switched off
		// and both sleeve buttons stop being interactable, and picking top 1 enables them again.
		Game.Pick(2);
		Assert.Null(GlobalVariables.dress.sleeveLeft);
		Assert.Null(GlobalVariables.dress.sleeveRight);
		Assert.False(GlobalVariables.dicOfDressLeftSleeves["LeftSleeveA"].refToModel.activeSelf);
		Assert.False(Game.Find<Button>("Canvas/SelectModels/DressLeftSleeves").interactable);
		Assert.False(Game.Find<Button>("Canvas/SelectModels/DressRightSleeves").interactable);
		Game.Pick(1);
		Assert.True(Game.Find<Button>("Canvas/SelectModels/DressRightSleeves").interactable);
	}

	[Fact]
	public void ReturnIdForMaterialPartReadsTheActiveMaterial()
	{
		Game.StartDesign();
		Dress dress = GlobalVariables.dress;
		// On a new design the colour categories give 3 and pattern and detail give 0; Ribbons,
		// which is no material category, gives -1.
		Assert.Equal(new[] { 3, 3, 3, 0, 0, -1 }, new[] { "RedColor", "GreenColor", "BlueColor", "Pattern", "Detail", "Ribbons" }.Select(dress.ReturnIdForMaterialPart));
		// GreenColor reads the belt's color2, so setting it to list entry 1 gives 1.
		dress.belt.refToDressMat.color2 = GlobalVariables.listOfColors[1];
		Assert.Equal(1, dress.ReturnIdForMaterialPart("GreenColor"));
		// Once a current accessory exists, Detail reads that accessory's detailMap id instead of
		// the belt's.
		GlobalVariables.currentAccessories = new Accessories();
		GlobalVariables.currentAccessories.SetValues(GlobalVariables.listOfRibbons[0]);
		GlobalVariables.currentAccessories.refToDressMat.detailMap.id = 1;
		Assert.Equal(1, dress.ReturnIdForMaterialPart("Detail"));
	}
}
