using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class EndOfRunTests : Fixture
{
	static int Credits
	{
		get { return StoreInventory.GetItemBalance("credits_ID"); }
	}

	[Fact]
	public void EndOfRunPaysAfterTwoSecondsAndShowsTheEndPanel()
	{
		myCamera game = EndRunAt(300, 2);
		Assert.Equal(0, Credits);
		Engine.Run(0.5f);
		Assert.Equal("250M IN A RUN", game.completedChallenge.text);
		game.DisplayChallenges();
		Assert.True(game.endGamePanel.activeSelf && !game.score.activeSelf && !game.achievementMenu.activeSelf);
		Assert.Equal("DISTANCE COMPLETED: 300M\n \n CREDITS EARNED: 60", game.finalDistance.text);
		Assert.Equal("NEW BEST SCORE! 300", game.newBest.text);
		Assert.Equal(300, StoreInventory.GetItemBalance("bestDistance_ID"));
		Assert.Equal(300, StoreInventory.GetItemBalance("totalDistance_ID"));
		Assert.Equal(300, StoreInventory.GetItemBalance("todayDistance_ID"));
		Assert.Equal(1060, Credits);
	}

	[Fact]
	public void PayoutIsAFifthTruncatedATieIsNoBestAndOver99999PaysNothing()
	{
		myCamera game = EndRunAt(249);
		Assert.Equal(49, Credits);
		Assert.True(game.endGamePanel.activeSelf);
		game = EndRunAt(249);
		Assert.Equal("", game.newBest.text);
		Assert.Equal(98, Credits);
		game = EndRunAt(100000);
		Assert.Equal(98, Credits);
		Assert.Equal(498, StoreInventory.GetItemBalance("totalDistance_ID"));
		Assert.StartsWith("DISTANCE COMPLETED: 0M", game.finalDistance.text);
	}

	[Fact]
	public void ChallengesPayOnceAtTheirThresholdsAndShowOneAtATime()
	{
		myCamera game = EndRunAt(1000);
		Assert.Equal(new[] { 0, 1, 2, 3, 5, 7 }, Shown(game));
		Assert.Equal(200 + 5000 + 2000, Credits);
		StoreInventory.GiveItem("totalDistance_ID", 98999);
		game = EndRunAt(20);
		Assert.Equal(new[] { 4, 6, 8, 9 }, Shown(game));
		Assert.Equal(7200 + 4 + 1000 + 2000 + 3000 + 5000, Credits);
		Assert.True(game.endGamePanel.activeSelf);
	}

	static List<int> Shown(myCamera game)
	{
		List<int> shown = new List<int>();
		while (game.achievementMenu.activeSelf)
		{
			shown.Add(System.Array.IndexOf(game.challenges, game.completedChallenge.text));
			game.DisplayChallenges();
		}
		return shown;
	}
}
