/*
 * Fires in a fresh level and checks the flower marks kept in a static list and container, what a
 * hit does to the enemy, and when a muzzle flash disappears.
 */
using UnityEngine;
using Xunit;

public class ShootingTests
{
	[Fact]
	public void PressesHoldsAndTheCapDecideTheMarks()
	{
		Level level = Level.Build();
		level.Run("look 0 -2 10");
		level.Run("fire 60");
		Assert.Single(handleWeapons.flowerList);
		level.Run("scroll 1");
		level.Run("fire 12");
		Assert.Equal(3, handleWeapons.flowerList.Count);
		handleWeapons.maxFlowers = 4;
		try
		{
			level.Run("fire 60");
			Assert.Equal(3, handleWeapons.flowerList.Count);
			Assert.Equal(3, GameObject.Find("FlowerContainer").transform.childCount);
		}
		finally
		{
			// The cap is static, so finally restores it for later tests even when an assertion
			// fails.
			handleWeapons.maxFlowers = 250;
		}
	}

	[Fact]
	public void AHitBleedsDamagesAndAlertsTheEnemy()
	{
		Level level = Level.Build();
		level.Run("fire");
		Assert.Single(level.enemy.gameObject.GetComponentsInChildren<particleRemove>());
		Assert.Equal(75, level.health.currentHealth);
		Assert.Equal(aiStates.Cautious, level.enemy.currentAIState);
		Assert.Empty(handleWeapons.flowerList);
	}

	[Fact]
	public void AMuzzleFlashGoesAfterItsParticlesFade()
	{
		Level level = Level.Build();
		level.Run("fire");
		// Assert.True uses Unity's implicit bool on GameObject, which is false for null or
		// destroyed objects.
		Assert.True(GameObject.Find("MuzzleFlash(Clone)"));
		level.Run("wait 16");
		Assert.True(GameObject.Find("MuzzleFlash(Clone)"));
		level.Run("wait 3");
		Assert.False(GameObject.Find("MuzzleFlash(Clone)"));
	}
}
