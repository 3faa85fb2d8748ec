/*
 * Drives the main menu scene through MenuManager's button methods and checks what it shows and
 * stores: the record read from store balances, panel switching, the sound preference kept in
 * PlayerPrefs, video and market payouts, the move to the run scene, and the moving background.
 * Load reloads the scene and runs one frame, so balances or prefs set before a Load are what the
 * menu reads when it starts.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Fixture
{
	[Fact]
	public void MenuShowsTheRecordFromTheStore()
	{
		StoreInventory.GiveItem("bestDistance_ID", 120);
		StoreInventory.GiveItem("totalDistance_ID", 900);
		StoreInventory.GiveItem("credits_ID", 40);
		// Owning chal3_ID lights checkmarks[2], while the first and last checkmarks stay off.
		StoreInventory.GiveItem("chal3_ID", 1);
		Load("MainMenuNew");
		MenuManager menu = One<MenuManager>();
		Assert.Equal("BEST DISTANCE: 120", menu.bestScore.text);
		Assert.Equal("COMPLETED: 900M", menu.totalCompleted.text);
		Assert.Equal("40", menu.myCredits.text);
		Assert.True(menu.checkmarks[2].activeSelf);
		Assert.False(menu.checkmarks[0].activeSelf);
		Assert.False(menu.checkmarks[9].activeSelf);
	}

	[Fact]
	public void PanelsOpenAndBackReturnsToTheMainMenu()
	{
		MenuManager menu = One<MenuManager>();
		menu.SelectionMenu();
		Assert.True(menu.selectionMenu.activeSelf && menu.selectionMenu1.activeSelf && menu.backButton.activeSelf);
		Assert.False(menu.mainMenu.activeSelf);
		menu.BackButton();
		Assert.True(menu.mainMenu.activeSelf);
		Assert.False(menu.selectionMenu.activeSelf || menu.selectionMenu1.activeSelf || menu.backButton.activeSelf);
		menu.AchievementMenu();
		Assert.True(menu.achievementsMenu.activeSelf);
		menu.BackButton();
		menu.StoreMenu();
		Assert.True(menu.storeMenu.activeSelf && !menu.achievementsMenu.activeSelf);
	}

	[Fact]
	public void SoundSwitchIsKeptAndAppliedWhenTheMenuStarts()
	{
		// From cleared prefs, one switch stores 1, and the next menu start reads that as sound
		// off: volume 0, and the click prints nothing. A second switch stores 2, which is read
		// back as sound on.
		One<MenuManager>().SoundSwitch();
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Load("MainMenuNew");
		MenuManager menu = One<MenuManager>();
		Assert.True(menu.soundOff.activeSelf);
		Assert.Equal(0, AudioListener.volume);
		// Printed captures console output; a click is only seen as its "sound: click" line, so
		// empty output means muted.
		Assert.Equal("", Printed(() => One<MenuAudio>().ClickOn()));
		menu.SoundSwitch();
		Assert.Equal(2, PlayerPrefs.GetInt("sound"));
		Load("MainMenuNew");
		Assert.True(One<MenuManager>().soundOn.activeSelf);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void OnlyAFinishedVideoPaysAndTheLabelFollows()
	{
		MenuManager menu = One<MenuManager>();
		// The fixture sets the ad answer to Finished, so the first video pays 250 and refreshes
		// the label; the skipped one adds nothing.
		menu.PlayVideo();
		Assert.Equal(250, StoreInventory.GetItemBalance("credits_ID"));
		Assert.Equal("250", menu.myCredits.text);
		Advertisement.answer = ShowResult.Skipped;
		menu.PlayVideo();
		Assert.Equal(250, StoreInventory.GetItemBalance("credits_ID"));
	}

	[Fact]
	public void PacksAreBoughtOnlyWhenTheMarketPays()
	{
		MenuManager menu = One<MenuManager>();
		// While the market is unpaid, Buy25 only prints the market line and credits stay at 0;
		// once Paid is set, the same call adds 2500.
		Assert.Contains("market: c2500 unpaid", Printed(menu.Buy25));
		Assert.Equal(0, StoreInventory.GetItemBalance("credits_ID"));
		MarketBilling.Paid = true;
		menu.Buy25();
		Assert.Equal(2500, StoreInventory.GetItemBalance("credits_ID"));
		Assert.Equal("2500", menu.myCredits.text);
	}

	[Fact]
	public void PlayLoadsTheRun()
	{
		One<MenuManager>().StartGame();
		Engine.Frame();
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void MenuBackgroundMovesAndRecyclesItsBlocks()
	{
		newCamera camera = One<newCamera>();
		float z = camera.transform.position.z;
		Assert.Contains("sound: click", Printed(() => One<MenuAudio>().ClickOn()));
		Assert.True(One<BotPresentation>().GetComponent<Animator>().GetBool("Start"));
		// The menu camera moves about 5 units along z each second.
		Engine.Run(1);
		Assert.InRange(camera.transform.position.z, z + 4.8, z + 5.2);
		// Passing the nearest block's end sends it 480 past that end, two block lengths of 240,
		// and two blocks remain active.
		float end = PassBlock(camera.transform, camera.lowerBuildings);
		Assert.Equal(end + 480, camera.myPosition.z, 1);
		Assert.Equal(2, System.Array.FindAll(camera.lowerBuildings, b => b.activeSelf).Length);
		// The ship parked just behind the camera ends up at z 0 to 5 instead of staying near the
		// camera.
		Assert.InRange(ParkShip(camera.transform), 0, 5);
		// Each of ten fresh menu starts lays out exactly two active lower buildings.
		for (int i = 0; i < 10; i++)
		{
			Load("MainMenuNew");
			Assert.Equal(2, System.Array.FindAll(One<newCamera>().lowerBuildings, b => b.activeSelf).Length);
		}
	}
}
