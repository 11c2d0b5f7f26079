/*
 * Checks that a fresh start shows the Menu, and that the menu buttons with the default ball load
 * level 1 of TrailGame with its ball, controls and services.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void MenuButtonsLeadIntoLevelOne()
	{
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("ButtonClickEvents.PlayBtn_Pressed", "LevelSelectionManager.GotoCarSelection 1", "BallSelectionManager.NextButtonPressedAtBallSelect", "wait 3");

		Assert.Equal("TrailGame", Application.loadedLevelName);
		Assert.True(Shown("Level1(Clone)"));
		Assert.Equal("Tango", Find("Ball").GetComponent<Renderer>().material.name);
		Assert.True(Shown("Controls"));
		Assert.True(Shown("Services"));
	}
}
