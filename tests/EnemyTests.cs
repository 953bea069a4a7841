/*
 * Drives a fresh level with wait and fire commands and checks the enemy's behaviour. It must
 * patrol its points in order, enter combat with the player in front, chase after being fired at,
 * and stop limp at zero health.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Fact]
	public void PatrolsInOrderThenFightsThePlayerInView()
	{
		Level level = Level.Build();
		List<GameObject> visited = new List<GameObject> { level.enemy.moveScript.moveTarget };
		// At 1/60 s a frame this allows 20 s. Four targets mean all three points and the return to
		// the first.
		for(int frame = 0; frame < 1200 && visited.Count < 4; frame++)
		{
			level.Run("wait");
			if(level.enemy.moveScript.moveTarget != visited[visited.Count - 1])
			{
				visited.Add(level.enemy.moveScript.moveTarget);
			}
		}
		GameObject[] points = level.enemy.patrolLocations;
		Assert.Equal(new[] { points[0], points[1], points[2], points[0] }, visited);
		Assert.Equal(aiStates.Patrol, level.enemy.currentAIState);

		level.Run("wait");
		level.player.transform.position = level.enemy.transform.position + level.enemy.transform.forward * 6;
		int blood = 0;
		for(int frame = 0; frame < 120; frame++)
		{
			level.Run("wait");
			// Keeps the largest count of particle effects seen in the player's hierarchy on any
			// frame; it must get above zero.
			blood = System.Math.Max(blood, level.player.gameObject.GetComponentsInChildren<particleRemove>().Length);
		}
		Assert.Equal(aiStates.Combat, level.enemy.currentAIState);
		level.health.setHitRegistry();
		Vector3 at = level.enemy.transform.position;
		level.Run("wait 30");
		Assert.Equal(at, level.enemy.transform.position);
		Assert.True(blood > 0);
		Assert.Equal(aiStates.Combat, level.enemy.currentAIState);
	}

	[Fact]
	public void AHitSendsItAfterThePlayerWhereverItGoes()
	{
		Level level = Level.Build();
		level.Run("fire 300");
		level.player.transform.position = new Vector3(10, 0, 0);
		level.Run("wait 60");
		level.player.transform.position = new Vector3(-10, 0, 0);
		// 600 frames are 10 s, enough at agent speed 2 for 20 units of walking.
		level.Run("wait 600");
		// It stops to shoot once the line to the player's body is under combatDistance.
		Assert.True((level.enemy.transform.position - level.player.transform.position).magnitude < level.enemy.combatDistance + 1);
	}

	[Fact]
	public void AtNoHealthItStopsAndFallsLimp()
	{
		Level level = Level.Build();
		level.health.currentHealth = 0;
		// One frame lets the scripts act on the zero health before the resting position is
		// sampled.
		level.Run("wait");
		Vector3 at = level.enemy.transform.position;
		level.Run("wait 30");
		Assert.Equal(at, level.enemy.transform.position);
		Assert.False(level.enemy.moveScript.enabled);
		Assert.False(level.enemy.enabled);
		Assert.All(level.enemy.gameObject.GetComponentsInChildren<Rigidbody>(), body => Assert.False(body.isKinematic));
		Assert.Null(level.enemy.weaponScript.transform.parent);
	}
}
