/*
 * Ends runs with a fall at chosen distances through the fixture's EndRunAt, then checks the
 * payout, the best and total distances, the challenge rewards and the end panel texts. The fixture
 * clears balances before each test, so credits counted here come only from that test's own runs,
 * and they add up across its runs.
 */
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
		// With 2 s the run has not paid yet; the next 0.5 s takes it past the payout.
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
		// 1060 is 300 / 5 = 60 for the distance plus 1000 for the challenge shown above.
		Assert.Equal(1060, Credits);
	}

	[Fact]
	public void PayoutIsAFifthTruncatedATieIsNoBestAndOver99999PaysNothing()
	{
		// 249 / 5 = 49.8 pays 49, so the fifth is truncated.
		myCamera game = EndRunAt(249);
		Assert.Equal(49, Credits);
		Assert.True(game.endGamePanel.activeSelf);
		// A second run of 249 only ties the best, so the best text stays empty, and it adds 49
		// more to make 98.
		game = EndRunAt(249);
		Assert.Equal("", game.newBest.text);
		Assert.Equal(98, Credits);
		// 100000 pays nothing and adds nothing: credits stay at 98, and the total stays at 249 +
		// 249 = 498.
		game = EndRunAt(100000);
		Assert.Equal(98, Credits);
		Assert.Equal(498, StoreInventory.GetItemBalance("totalDistance_ID"));
		Assert.StartsWith("DISTANCE COMPLETED: 0M", game.finalDistance.text);
	}

	[Fact]
	public void EachChallengePaysOnceAtItsThresholdAndTheyShowOneAtATime()
	{
		(int total, int distance, int[] shown, int reward)[] runs =
		{
			(0, 250, new[] { 2 }, 1000),
			(250, 500, new[] { 1, 5 }, 2000),
			(750, 1000, new[] { 0, 3, 7 }, 4000),
			(4989, 11, new[] { 4 }, 1000),
			(9989, 11, new[] { 6 }, 2000),
			(49989, 11, new[] { 8 }, 3000),
			(99989, 11, new[] { 9 }, 5000),
		};
		// Each run presets the total so that the run crosses one or more challenges. For example,
		// 4989 + 11 = 5000 shows only challenge 4 and pays 11 / 5 = 2 plus 1000. Credits are
		// compared as a difference because earlier runs' pay stays in the balance.
		foreach ((int total, int distance, int[] shown, int reward) in runs)
		{
			VirtualCurrencyStorage.SetBalance(mySoomlaAssets.totalDISTANCE, total);
			int before = Credits;
			myCamera game = EndRunAt(distance);
			Assert.Equal(shown, Shown(game));
			Assert.Equal(distance / 5 + reward, Credits - before);
			Assert.True(game.endGamePanel.activeSelf);
		}
	}

	/// <summary>
	/// Records the index of each challenge text shown, stepping with DisplayChallenges until the
	/// achievement menu hides. The cap of 10 ends the loop if the menu never hides, and a text not
	/// found in game.challenges records -1.
	/// </summary>
	static List<int> Shown(myCamera game)
	{
		List<int> shown = new List<int>();
		for (int i = 0; i < 10 && game.achievementMenu.activeSelf; i++)
		{
			shown.Add(System.Array.IndexOf(game.challenges, game.completedChallenge.text));
			game.DisplayChallenges();
		}
		return shown;
	}
}
