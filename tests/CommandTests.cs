/*
 * Each rejected line must return an error before any frame runs, so the level clock stays where
 * Build left it.
 */
using UnityEngine;
using Xunit;

public class CommandTests
{
	[Theory]
	[InlineData("jump")]
	[InlineData("look 1")]
	[InlineData("w two")]
	[InlineData("wait 0")]
	[InlineData("scroll x")]
	public void ALineItDoesNotTakeRunsNoFrames(string line)
	{
		Level level = Level.Build();
		float before = Time.timeSinceLevelLoad;
		Assert.StartsWith("error", level.Run(line));
		Assert.Equal(before, Time.timeSinceLevelLoad);
	}
}
