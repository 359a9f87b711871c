/*
 * Checks the wheel's turning rate and that the following wheel copies the other wheel's rotation
 * in the same frame.
 */
using UnityEngine;
using Xunit;

public class RotationTests : SceneTest
{
	GameObject wheel = new GameObject();

	[Fact]
	public void TheWheelTurnsSixDegreesASecondForEachRotationPerMinute()
	{
		wheel.AddComponent<ContRotation>();
		Engine.Frame(0.5f);
		Engine.Frame(0.5f);
		// With nothing set, two half-second frames at 6 degrees a second per rotation per minute
		// give 60 degrees, that is, 10 rpm.
		AssertRotation(Quaternion.Euler(0, 60, 0), wheel.transform.rotation);
	}

	[Fact]
	public void TheFollowingWheelTakesTheOtherWheelsRotation()
	{
		wheel.transform.rotation = Quaternion.Euler(0, 30, 0);
		GameObject follower = new GameObject();
		follower.AddComponent<CopyRotation>().otherWheel = wheel.transform;
		Engine.Frame(1);
		AssertRotation(wheel.transform.rotation, follower.transform.rotation);
	}

	static void AssertRotation(Quaternion expected, Quaternion actual)
	{
		// Only y and w are compared, because a turn about Y leaves x and z at zero.
		Assert.Equal(expected.y, actual.y, 4);
		Assert.Equal(expected.w, actual.w, 4);
	}
}
