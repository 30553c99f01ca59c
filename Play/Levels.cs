// What each level holds, as its Unity scene does: the objects that the scripts find by name or
// through their fields, with their components and fields set. Art and sounds are blank placeholders
// with a name. Levels 4 (level complete) and 5 (game over) hold nothing of their own.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds what each level holds; Engine.LoadLevel calls the registered builder with printing off,
/// so the setters and SetActive calls here print nothing.
/// </summary>
public static class Levels
{
	public static void Register()
	{
		// The menu and the level select each make their own popups, since loading a level destroys
		// the last level's objects.
		Engine.Register(0, () => { MenuLevel(); PopUps(); });
		Engine.Register(1, () => { LevelSelect(); PopUps(); });
		Engine.Register(2, Mission);
	}

	static AudioClip Clip(string name, float length = 0.5f) => new AudioClip { name = name, length = length };

	static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	/// <summary>
	/// Starts inactive, so GameObject.Find and Program's click lookup skip it until
	/// SetActive(true).
	/// </summary>
	static GameObject Hidden(string name)
	{
		GameObject hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	static void MenuLevel()
	{
		AudioClip click = Clip("click");
		GameObject sound = new GameObject("SoundManager");
		sound.AddComponent<SoundManager>().clickSound = click;
		sound.AddComponent<AudioSource>().clip = click;
		Make<Menu>("Menu").clickSound = click;
		GameObject music = new GameObject("BackgroundMusic");
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicManager>().songs = new[] { Clip("song1", 20), Clip("song2", 30) };
		// On a menu reload, Awake destroys this new copy inside AddComponent, so the URLs below
		// land on an object already out of the level.
		AdsInappManager ads = Make<AdsInappManager>("AdsInAppManager");
		ads.moreAppsUrl = "https://example.com/more-apps";
		ads.rateUsUrl = "https://example.com/store-page";
		GameObject crossPromotion = new GameObject("CrossPromotion");
		crossPromotion.AddComponent<CrossPromotion>().icon = crossPromotion.AddComponent<Image>();
	}

	static void PopUps()
	{
		PopUpManager popUps = Make<PopUpManager>("PopupManager");
		popUps.popUp = Hidden("PopUp");
		popUps.popUpHeadingText = Make<Text>("PopUpHeading");
		popUps.popUpMessageText = Make<Text>("PopUpMessage");
		popUps.quitPopUp = Hidden("QuitPopUp");
	}

	static void LevelSelect()
	{
		SelectLevel select = Make<SelectLevel>("SelectLevel");
		select.clickSound = Clip("click");
		select.lockedImage = new Sprite { name = "locked" };
		select.unlockedImage = new Sprite { name = "unlocked" };
		// Fills level1Button to level10Button by name; a name that is not a public field makes
		// GetField return null and SetValue throw.
		for (int i = 1; i <= 10; i++)
		{
			Image button = Make<Image>("Level" + i + "Button");
			button.sprite = select.unlockedImage;
			typeof(SelectLevel).GetField("level" + i + "Button").SetValue(select, button);
		}
	}

	static void Mission()
	{
		GameObject enemy = new GameObject("Enemy");
		// Every GameObject joins Engine.objects when made; removing this one keeps it as a
		// template that Find and Update never see and that Instantiate copies as Enemy(Clone).
		Engine.objects.Remove(enemy); // a prefab is not in the level
		EnemyPlayer enemyPlayer = enemy.AddComponent<EnemyPlayer>();
		enemyPlayer.health = 100;
		// Health 100 and a loss of 50 make two body shots kill.
		enemyPlayer.healthLoss = 50;
		enemyPlayer.speed = 1;
		enemy.AddComponent<Hit_Head>().impactSound = Clip("impact");
		// Program.Target takes the CapsuleCollider as head and the BoxCollider as body; Shoot
		// sends either one to the first AS_BulletHiter on the object, with hit.collider naming
		// which.
		enemy.AddComponent<CapsuleCollider>();
		enemy.AddComponent<BoxCollider>();
		enemy.AddComponent<Animation>();
		enemy.AddComponent<AS_RagdollReplace>();

		Hit_Body dummy = Make<Hit_Body>("Dummy");
		dummy.impactSound = Clip("impact");
		dummy.gameObject.AddComponent<CapsuleCollider>();
		// Shoot puts the hit point at the collider's position, which is what gets printed with the
		// impact sound.
		dummy.transform.position = new Vector3(5, 0, 40);
		Hit_Normal wall = Make<Hit_Normal>("Wall");
		wall.impactSound = Clip("ricochet");
		wall.gameObject.AddComponent<BoxCollider>();
		wall.transform.position = new Vector3(-5, 2, 60);

		GameObject player = new GameObject("Player");
		MainGame game = player.AddComponent<MainGame>();
		UIManager ui = player.AddComponent<UIManager>();
		player.AddComponent<FPSInputController>().enabled = false;
		player.AddComponent<GunHanddle>().enabled = false;
		player.AddComponent<FPSController>().enabled = false;
		game.mainPlayer = enemy;
		game.headshotImage = new GameObject("HeadshotImage");
		game.headshotImage.AddComponent<RawImage>();
		game.flash = Make<Image>("Flash");
		game.flash.enabled = false;
		game.healthBar = Make<Scrollbar>("HealthBar");
		game.missionText = Make<Text>("MissionText");
		game.enemiesRemainingText = Make<Text>("EnemiesText");
		game.headShotSound = Clip("headshot");
		game.targetDoneClip = Clip("targetdone");
		game.radioClip = Clip("radio");
		int lane = 0;
		// Gives each public Vector3 field of MainGame its own spot at z 100, x stepping by 10 in
		// reflection's field order: (0, 0, 100), then (10, 0, 100), and so on.
		foreach (FieldInfo position in typeof(MainGame).GetFields().Where(f => f.FieldType == typeof(Vector3)))
			position.SetValue(game, new Vector3(10 * lane++, 0, 100));

		ui.player = player;
		ui.missionCanvas = Make<Canvas>("MissionCanvas");
		ui.headshotCanvas = Make<Canvas>("HeadshotCanvas");
		ui.headshotCanvas.enabled = false;
		ui.pauseCanvas = Hidden("PauseCanvas");
		ui.bloodFlashCanvas = game.flash;
	}
}
