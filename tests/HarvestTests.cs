/*
 * Plays the farm level, Level1, and the cargo level, Level3, through Session commands and checks
 * what the scene shows after each step. Car1 harvests three crops, control passes to Car2, the
 * trolley fills, and the tutorial arrows follow the shared GamePlay.levelDone counter. The waits
 * are sized from the delays asserted here.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HarvestTests : Session {
	/// <summary>
	/// The 6.6-second wait covers the handover traced below: 0.02 + 2 + 4.5 = 6.52 seconds after
	/// the last crop, so Car2 has control when the helper returns.
	/// </summary>
	static void Harvest() {
		Drive("Level1");
		for (int i = 1; i <= 3; i++) Do("enter Car1 Crop" + i, "exit Car1 Crop" + i);
		Do("wait 6.6");
	}

	[Fact]
	public void HarvestingEveryCropHandsOverToTheTractor() {
		Drive("Level1");
		Do("enter Car1 Crop1");
		Assert.True(Get<ParticleEmitter>("Emitter1").emit);
		Assert.True(Get<ParticleEmitter>("Emitter2").emit);
		Do("exit Car1 Crop1");
		Assert.Null(Find("Crop1"));
		Assert.False(Get<ParticleEmitter>("Emitter1").emit);
		Assert.NotNull(Find("Spot1"));
		// After one crop Spot1 is still there; it goes only after the third crop.
		Do("enter Car1 Crop2", "exit Car1 Crop2", "enter Car1 Crop3", "exit Car1 Crop3", "wait 0.02");
		Assert.Null(Find("Spot1"));
		Assert.Equal("", Get<Animator>("JackArm").state);
		// JackArm is still idle 0.02 seconds after the last crop and is animating 2 seconds later,
		// so the arm starts within that window.
		Do("wait 2");
		Assert.Equal("animation1", Get<Animator>("JackArm").state);
		Assert.True(Get<Animator>("JackArm").enabled);
		Assert.True(Get<Renderer>("Arrow").enabled);
		Assert.Equal(1, GamePlay.levelDone);
		Do("wait 4.5");
		Assert.True(((Behaviour)Find("Car2").GetComponent("CarControl")).enabled);
		Assert.False(((Behaviour)Find("Car1").GetComponent("CarControl")).enabled);
		Assert.NotNull(Find("Spot2"));
		Assert.Equal("3 / P : 2", PText());
	}

	[Fact]
	public void FillingTheTrolleyMovesTheLevelOnOnceToTheHouse() {
		Harvest();
		Do("click startGame", "enter Jack Trolley", "wait 2");
		Assert.NotNull(Find("Blower"));
		Assert.NotNull(Find("TrollyGrass"));
		// While the trolley fills, Car2 is held kinematic; 2 seconds later the grass reaches a y
		// scale of about 2.61 and the blower is gone.
		Assert.True(Find("Car2").rigidbody.isKinematic);
		Do("wait 2");
		Assert.InRange(Find("TrollyGrass").transform.localScale.y, 2.6f, 2.62f);
		Assert.Null(Find("Blower"));
		Do("wait 4.5");
		Assert.NotNull(Find("Spot3"));
		Assert.Equal("3 / P : 1", PText());
		Assert.Equal(2, GamePlay.levelDone);
		// levelDone moves from 1 to 2 only once: 5 seconds on, the spot count is unchanged and the
		// complete panel is still hidden.
		Do("wait 5");
		Assert.Equal("3 / P : 1", PText());
		Assert.False(Play().UI[0].activeSelf);
		Do("click startGame", "enter Spot3Trigger Car1", "wait 5");
		Assert.True(Shown(0));
	}

	[Fact]
	public void EachTutorialStageShowsItsArrowAndARetryStartsAgain() {
		Start("Level1");
		Assert.True(Get<Renderer>("TutArrow1").enabled);
		Assert.False(Get<Renderer>("TutArrow2").enabled);
		Assert.StartsWith("Follow the arrow", Get<Text>("Instruction").text);
		Do("wait 5", "click startGame");
		// levelDone is set directly to skip the harvest, and the short wait lets the level swap
		// arrows.
		GamePlay.levelDone = 1;
		Do("wait 0.02");
		Assert.True(Get<Renderer>("TutArrow2").enabled);
		Assert.False(Get<Renderer>("TutArrow1").enabled);
		Assert.True(Shown(8));
		Assert.StartsWith("Drive the tractore", Get<Text>("Instruction").text);
		GamePlay.levelDone = 2;
		// With no wait after the click, the third arrow is already lit.
		Do("click startGame");
		Assert.True(Get<Renderer>("TutArrow3").enabled);
		Assert.False(Get<Renderer>("TutArrow2").enabled);
		Assert.True(Shown(8));
		Do("click Retry");
		Assert.True(Get<Renderer>("TutArrow1").enabled);
		Assert.False(Get<Renderer>("TutArrow3").enabled);
	}

	[Fact]
	public void CargoLeavingTheBedIsDetachedAndRecounted() {
		Start("Level3");
		Do("enter CargoBed Box1", "enter CargoBed Box2");
		// Boxes in the bed add to GamePlay.totalContainer; a box that leaves is unparented and
		// subtracted, and a box that comes back is put under Cargo again.
		Assert.Same(Find("Cargo"), CountObject.objContainer);
		Assert.Equal(2f, GamePlay.totalContainer);
		Do("exit CargoBed Box1");
		Assert.Null(Find("Box1").transform.parent);
		Assert.Equal(1f, GamePlay.totalContainer);
		Do("enter CargoBed Box1");
		Assert.Same(Find("Cargo").transform, Find("Box1").transform.parent);
		Assert.Equal(2f, GamePlay.totalContainer);
	}
}
