/*
 * Starts the game and runs ten frames, then checks that startup raised no exceptions, shows Log In
 * and loaded the dress data.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartLoadsDataAndShowsLogIn()
	{
		Game.Start();
		Game.Run("frames 10");
		Assert.Empty(Engine.exceptions);
		Assert.Equal("Log In", Game.Run("get Canvas/MainMenu/LogInLogOut1 Text text"));
		Assert.Equal("Dress", Game.Run("get - GlobalVariables dress"));
		Assert.Equal("3", Game.Run("get - GlobalVariables listOfDressTops.Count"));
	}
}
