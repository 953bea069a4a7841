/*
 * Builds a fresh level, drives it with scripted commands, and checks where the player ends up, how
 * the camera turns, and which single weapon is held and where it settles.
 */
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
	[Fact]
	public void WalkFollowsTheFlattenedViewAndStaysOnTheGround()
	{
		Level level = Level.Build();
		level.Run("look 2.5 0 9");
		level.Run("look 0 -2 3");
		level.Run("w 60");
		Vector3 at = level.player.transform.position;
		Assert.Equal(5, at.x, 2);
		Assert.Equal(0, at.y, 4);
		Assert.Equal(0, at.z, 2);
	}

	[Fact]
	public void LookTurnsYawAndStopsPitchAtItsLimits()
	{
		Level level = Level.Build();
		level.Run("look 1 0 5");
		Assert.Equal(20, Camera.main.transform.rotation.eulerAngles.y, 2);
		level.Run("look 0 -2 30");
		Assert.Equal(75, Camera.main.transform.rotation.eulerAngles.x, 2);
		level.Run("look 0 2 30");
		// Unity reports euler angles from 0 to 360, so a pitch of -45 reads as 315.
		Assert.Equal(360 - 45, Camera.main.transform.rotation.eulerAngles.x, 2);
	}

	[Theory]
	[InlineData("scroll -1", "Shotgun(Clone)")]
	[InlineData("scroll 1", "Rifle(Clone)")]
	public void ScrollingSwapsTheOneWeaponAndWrapsAtEitherEnd(string command, string first)
	{
		Level level = Level.Build();
		level.Run(command);
		Assert.Equal(first, Held().gameObject.name);
		level.Run(command);
		level.Run(command);
		level.Run("wait");
		// Three scrolls in the same direction land back on the pistol.
		Assert.Equal("Pistol(Clone)", Held().gameObject.name);
		Assert.Equal(1, Camera.main.transform.childCount);
		level.Run("look 5 0 3");
		level.Run("wait 400");
		// After a turn and a long wait, the weapon must sit within 0.01 of the camera's only
		// child.
		Vector3 gap = Held().transform.position - Camera.main.transform.GetChild(0).position;
		Assert.True(gap.magnitude < 0.01f);
	}

	/// <summary>
	/// Fails unless exactly one moveWeapon exists, so each check also proves the previous weapon
	/// was removed.
	/// </summary>
	static moveWeapon Held()
	{
		moveWeapon[] held = Object.FindObjectsOfType<moveWeapon>();
		Assert.Single(held);
		return held[0];
	}
}
