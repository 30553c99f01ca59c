/*
 * Plays the game through Program.Act as a player would, with clicks, Escape, waits and shots, then
 * checks the printed lines, the objects and PlayerPrefs. The constructor calls Program.Start,
 * which resets the static engine and loads the menu with one frame, so each test begins at the
 * menu with nothing saved. The helpers find active objects by name, read the last level-load line,
 * and list the enemy template's clones and the level buttons' sprite names, so assertions can
 * compare whole arrays.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static: the tests run one at a time, each from a fresh engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	public GameTests() => Program.Start();

	static void Act(params string[] lines)
	{
		foreach (string line in lines) Program.Act(line);
	}

	/// <summary>
	/// GameObject.Find skips inactive objects and returns null for a missing name, so looking up a
	/// hidden object here throws.
	/// </summary>
	static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

	static bool Printed(string line) => Engine.printed.Contains(line);

	/// <summary>
	/// Last throws when printed holds no level line, as after a Clear with no level loaded since.
	/// </summary>
	static string Level() => Engine.printed.Last(line => line.StartsWith("-- level"));

	static GameObject[] Enemies() => Engine.objects.Where(o => o.name == "Enemy(Clone)").ToArray();

	static string[] Buttons() => Enumerable.Range(1, 10).Select(i => Find<Image>("Level" + i + "Button").sprite.name).ToArray();

	/// <summary>
	/// Locked(3) gives unlocked for levels 1 and 2 and locked for 3 to 10.
	/// </summary>
	static string[] Locked(int from) => Enumerable.Range(1, 10).Select(i => i < from ? "unlocked" : "locked").ToArray();

	// Seed 0 spawns the first enemy on the left back lane and lands a hit in the first frame.
	static MainGame StartMission()
	{
		Act("click Menu playClicked", "click SelectLevel levelClicked lvl1");
		// Seeding just before continue fixes the Random draws the spawn makes, which the lane and
		// first-frame hit assertions depend on.
		UnityEngine.Random.InitState(0);
		Act("click UIManager missionContinueClicked");
		return Find<MainGame>("Player");
	}

	[Fact]
	public void StartKeepsOneCopyOfEachManagerAcrossLevels()
	{
		string[] managers = { "SoundManager", "BackgroundMusic", "AdsInAppManager", "CrossPromotion" };
		GameObject[] first = managers.Select(GameObject.Find).ToArray();
		Assert.True(Printed("sound: song1"));
		Assert.True(Find<CrossPromotion>("CrossPromotion").icon.enabled);

		// A wait of 0.1 is five frames of 0.02 seconds.
		Act("click Menu playClicked", "click SelectLevel backClicked", "wait 0.1");

		Assert.Equal("-- level 0 --", Level());
		// Single fails if a second copy of any manager survived the menu reload, and Equal
		// compares references, so the first copies must be the ones kept.
		Assert.Equal(first, managers.Select(name => Engine.objects.Single(o => o.name == name)));
	}

	[Fact]
	public void MusicPlaysItsSongsInTurnAndWrapsRound()
	{
		Engine.printed.Clear();
		Act("wait 51");
		Assert.Equal(new[] { "sound: song2", "sound: song1" }, Engine.printed.Where(line => line.StartsWith("sound: song")));
	}

	[Fact]
	public void MenuButtonsAndQuitPopup()
	{
		PopUpManager popUps = Find<PopUpManager>("PopupManager");
		Act("click Menu moreAppsClicked", "click Menu rateUsClicked", "key Escape");
		Assert.True(Printed("open https://example.com/more-apps"));
		Assert.True(Printed("open https://example.com/store-page"));
		Assert.True(popUps.quitPopUp.activeSelf);
		Act("click PopUpManager noClicked");
		Assert.False(popUps.quitPopUp.activeSelf);
		Act("key Escape", "click PopUpManager yesClicked");
		Assert.True(Engine.quit);

		// Quit has set Engine.quit, so the game starts afresh; the exact print list is the click
		// sound, the icon going off, then level 1.
		Program.Start();
		Engine.printed.Clear();
		Act("click Menu playClicked");
		Assert.Equal(new[] { "sound: click", "CrossPromotion Image off", "-- level 1 --" }, Engine.printed);
	}

	[Fact]
	public void LevelSelectLocksAllButTheFirstLevelAndShowsAnAd()
	{
		Act("click Menu playClicked", "wait 0.1");
		Assert.Equal(Locked(2), Buttons());
		Assert.True(Printed("ad: interstitial"));

		Act("key Escape");
		Assert.Equal("-- level 0 --", Level());
		Assert.True(Find<CrossPromotion>("CrossPromotion").icon.enabled);
	}

	[Fact]
	public void LocksStartAtTheFirstLevelNotCleared()
	{
		// Levels 2, 3, 4 and 6 are marked cleared but 5 is not, so Locked(5): buttons 1 to 4 open
		// and 6 stays locked despite its flag.
		foreach (int level in new[] { 2, 3, 4, 6 }) PlayerPrefs.SetInt("level" + level + "Cleared", 1);
		Act("click Menu playClicked", "wait 0.1");
		Assert.Equal(Locked(5), Buttons());
	}

	[Fact]
	public void ChoosingALevelSavesItsMissionOrSaysItIsLocked()
	{
		Act("click Menu playClicked", "click SelectLevel levelClicked lvl2");
		PopUpManager popUps = Find<PopUpManager>("PopupManager");
		Assert.True(popUps.popUp.activeSelf);
		Assert.Equal("Sorry", popUps.popUpHeadingText.text);
		Assert.Equal("Please unlock this level first by playing the previous levels", popUps.popUpMessageText.text);
		Act("click PopUpManager closeClicked");
		Assert.False(popUps.popUp.activeSelf);

		Act("click SelectLevel levelClicked lvl1");
		Assert.Equal("-- level 2 --", Level());
		Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
		// PlayerPrefs returns a value only when its stored type matches the getter, so 30 here
		// means it was saved with SetFloat.
		Assert.Equal(30, PlayerPrefs.GetFloat("timeToComplete"));
		Assert.Equal(2, PlayerPrefs.GetInt("enemiesToKill"));
	}

	[Fact]
	public void ALevelFlagSetButNotOneNeitherOpensNorSaysLocked()
	{
		// The key exists but holds 0, which the test expects to count neither as cleared nor as
		// locked.
		PlayerPrefs.SetInt("level2Cleared", 0);
		Act("click Menu playClicked", "click SelectLevel levelClicked lvl2");
		Assert.False(Find<PopUpManager>("PopupManager").popUp.activeSelf);
		Assert.Equal("-- level 1 --", Level());
	}

	[Fact]
	public void MissionStartsOnContinueWithTwoEnemies()
	{
		Act("click Menu playClicked", "click SelectLevel levelClicked lvl1", "wait 0.1");
		Assert.False(Find<AudioSource>("BackgroundMusic").enabled);
		Assert.Equal("KILL 2 ENEMIES IN 30 SECONDS", Find<Text>("MissionText").text);
		Assert.Equal("0/2 ENEMIES", Find<Text>("EnemiesText").text);

		MainGame game = StartMission();
		Assert.True(game.isGameStarted);
		Assert.True(Find<GunHanddle>("Player").enabled && Find<FPSController>("Player").enabled && Find<FPSInputController>("Player").enabled);
		Assert.True(Printed("sound: radio"));
		GameObject[] enemies = Enemies();
		// Seed 0 puts the two clones at L_backLane and otherRandomPosition2, in that order in
		// Engine.objects.
		Assert.Equal(new[] { game.L_backLane, game.otherRandomPosition2 }, enemies.Select(e => e.transform.position));
		Assert.False(game.mainPlayer.GetComponent<EnemyPlayer>().shouldPlayerMove);

		Act("wait 1");
		// One second later only the back-lane clone has moved forward in z; the other has stayed
		// put.
		Assert.True(enemies[0].transform.position.z > game.L_backLane.z);
		Assert.Equal(game.otherRandomPosition2, enemies[1].transform.position);
	}

	[Fact]
	public void HitsUnderFireTakeHealthAtMostOnceAFlashCycle()
	{
		MainGame game = StartMission();
		// The first frame already took 4.5 from 100; the health bar shows that as 95.5 / 100 =
		// 0.955 and the flash is fully opaque.
		Assert.Equal(95.5f, game.ourHealth);
		Assert.Equal(0.955f, Find<Scrollbar>("HealthBar").size);
		Assert.Equal(1, Find<Image>("Flash").alpha);

		// No further loss over the next 95 frames, then one more hit of 4.5 within the following
		// second takes health to 91.
		Act("wait 1.9");
		Assert.Equal(95.5f, game.ourHealth);
		Act("wait 1");
		Assert.Equal(91, game.ourHealth);
	}

	[Fact]
	public void HealthAtZeroEndsTheGame()
	{
		MainGame game = StartMission();
		Act("wait 1.9");
		// At 4.5 the next hit leaves 0, which should load level 5.
		game.ourHealth = 4.5f;
		Act("wait 1");
		Assert.Equal("-- level 5 --", Level());
		Assert.True(Find<AudioSource>("BackgroundMusic").enabled);
	}

	[Fact]
	public void NoHitsWithoutEnemiesOnTheScene()
	{
		MainGame game = StartMission();
		game.currentEnemiesOnScene = 0;
		Act("wait 3");
		Assert.Equal(95.5f, game.ourHealth);
	}

	[Fact]
	public void HeadShotKillsAndBringsANewEnemy()
	{
		StartMission();
		GameObject shot = Enemies()[0];
		// A second shot before the dying enemy goes counts no second kill.
		Act("shoot head", "shoot head");
		Assert.Equal(0, shot.GetComponent<EnemyPlayer>().health);
		Assert.True(Printed("sound: headshot"));
		Assert.Equal(1, Find<RawImage>("HeadshotImage").alpha);
		Assert.Equal("1/2 ENEMIES", Find<Text>("EnemiesText").text);

		// After 1.1 seconds the headshot image is back at alpha 0, the shot clone is destroyed,
		// which Object's bool turns into false, and a new clone keeps the count at two.
		Act("wait 1.1");
		Assert.Equal(0, Find<RawImage>("HeadshotImage").alpha);
		Assert.False(shot);
		Assert.Equal(2, Enemies().Length);

		Act("shoot Dummy", "shoot Wall");
		Assert.True(Printed("sound: impact at (5, 0, 40)"));
		Assert.True(Printed("sound: ricochet at (-5, 2, 60)"));
	}

	[Fact]
	public void BodyShotsTakeHealthLossAndKillAtZero()
	{
		StartMission();
		EnemyPlayer enemy = Enemies()[0].GetComponent<EnemyPlayer>();
		Act("shoot body");
		Assert.Equal(50, enemy.health);
		Assert.Equal("0/2 ENEMIES", Find<Text>("EnemiesText").text);
		Act("shoot body");
		Assert.Equal("1/2 ENEMIES", Find<Text>("EnemiesText").text);
	}

	[Fact]
	public void LastKillWinsTheMissionAndOpensTheNextLevel()
	{
		MainGame game = StartMission();
		Act("shoot head", "wait 0.5", "shoot head");
		Assert.Single(Enemies(), e => e.transform.position.x == 909);
		Assert.True(Printed("sound: targetdone"));
		Assert.False(game.isGameStarted);

		// The win leads on to level 4 within 2.6 seconds.
		Act("wait 2.6");
		Assert.Equal("-- level 4 --", Level());
		Assert.True(Find<AudioSource>("BackgroundMusic").enabled);
		// Level 4 builds nothing, so level 1 is loaded directly and given a frame for Start; with
		// level 1 cleared, buttons 1 and 2 are open.
		Engine.LoadLevel(1);
		Engine.Frame();
		Assert.Equal(Locked(3), Buttons());
	}

	[Fact]
	public void PauseStopsTimeAndControlsUntilResume()
	{
		Act("click Menu playClicked", "click SelectLevel levelClicked lvl1", "key Escape");
		UIManager ui = Find<UIManager>("Player");
		Assert.False(ui.pauseCanvas.activeSelf);
		Assert.Equal(1, Time.timeScale);

		Act("click UIManager missionContinueClicked");
		Engine.printed.Clear();
		Act("key Escape");
		Assert.True(ui.pauseCanvas.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Find<GunHanddle>("Player").enabled);
		// The pause plays the click and asks for both ads, in this order.
		Assert.Equal(new[] { "sound: click", "ad: interstitial", "ad: video" }, Engine.printed.Where(line => line.StartsWith("sound") || line.StartsWith("ad")));

		Act("click UIManager resumeClicked");
		Assert.False(ui.pauseCanvas.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Find<GunHanddle>("Player").enabled);
	}

	[Fact]
	public void ReplayAndHomeGiveBackTime()
	{
		StartMission();
		Act("key Escape", "click UIManager replayClicked", "click UIManager missionContinueClicked", "shoot head", "wait 0.5", "shoot head", "wait 2.6");
		Assert.Equal("-- level 4 --", Level());

		Program.Start();
		StartMission();
		Act("key Escape", "click UIManager homeClicked");
		Assert.Equal("-- level 0 --", Level());
		Assert.Equal(1, Time.timeScale);
		Assert.True(Find<AudioSource>("BackgroundMusic").enabled);
		Assert.True(Find<CrossPromotion>("CrossPromotion").icon.enabled);
	}

	[Fact]
	public void PlaySoundPlaysItsClipAndRagdollTakesItsRoot()
	{
		StartMission();
		// A frame's action runs after pending Start calls and before Update, as a click would.
		Engine.Frame(() => Find<SoundManager>("SoundManager").playSound(new AudioClip { name = "bell" }));
		Assert.True(Printed("sound: bell"));
		GameObject enemy = Enemies()[0];
		Assert.Same(enemy, enemy.GetComponent<AS_RagdollReplace>().LootAtObject);
	}
}
