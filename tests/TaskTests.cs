/*
 * Plays each task panel of rounds one to three to its end and checks the points it adds. Play.Task
 * loads a fresh round, lets the boss pass and opens a task by button number, so each Points read
 * holds that task's points alone. Many panels need a short wait for their finishing animation, and
 * a close, before the points show.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Each task panel played to its end. A task's points are those of its number:
/// 1500, 1500, 1500, 2000, 2500, 1200, 2000, 1000.
/// </summary>
public class TaskTests
{
	[Fact]
	public void EyeLashesNeedAFreshTapEachInRoundOneAndADragInRoundThree()
	{
		Play.Task(1, 1);
		// In round one the press counts lash1 but the drag over lash2 does not; only a fresh tap
		// on lash2 completes the task.
		Play.Run("press lash1; drag lash2; release; tap lash3; tap lash4; tap lash5");
		Assert.Equal(0, Play.Points);
		Play.Run("tap lash2");
		Assert.Equal(1500, Play.Points);
		Play.Task(3, 8);
		// Round three's task 8 takes all the lashes in one drag, for 1000.
		Play.Run("press lash1; drag lash2; drag lash3; drag lash4; drag lash5; release");
		Assert.Equal(1000, Play.Points);
	}

	[Fact]
	public void EmailIsTypedAndSent()
	{
		Play.Task(1, 2);
		Play.Run("tap letter");
		// The reply has 22 characters including four spaces. It takes 18 taps because each space
		// goes with its next letter, and send appears only after the last tap.
		Play.Repeat("tap keyboard", 17);
		Assert.False(Play.Shown("send"));
		Play.Run("tap keyboard");
		Assert.Equal("I am working very hard", Play.Text("reply/typed"));
		// A second tap on send adds no more points.
		Play.Run("tap send; tap send");
		Assert.Equal(1500, Play.Points);
		Assert.Equal("gameCompleteTask", Play.Sprite("task2"));
	}

	[Fact]
	public void NailsAreTapped()
	{
		Play.Task(1, 3);
		Play.Run("tap nail1; tap nail2; tap nail3; tap nail4");
		Assert.Equal(0, Play.Points);
		Play.Run("tap nail5");
		Assert.Equal(1500, Play.Points);
	}

	[Fact]
	public void FaceMaskSegmentsThenDrying()
	{
		Play.Task(1, 7);
		// The drying ends between 2.5 s and 3.1 s after the fourth segment.
		Play.Run("tap segment1; tap segment2; tap segment3; tap segment4; wait 2.5");
		Assert.Equal(0, Play.Points);
		Play.Run("wait 0.6");
		Assert.Equal(2000, Play.Points);
	}

	[Fact]
	public void DrinkIsDrunkByAlternatingHands()
	{
		Play.Task(1, 8);
		// Twenty alternating taps of 0.05 each fill the bar.
		Play.Repeat("tap left; tap right", 10);
		Assert.Equal(1000, Play.Points);
	}

	[Fact]
	public void HairCurlersGoOnTappedStrands()
	{
		Play.Task(2, 8);
		Play.Run("tap strand1; tap strand2; tap strand3; tap strand4");
		Assert.Equal(1000, Play.Points);
	}

	[Fact]
	public void CoconutIsCrackedAndFilled()
	{
		Play.Task(1, 4);
		// Four taps crack the coconut, then the straw and the umbrella are each dragged onto it.
		Play.Run("tap coconut; tap coconut; tap coconut; tap coconut; press straw; drag coconut; release; press umbrella; drag coconut; release; wait 0.1");
		Assert.True(Play.Shown("Coconut/cleared"));
		Play.Run("tap close");
		Assert.Equal(2000, Play.Points);
	}

	[Fact]
	public void ColaIsDrunkBySixteenAlternatingTaps()
	{
		Play.Task(1, 5);
		// Sixteen alternating taps reach frame 16, and the points come after the close.
		Play.Repeat("tap right; tap left", 8);
		Assert.Equal("cola 16", Play.Sprite("Cola/cola"));
		Play.Run("wait 0.1; tap close");
		Assert.Equal(2500, Play.Points);
	}

	[Fact]
	public void ShapesAreColouredByMovingOverThem()
	{
		Play.Task(1, 6);
		// Each shape is rubbed for 1.2 s.
		Play.Run("rub shape1 1.2; rub shape2 1.2; rub shape3 1.2; wait 0.1; tap close");
		Assert.Equal(1200, Play.Points);
	}

	[Fact]
	public void EggsAreCutOutAndPutInTheirPlaces()
	{
		Play.Task(2, 1);
		// Each egg is cut out by rubbing its scissors, then dragged to its own place.
		Play.Run("rub blue scissors 1.2; wait 0.6; press blue egg; drag blue place; release");
		Play.Run("rub yellow scissors 1.2; wait 0.6; press yellow egg; drag yellow place; release; wait 0.1; tap close");
		Assert.Equal(1500, Play.Points);
	}

	[Fact]
	public void AnEggIsColouredLikeTheTemplate()
	{
		Play.Task(2, 2);
		// Sections 2 and 7 take colour 2, section 3 takes colour 3 and section 5 takes colour 4,
		// as the template has them.
		Play.Run("tap colour2; tap egg/section2; tap egg/section7; tap colour3; tap egg/section3; tap colour4; tap egg/section5");
		Play.Run("wait 0.1; tap close");
		Assert.Equal(1500, Play.Points);
	}

	[Fact]
	public void EyeLashesFlickWhenClicked()
	{
		Play.Task(2, 3);
		Play.Run("tap lash1; tap lash2; tap lash3; tap lash4; tap lash5; wait 0.4; tap close");
		Assert.Equal(1500, Play.Points);
	}

	[Fact]
	public void AFaceMaskIsRubbedOff()
	{
		Play.Task(2, 4);
		Play.Run("rub mask 3; tap close");
		Assert.Equal(2000, Play.Points);
	}

	[Fact]
	public void PetalsArePulledLoveMeLoveMeNot()
	{
		Play.Task(2, 5);
		Play.Run("tap petal1");
		// The message alternates with each petal pulled.
		Assert.Equal("Love Me", Play.Text("FlowerPetals/message"));
		Play.Run("tap petal2");
		Assert.Equal("Love Me Not", Play.Text("FlowerPetals/message"));
		Play.Run("tap petal3; tap petal4; tap petal5; tap petal6; wait 0.6; tap close");
		Assert.Equal(2500, Play.Points);
	}

	[Fact]
	public void HairIsCurled()
	{
		Play.Task(2, 6);
		Play.Run("tap strand1; tap strand2; tap strand3; tap strand4; wait 1.1; tap close");
		Assert.Equal(1200, Play.Points);
	}

	[Fact]
	public void IceCreamIsBittenAway()
	{
		Play.Task(2, 7);
		Play.Run("tap scoop1; tap scoop2; tap scoop3; tap close");
		Assert.Equal(2000, Play.Points);
	}

	[Fact]
	public void MarksAreIronedAway()
	{
		Play.Task(3, 1);
		// Each mark needs 0.2 s of ironing.
		Play.Run("rub mark1 0.2; rub mark2 0.2; rub mark3 0.2; rub mark4 0.2; wait 0.1; tap close");
		Assert.Equal(1500, Play.Points);
	}

	[Fact]
	public void TwoItemsAreKnitted()
	{
		Play.Task(3, 2);
		// 42 alternating taps finish both items, and the hand's tween stops.
		Play.Repeat("tap left; tap right", 21);
		Play.Run("wait 0.1");
		Assert.False(Play.Get<TweenRotation>("left hand").enabled);
		Play.Run("tap close");
		Assert.Equal(1500, Play.Points);
	}

	[Fact]
	public void AScarfIsKnitted()
	{
		Play.Task(3, 3);
		Play.Repeat("tap left; tap right", 10);
		// Twenty-one taps finish the scarf. After 2.2 s the hand stops and the scarf rests at y
		// -2.
		Play.Run("tap left; wait 2.2");
		Assert.False(Play.Get<TweenRotation>("right hand").enabled);
		Assert.Equal(-2f, Host.Find("scarf").transform.localPosition.y, 2);
		Play.Run("tap close");
		Assert.Equal(1500, Play.Points);
	}

	[Fact]
	public void ObjectsAreMovedIntoHoles()
	{
		Play.Task(3, 4);
		// Balls go into holes with numbers other than their own, and the task still accepts them.
		Play.Run("press ball1; drag hole2; release; press ball2; drag hole1; release; press ball3; drag hole3; release; wait 0.1; tap close");
		Assert.Equal(2000, Play.Points);
	}

	[Fact]
	public void EachNailIsPolishedWithTwoTaps()
	{
		Play.Task(3, 5);
		// A third tap leaves the nail at nail_03.
		Play.Run("tap nail1; tap nail1; tap nail1");
		Assert.Equal("nail_03", Play.Sprite("nail1"));
		Play.Run("tap nail2; tap nail2; tap nail3; tap nail3; tap nail4; tap nail4; tap nail5; tap nail5; wait 0.1; tap close");
		Assert.Equal(2500, Play.Points);
	}

	[Fact]
	public void APostGetsAPictureThenItsText()
	{
		Play.Task(3, 6);
		// Typing before a picture is uploaded adds nothing.
		Play.Run("tap keyboard");
		Assert.Equal(string.Empty, Play.Text("SocialImage/typed"));
		Play.Run("tap upload; tap picture");
		// Ten taps type "New nails!" one character each, the space included, unlike the email.
		Play.Repeat("tap keyboard", 10);
		Assert.Equal("New nails!", Play.Text("SocialImage/typed"));
		Play.Run("tap close");
		Assert.Equal(1200, Play.Points);
	}

	[Fact]
	public void AMessageIsTyped()
	{
		Play.Task(3, 7);
		// Three taps give "So ", so the space takes a tap of its own; seven taps finish the
		// message.
		Play.Repeat("tap keyboard", 3);
		Assert.Equal("So ", Play.Text("SocialMessage/typed"));
		Play.Repeat("tap keyboard", 4);
		Play.Run("tap close");
		Assert.Equal(2000, Play.Points);
	}
}
