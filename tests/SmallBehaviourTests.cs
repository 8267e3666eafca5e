/*
 * Checks the DOTween demo scene and small behaviours by reading positions, scales and flags at set
 * times. Near allows 0.1 units of distance. Some steps call Commands.Run or Host directly, so
 * their printed output is not required to be empty.
 */
using UnityEngine;
using Xunit;

// J42 (the DOTween scripts) and J43 (the small behaviours).
public class SmallBehaviourTests : GameTest
{

	static void Near(Vector3 expected, Vector3 actual)
	{
		// The message names both vectors, since Assert.True alone would not show them.
		Assert.True((expected - actual).magnitude < 0.1f, "expected " + expected + " but was " + actual);
	}

	[Fact]
	public void J42_BasicsMovesBothCubesThereAndBackForever()
	{
		Run("load Tweens", "wait 1");
		// After 1 s cube A is at (-2, 2, 0) and cube B at (0, 2, 0). One second later they reach
		// the origin and (2, 0, 0), and then B comes back.
		Near(new Vector3(-2, 2, 0), Obj("CubeA").transform.position);
		Near(new Vector3(0, 2, 0), Obj("CubeB").transform.position);
		Run("wait 1");
		Near(Vector3.zero, Obj("CubeA").transform.position);
		Near(new Vector3(2, 0, 0), Obj("CubeB").transform.position);
		Run("wait 1");
		Near(new Vector3(0, 2, 0), Obj("CubeB").transform.position);
	}

	[Fact]
	public void J42_SequencesMovesTurnsAndScalesItsTargetIn2Seconds()
	{
		Run("load Tweens", "wait 2");
		var target = Obj("Target").transform;
		Near(new Vector3(8, 2, 0), target.position);
		Assert.InRange(target.localScale.y, 0.19f, 0.25f);
		// At 2 s the target is at (8, 2, 0), scaled to about 0.2 in y and turned about 135 degrees
		// about y. At 4 s it is back at (4, 0, 0) with full scale.
		Assert.InRange(target.rotation.eulerAngles.y, 134f, 136f);
		Run("wait 2");
		Near(new Vector3(4, 0, 0), target.position);
		Assert.InRange(target.localScale.y, 0.95f, 1f);
	}

	[Fact]
	public void J43_PinchZoomAndTutorialKeysInTheWalkingGame()
	{
		// Called directly, so any output of the load is not checked.
		Commands.Run("load BoyWalk");
		float size = Camera.main.orthographicSize;
		Run("pinch 100");
		// A pinch of 100 grows the orthographic size by 5, compared to 3 decimal places.
		Assert.Equal(size + 5, Camera.main.orthographicSize, 3);
		Run("pinch -400");
		// A large inward pinch must still leave a positive size.
		Assert.True(Camera.main.orthographicSize > 0);

		Run("click PlayButton", "click NextButton", "wait 0.1", "click Button_right_1", "click Button_right_2", "click Button_right_3", "click Button_right_4", "wait 2.1");
		var tutorial = GameObject.Find("TutorialBoyWalk").GetComponent<KidTutorial>();
		// After the quiz the tutorial shows its on-screen keys and hides the keyboard key.
		Assert.All(tutorial.appKeys, key => Assert.True(key.activeSelf));
		Assert.False(tutorial.keyboardKey.activeSelf);
	}

	[Fact]
	public void J43_TestFlagsThePlayersCollisionAndTheBubblePulses()
	{
		Commands.Run("load CycleCar");
		Commands.Run("call UIHandler showPopup_CyclePuzzle");
		// One frame lets the puzzle popup create its pieces before Piece1 is looked up.
		Host.Step();
		var bubble = GameObject.Find("Piece1").GetComponent<UIBubble>();
		bubble.activate();
		Host.Run(0.2f);
		// 0.2 s after activate the bubble is over 1.05 in scale. deactivate must reset it to 1 at
		// once.
		Assert.True(bubble.transform.localScale.x > 1.05f);
		bubble.deactivate();
		Assert.Equal(1f, bubble.transform.localScale.x);

		var log = "";
		// Log lines are collected so the collision message can be checked, then Console output is
		// restored.
		Host.Log = line => log += line + "\n";
		Run("load BoyWalk", "press DownArrow", "wait 0.1");
		var test = Obj("Test").GetComponent<Test>();
		Assert.False(test.IsCollided);
		Run("wait 0.2", "release DownArrow");
		Host.Log = System.Console.WriteLine;
		Assert.True(test.IsCollided);
		Assert.Contains("Test enters collision with SimpleIsoObjectController", log);
		Run("press UpArrow", "wait 0.4", "release UpArrow");
		// Walking back up for 0.4 s must clear the collision flag.
		Assert.False(test.IsCollided);
	}
}
