/*
 * Drives the 3D card scroll through text commands sent to the game harness and reads back what the
 * cards show: the item number on each card, whether its background is visible, which card is
 * marked selected, and how the dress model turns per category. Each test starts a design session
 * and picks a category before sending drag or pointer calls.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScrollTests
{
	/// <summary>
	/// Returns the text of the TextMesh on the card's ID child, the number the card displays.
	/// </summary>
	static string Id(int n) { return Game.Card(n).transform.Find("ID").GetComponent<TextMesh>().text; }
	/// <summary>
	/// A card counts as shown when its Background child is active itself; an inactive parent does
	/// not change activeSelf.
	/// </summary>
	static bool Shown(int n) { return Game.Card(n).transform.Find("Background").gameObject.activeSelf; }
	/// <summary>
	/// The delta is text such as "-450,0", appended to the command that calls OnDrag on the scroll
	/// holder.
	/// </summary>
	static void Drag(string delta) { Game.Run("call 3DScroll/ScrollHolder ScrollMenager OnDrag " + delta); }

	[Fact]
	public void ACategoryFillsTheCardsAndSelectsTheCurrentItem()
	{
		Game.StartDesign();
		Game.Category("DressTops");
		Assert.Equal(new[] { "0", "1", "2" }, new[] { Id(0), Id(1), Id(2) });
		// The card left of card 0 is expected hidden at the start of the list.
		Assert.False(Shown(-1));
		Assert.True(Game.Card(0).transform.Find("Background").GetComponent<Animator>().GetBool("Selected"));
		Assert.False(Game.Card(1).transform.Find("Background").GetComponent<Animator>().GetBool("Selected"));
		Assert.Equal(new Vector3(0, 180, 0), GameObject.Find("Dress").transform.localEulerAngles);
		Game.Category("DressLeftSleeves");
		Assert.Equal("DressLeftSleeves", GlobalVariables.typeOfDressPart);
		Assert.Equal(new Vector3(0, 270, 0), GameObject.Find("Dress").transform.localEulerAngles);
		Assert.False(Shown(2));
		// Switching back and forth between sleeve categories before the check makes sure card 1
		// still has a texture after repeated refills.
		Game.Category("DressRightSleeves");
		Game.Category("DressLeftSleeves");
		Game.Category("DressRightSleeves");
		Assert.NotNull(Game.Card(1).transform.Find("ModelHolder/Model").GetComponent<MeshRenderer>().material.mainTexture);
	}

	[Fact]
	public void CardNumbersWrapHidePastTheEndsAndStopTheDrag()
	{
		Game.StartDesign();
		Game.Category("GreenColor");
		ScrollMenager scroll = Game.Find<ScrollMenager>("3DScroll/ScrollHolder");
		Assert.True(scroll.startStop);
		// Item_-2 sits two places before card 0 and reads index 4, so numbering wraps from the
		// start round to the other end of this category.
		Assert.Equal("4", Game.Run("get 3DScroll/ScrollHolder/Item_-2 ScrollItem index"));
		Game.Run("call 3DScroll/ScrollHolder ScrollMenager OnBeginDrag");
		// A -450 drag reaches the end of the list: card 0 holds number 4, endStop is set and card
		// 2 is hidden.
		Drag("-450,0");
		Assert.Equal(4, Game.Card(0).MyCurrentCardNum);
		Assert.Equal("4", Id(1));
		Assert.True(scroll.endStop);
		Assert.True(Shown(1));
		Assert.False(Shown(2));
		// Dragging further past the end leaves card 0 at number 4.
		Drag("-300,0");
		Assert.Equal(4, Game.Card(0).MyCurrentCardNum);
		Drag("1000,0");
		Assert.Equal(1, Game.Card(0).MyCurrentCardNum);
		// Card numbers out of range are mapped back: 7 reads index 1 with the card hidden, and -6
		// reads index 0 with startStop set.
		Game.Card(2).MyCurrentCardNum = 7;
		Assert.Equal("1", Game.Run("get 3DScroll/ScrollHolder/Item_2 ScrollItem index"));
		Assert.False(Shown(2));
		Game.Card(2).MyCurrentCardNum = -6;
		Assert.Equal("0", Game.Run("get 3DScroll/ScrollHolder/Item_2 ScrollItem index"));
		Assert.True(scroll.startStop);
	}

	[Fact]
	public void AButtonPressedWhileDraggingIsNotAClick()
	{
		Game.StartDesign();
		Game.Category("DressTops");
		// OnBeginDrag runs before the pointer goes down, so this press counts as part of a drag
		// and the category change after it leaves partToRefresh at DressTops.
		Game.Run("call 3DScroll/ScrollHolder ScrollMenager OnBeginDrag",
			"call Canvas/SelectModels/RedColor DisableInteracion OnPointerDown");
		Game.Category("RedColor");
		Assert.Equal("DressTops", GlobalVariables.partToRefresh);
		// Releasing the pointer, ending the drag and waiting one frame makes the button
		// interactable again, so the next press is a normal click.
		Game.Run("call Canvas/SelectModels/RedColor DisableInteracion OnPointerUp", "call 3DScroll/ScrollHolder ScrollMenager OnEndDrag", "frames 1");
		Assert.True(Game.Find<Button>("Canvas/SelectModels/RedColor").interactable);
		Game.Run("call Canvas/SelectModels/RedColor DisableInteracion OnPointerDown");
		Game.Category("RedColor");
		Assert.Equal("RedColor", GlobalVariables.partToRefresh);
	}
}
