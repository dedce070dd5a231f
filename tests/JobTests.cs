// One test for each job in shared/JOBS.md, played as a player would.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Parallel runs are off for the assembly, so the static Engine, PlayerPrefs and Time state that
/// every test drives is used by one test at a time.
/// </summary>
public class JobTests : Play {
	[Fact]
	public void MenusNavigateAndFade() {
		Engine.Click(896, 64);
		Assert.True(Shows("sprite settings settings"));
		Engine.Click(672, 448);
		Engine.Click(480, 320);
		Assert.Equal("SelectLevelScene", Scene);
		// The back button does not load at once: three frames later the level list is still up
		// under a half-dark overlay, and four frames after that MainScene is loaded.
		Engine.Click(64, 48);
		Engine.Wait(3);
		// The pattern stops before the alpha's closing parenthesis, so it also matches alphas
		// printed as 0.5 followed by more digits, such as 0.55.
		Assert.True(Shows("gui label \"fade RGBA(0, 0, 0, 0.5"));
		Assert.Equal("SelectLevelScene", Scene);
		Engine.Wait(4);
		Assert.Equal("MainScene", Scene);
		Engine.Wait(40);
		Assert.Null(Find("AutoFade"));
	}

	[Fact]
	public void ExitButtonAndEscapeQuit() {
		Engine.Click(480, 192);
		Assert.True(Engine.quit);
		Scenes.Start();
		Engine.Key(KeyCode.Escape);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SoundToggles() {
		Engine.Click(896, 64);
		Engine.Click(352, 384);
		Assert.True(AudioListener.pause);
		Assert.True(Shows("sprite sound mute"));
		Engine.Click(352, 384);
		Assert.False(AudioListener.pause);
		Assert.True(Shows("sprite sound unmute"));
	}

	[Fact]
	public void LanguageIsChosenAndSaved() {
		// The system locale is set before the restart, so English is shown while no language is
		// saved.
		Environment.SetEnvironmentVariable("LANG", "en_GB.UTF-8");
		Scenes.Start();
		Assert.True(Shows("sprite title title_en"));
		Engine.Click(896, 64);
		Engine.Frame();
		Assert.True(Shows("sprite lang_vi flag_vi at (416, 256) colour RGBA(0.3, 0.3, 0.3, 1)"));
		// Assert.Contains on the list needs a whole line to match, so the English flag's line has
		// no colour part: only the flag of the language not in use is dimmed.
		Assert.Contains("sprite lang_en flag_en at (544, 256)", Engine.Shown());
		MusicPlayer music = MusicPlayer.Instance;
		Engine.Click(416, 256);
		Engine.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("Language"));
		Assert.True(Shows("sprite title title_vi"));
		// The old player compares equal to null once destroyed, so this shows that a new player
		// replaced it instead of the same one going on.
		Assert.True(music == null && MusicPlayer.Instance != null);
	}

	[Fact]
	public void MusicPlaysOnAcrossScenes() {
		MusicPlayer music = MusicPlayer.Instance;
		StartLevel();
		Assert.Same(music, MusicPlayer.Instance);
		Assert.True(Shows("sound music playing"));
		Engine.Click(928, 600);
		Engine.Click(672, 320);
		Engine.Wait(10);
		Engine.Click(64, 48);
		Engine.Wait(10);
		Assert.Equal("MainScene", Scene);
		// Returning to MainScene through the pause menu and the level list does replace the
		// player, and the new one is playing.
		Assert.True(music == null && MusicPlayer.Instance.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void LevelListOpensOnlyOpenLevelsAndScrolls() {
		// Each digit is one level's stars: level 1 has three, and the rest have none.
		PlayerPrefs.SetString("CompleteLevel", "3000000000");
		Engine.Click(480, 320);
		Engine.Frame();
		Assert.Equal(3, Engine.Shown().Count(l => l.StartsWith("gui texture star_full at") && l.Contains(", 488)")));
		Assert.True(Shows("gui label \"Level 3\" at (300, 290)"));
		// Level 3 is closed, as neither it nor level 2 has stars, so clicking its row at y 280
		// stays on the list.
		Engine.Click(480, 280);
		Assert.Equal("SelectLevelScene", Scene);
		Engine.Drag(25);
		Assert.True(Shows("gui label \"Level 2\" at (300, 490)"));
		// Releasing at the end of a drag is not a click, even over level 2's row.
		Engine.Lift(480, 480);
		Assert.Equal("SelectLevelScene", Scene);
		Engine.Click(480, 480);
		Assert.Equal("PlayScene", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void ViewportCameraFollowsItsMarkers() {
		Engine.Click(480, 320);
		Engine.Frame();
		Assert.True(Shows("camera viewport rect (0.6, 0.05, 0.333, 0.15) size 0.15"));
	}

	[Fact]
	public void WavesGrowRoundByRound() {
		StartLevel();
		Assert.Single(Game.listZombieLives);
		// WaitFor returns the condition's value after its last frame, so a wave that never comes
		// fails here rather than looping on.
		Assert.True(WaitFor(() => Game.listZombieLives.Count == 2, 1000));
		Assert.True(WaitFor(() => Game.listZombieLives.Count == 1, 1000));
		// Round 3's first zombie dies before the next comes: its two others still come, one every 2 s.
		GameObject first = Game.listZombieLives[0];
		while (first != null) Shoot(first, 1);
		Engine.Wait(110);
		Assert.Empty(Game.listZombieLives);
		Engine.Wait(15);
		Assert.Single(Game.listZombieLives);
		Engine.Wait(120);
		Assert.Equal(2, Game.listZombieLives.Count);
		// Another 120 frames add no zombie: round 3 brings no more than its three.
		Engine.Wait(120);
		Assert.Equal(2, Game.listZombieLives.Count);
	}

	[Fact]
	public void ChoosingACardSelectsItAndPutsTheShovelAway() {
		StartLevel();
		// x 448 lies past the cards at 128, 208, 288 and 368 that Plant works out, and picks the
		// shovel up; choosing card 1 then puts it away.
		Engine.Click(448, 600);
		Engine.Click(128, 600);
		Assert.True(Shows("sprite card_shooter shooter_card_selected"));
		Assert.False(Shows("sprite shovel shovel"));
		Engine.Click(288, 600);
		Assert.True(Shows("sprite card_shooter shooter_card at"));
		Assert.True(Shows("sprite card_flower flower_card_selected"));
	}

	[Fact]
	public void PlantingPaysAndTheCardCountsDown() {
		StartLevel();
		Engine.Click(160, 448);
		Assert.Null(Find("shooter(Clone)"));
		Plant(1, 0, 0);
		Engine.Frame();
		Assert.True(Shows("sprite shooter(Clone) shooter at (160, 448)"));
		Assert.Equal("200", Digits("text_sun"));
		Assert.True(Shows("sprite card_shooter shooter_card_waiting"));
		// Digits joins the first letter of each digit sprite's name, left to right, so the
		// countdown reads "1", then "" once the card is ready after 100 frames.
		Assert.Equal("1", Digits("card1"));
		Engine.Wait(100);
		Assert.True(Shows("sprite card_shooter shooter_card at"));
		Assert.Equal("", Digits("card1"));
	}

	[Fact]
	public void ShovelRemovesAPlant() {
		StartLevel();
		// Plant clicks the flower card at (288, 600), then cell (320, 352), the point the shovel
		// is used on below.
		Plant(3, 2, 1);
		Engine.Click(448, 600);
		Assert.True(Shows("sprite shovel shovel at (480, 320)"));
		Engine.Click(320, 352);
		Engine.Frame();
		Assert.Null(Find("flower(Clone)"));
		Assert.False(Shows("sprite shovel shovel"));
	}

	[Fact]
	public void ShootersHitAndKillZombies() {
		StartLevel();
		Zombie zombie = Game.listZombieLives[0].GetComponent<Zombie>();
		int lane = ZombieLane();
		Plant(1, 0, lane);
		Engine.Wait(300);
		Assert.Equal(10, zombie.health);
		// A second shooter elsewhere: the first one's bullets still carry the first.
		Plant(1, 0, (lane + 1) % 5);
		Assert.True(WaitFor(() => Find("pea(Clone)") != null, 200));
		// Both are looked up by name, so the check holds only if the pea that Find returns was
		// fired by the shooter that Find returns.
		Assert.Same(Find("shooter(Clone)"), Find("pea(Clone)").GetComponent<Dan>().cay);
		Assert.True(WaitFor(() => zombie == null, 500));
		Assert.Equal(2, Game.listZombieLives.Count);
	}

	[Fact]
	public void ZombiesEatPlants() {
		StartLevel();
		int lane = ZombieLane();
		Plant(3, 8, lane);
		Assert.True(WaitFor(() => Find("flower(Clone)") == null, 300));
		// The wait lets card 3 be chosen again, so a flower can be planted once more in the cell
		// where the last one was eaten.
		Engine.Wait(100);
		Plant(3, 8, lane);
		Engine.Frame();
		Assert.NotNull(Find("flower(Clone)"));
	}

	[Fact]
	public void BoomPlantDestroysTheZombieThatTouchesIt() {
		StartLevel();
		GameObject zombie = Game.listZombieLives[0];
		Plant(4, 0, ZombieLane());
		Assert.True(WaitFor(() => zombie == null, 800));
		Assert.NotNull(Find("boom(Clone)"));
		Assert.Equal(2, Game.listZombieLives.Count);
	}

	[Fact]
	public void SunFromAFlowerIsCollected() {
		StartLevel();
		Plant(3, 4, (ZombieLane() + 1) % 5);
		Engine.Wait(1000);
		Assert.Equal("225", Digits("text_sun"));
		Vector3 flower = Find("flower(Clone)").transform.position;
		// Matching the flower's height singles out the sun it made; a lookup by name alone could
		// return a sun from elsewhere.
		GameObject sun = GameObject.FindGameObjectsWithTag("Untagged").First(g => g.name == "energy(Clone)" && g.transform.position.y == flower.y);
		Click(sun);
		Assert.True(WaitFor(() => sun == null, 120));
		Assert.Equal("250", Digits("text_sun"));
	}

	[Fact]
	public void HeartsRunOutAndEndTheGame() {
		StartLevel();
		Assert.True(WaitFor(() => Digits("text_heart") == "4", 1000));
		// Once the hearts run out the game moves to EndGame, where (352, 256) restarts the same
		// level with five hearts.
		Assert.True(WaitFor(() => Scene == "EndGame", 2500));
		Engine.Click(352, 256);
		Engine.Wait(10);
		Assert.Equal("PlayScene", Scene);
		Assert.Equal("5", Digits("text_heart"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void WinningStoresTheStarsAndMovesOn() {
		StartLevel();
		for (int lane = 0; lane < 5; lane++) {
			Plant(4, 0, lane);
			Engine.Wait(101);
		}
		// The 21st and last zombie is hit by two bullets in one frame: the level is won once.
		var seen = new System.Collections.Generic.HashSet<GameObject>();
		// The set keeps every zombie seen so far, so the wait ends only after all 21 have come and
		// one is left.
		Assert.True(WaitFor(() => { seen.UnionWith(Game.listZombieLives); return seen.Count == 21 && Game.listZombieLives.Count == 1; }, 8000));
		GameObject last = Game.listZombieLives[0];
		while (last.GetComponent<Zombie>().health > 10) Shoot(last, 1);
		Shoot(last, 2);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(5, Engine.Shown().Count(l => l.Contains("star_full")));
		// The first digit, level 1's stars, is now 5; level 2's is still 0.
		Assert.StartsWith("50", PlayerPrefs.GetString("CompleteLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1, PlayerPrefs.GetInt("MaxLevel"));
		Engine.Click(352, 192);
		Engine.Wait(10);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("PlayScene", Scene);
		// The next level's zombies start with 22 health.
		Assert.Equal(22, Game.listZombieLives[0].GetComponent<Zombie>().health);
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsWork() {
		StartLevel();
		Engine.Click(928, 600);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shows("sprite pause_menu"));
		Engine.Click(288, 320);
		Assert.Equal(1, Time.timeScale);
		Engine.Key(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Engine.Key(KeyCode.Escape);
		Assert.False(Shows("sprite pause_menu"));
		Engine.Click(928, 600);
		Engine.Click(480, 320);
		Engine.Wait(10);
		Assert.Equal("PlayScene", Scene);
		Assert.Equal(1, Time.timeScale);
		Engine.Click(928, 600);
		Engine.Click(672, 320);
		Engine.Wait(10);
		Assert.Equal("SelectLevelScene", Scene);
		Assert.Equal(1, Time.timeScale);
	}
}
