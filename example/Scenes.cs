// The game's four scenes, set out in code from its own scripts as the engine's scene files would hold them.
// The art is blank placeholders named for what they show.
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Same order as the AddScene calls in Start, so names[Application.loadedLevel] is the loaded
	/// scene's name.
	/// </summary>
	public static readonly string[] names = { "MainScene", "SelectLevelScene", "PlayScene", "EndGame" };

	// A new start of the game: registers the scenes in build order, loads MainScene and runs its first frame.
	public static void Start() {
		Engine.Reset();
		Engine.AddScene("MainScene", MainScene);
		Engine.AddScene("SelectLevelScene", SelectLevelScene);
		Engine.AddScene("PlayScene", PlayScene);
		Engine.AddScene("EndGame", EndGame);
		Engine.Load("MainScene");
		// Load only builds the objects; this first frame is what calls Start on the scene's
		// scripts.
		Engine.Frame();
	}

	static Sprite Art(string name) { return new Sprite { name = name }; }
	static Texture2D Image(string name, int width, int height) { return new Texture2D(width, height) { name = name }; }

	static GameObject Make(string name, float x, float y, float z, string sprite, GameObject parent = null) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, y, z);
		// Every object gets a renderer; a null sprite keeps it out of Engine.Shown, and a named
		// one is a blank sprite carrying that name.
		g.AddComponent<SpriteRenderer>().sprite = sprite == null ? null : Art(sprite);
		return g;
	}

	static BoxCollider2D Box(GameObject g, float width, float height, bool trigger = false) {
		BoxCollider2D box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// The 2 by 1 box makes it clickable, and the sprite takes the object's own name.
	/// </summary>
	static void Press(string name, string tag, float x, float y, float z, GameObject object1 = null, GameObject parent = null) {
		GameObject g = Make(name, x, y, z, name, parent);
		g.tag = tag;
		Box(g, 2, 1);
		g.AddComponent<Button>().object1 = object1;
	}

	static GameObject MainCamera() {
		GameObject g = Make("Main Camera", 0, 0, -10, null);
		// Camera.main finds the active object with this tag, so each scene's view and clicks go
		// through this camera.
		g.tag = "MainCamera";
		g.AddComponent<Camera>();
		return g;
	}

	static void MainScene() {
		MainCamera().AddComponent<ExitGame>();
		GameObject music = new GameObject("music");
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicPlayer>();
		// Index 0 is the Vietnamese title and 1 the English, matching the language values 0 and 1
		// given to the flags below.
		Make("title", 0, 3, 0, null).AddComponent<ChangeLanguage>().sprite_language = new[] { Art("title_vi"), Art("title_en") };
		Press("BtnPlay", "BtnPlay", 0, 0, 0);
		Press("BtnExit", "BtnExit", 0, -2, 0);
		// At z -1 the 15 by 10 box covers the whole view in front of the buttons at z 0, so while
		// open a raycast picks it or its children at z -2.
		GameObject panel = Make("settings", 0, 0, -1, "settings");
		Box(panel, 15, 10);
		Press("btn_caidat", "btn_caidat", 6.5f, -4, 0, panel);
		GameObject sound = Make("sound", -2, 1, -2, null, panel);
		Box(sound, 1, 1);
		SoundControl toggle = sound.AddComponent<SoundControl>();
		toggle.ImgMute = Art("mute");
		toggle.ImgUnMute = Art("unmute");
		for (int i = 0; i < 2; i++) {
			GameObject flag = Make(i == 0 ? "lang_vi" : "lang_en", 2 * i - 1, -1, -2, i == 0 ? "flag_vi" : "flag_en", panel);
			Box(flag, 1.5f, 1);
			flag.AddComponent<ChonNgonNgu>().language = i;
		}
		Press("btn_khong", "btn_khong", 3, 2, -2, panel, panel);
		// Built active, then hidden; its children are hidden with it, as activeness follows the
		// hierarchy.
		panel.SetActive(false);
	}

	static void SelectLevelScene() {
		CreateListView list = MainCamera().AddComponent<CreateListView>();
		list.num_level = 10;
		list.bg_chuahoanthanh = Image("row_locked", 440, 40);
		list.bg_dahoanthanh = Image("row_open", 440, 40);
		list.icon_khoa = Image("lock", 28, 27);
		list.icon_da_mokhoa = Image("unlock", 28, 27);
		list.icon_star1 = Image("star_empty", 32, 32);
		list.icon_star2 = Image("star_full", 32, 32);
		list.labelStyle = new GUIStyle();
		Press("BtnQuaylai", "BtnQuaylai", -6.5f, -4.25f, 0);
		// A second camera without the MainCamera tag, so Camera.main stays the first one and
		// Engine.Shown lists this one as another camera.
		GameObject view = Make("viewport", 0, 0, -10, null);
		view.AddComponent<Camera>();
		UIViewport viewport = view.AddComponent<UIViewport>();
		// Under the main camera, at 64 pixels to a unit, these corners fall at pixels (576, 128)
		// and (896, 32).
		viewport.topLeft = Make("viewport_top_left", 1.5f, -3, 0, null).transform;
		viewport.bottomRight = Make("viewport_bottom_right", 6.5f, -4.5f, 0, null).transform;
	}

	// Lanes run from the right edge to the left end; lane l lies at y = 2 - 1.5 l.
	static float Lane(int l) { return 2 - 1.5f * l; }

	static GameObject Bullet(string name, int damage, bool slow) {
		GameObject g = Make(name, 0, 0, 1, name);
		g.tag = "Dan";
		Box(g, 0.3f, 0.3f, true);
		g.AddComponent<Rigidbody2D>();
		Dan dan = g.AddComponent<Dan>();
		dan.dame = damage;
		dan.isSlow = slow;
		// Prefab takes the bullet out of the scene, so only the plant's dan field holds it; the
		// Rigidbody2D lets Physics move it by its velocity.
		return Engine.Prefab(g);
	}

	// A plant prefab: its body, and for a shooter a range trigger along its lane to past the right edge.
	static Cay Plant(string name, GameObject bullet) {
		GameObject g = Make(name, 0, 0, 1, name);
		g.tag = "Cay";
		Box(g, 0.8f, 1);
		// The box runs from the plant's centre to 16 units right, e.g. x -5 to 11, past the edge
		// at 7.5; at 0.9 tall it meets a 1.2-tall zombie only within 1.05 in y, never a lane away.
		if (bullet != null) Box(g, 16, 0.9f, true).offset = new Vector2(8, 0);
		Cay cay = g.AddComponent<Cay>();
		cay.health = 60;
		cay.dan = bullet;
		// Out of the scene; the card's cay field is what keeps it.
		Engine.Prefab(g);
		return cay;
	}

	static void Card(int index, string name, int price, float delay, Cay plant, float x, Xeng shovel) {
		// y = 4.375 puts the top bar at pixel y 600.
		GameObject g = Make("card_" + name, x, 4.375f, 0, name + "_card");
		g.tag = "card";
		Box(g, 1, 1);
		g.AddComponent<NumText>().index = index;
		chon_cay card = g.AddComponent<chon_cay>();
		card.du_tien = g.GetComponent<SpriteRenderer>().sprite;
		card.da_chon = Art(name + "_card_selected");
		card.dang_cho = Art(name + "_card_waiting");
		card.gia = price;
		card.delay = delay;
		card.cay = plant.gameObject;
		card.icon_xeng = shovel;
	}

	static void PlayScene() {
		CameraController game = MainCamera().AddComponent<CameraController>();
		game.paths = new PathDefinition[5];
		game.zombies = new GameObject[5];
		for (int l = 0; l < 5; l++) {
			game.paths[l] = Make("path" + l, 0, 0, 0, null).AddComponent<PathDefinition>();
			// Each path runs from x = 8, just past the right edge at 7.5, to x = -7.5 on its lane.
			game.paths[l].Points = new[] { Make("path" + l + "_start", 8, Lane(l), 0, null).transform, Make("path" + l + "_end", -7.5f, Lane(l), 0, null).transform };
			GameObject zombie = Make("zombie", 0, 0, 0, "zombie" + l);
			zombie.tag = "Zombie";
			Box(zombie, 0.8f, 1.2f);
			// Health grows by lane: 20 in lane 0 up to 40 in lane 4.
			zombie.AddComponent<Zombie>().health = 20 + 5 * l;
			zombie.AddComponent<FollowPath>();
			game.zombies[l] = Engine.Prefab(zombie);
		}

		GameObject menu = Make("pause_menu", 0, 0, -3, "pause_menu");
		// The menu's box at z -3 takes clicks over the field, while its buttons at z -4 are picked
		// before it.
		Box(menu, 15, 10);
		Press("btn_khong", "btn_khong", -3, 0, -4, menu, menu);
		Press("btn_tieptuc", "btn_tieptuc", 0, 0, -4, null, menu);
		Press("btn_ketthuc", "btn_ketthuc", 3, 0, -4, null, menu);
		// Hidden at start; BtnPause below is handed it as object1.
		menu.SetActive(false);
		game.bgMenu = menu;
		Press("BtnPause", "BtnPause", 7, 4.375f, 0, menu);

		GameObject victory = Make("victory", 0, 0, -3, "victory");
		Box(victory, 15, 10);
		BGVictory win = game.bGVictory = victory.AddComponent<BGVictory>();
		win.spStar1 = Art("star_empty");
		win.spStar2 = Art("star_full");
		win.stars = new GameObject[5];
		for (int i = 0; i < 5; i++) win.stars[i] = Make("star" + i, i - 2, 1, -4, "star_empty", victory);
		Press("victory_next", "btn_tieptuc", -2, -2, -4, null, victory);
		Press("victory_quit", "btn_ketthuc", 2, -2, -4, null, victory);
		victory.SetActive(false);

		GameObject end = Make("end", -6.8f, -1, 0, null);
		end.tag = "end";
		// A zombie's 0.8-wide box touches this strip once its centre is below x = -6.2, before the
		// path end at -7.5.
		Box(end, 0.4f, 10, true);

		GameObject energy = Make("energy", 0, 0, -1, "sun");
		Box(energy, 0.8f, 0.8f, true);
		NangLuong sun = energy.AddComponent<NangLuong>();
		sun.path = energy.AddComponent<PathDefinition>();
		energy.AddComponent<FollowPath>().Speed = 10;
		// Not playing on Start; only an explicit Play sets isPlaying.
		energy.AddComponent<AudioSource>().playOnAwake = false;
		Engine.Prefab(energy);
		GameObject supersun = Make("supersun", -7, 4.375f, 0, "sun_bank");
		supersun.tag = "SuperSun";
		Box(supersun, 1, 1, true);
		GameObject fallen = Make("destroySun", 0, -4.9f, 0, null);
		fallen.tag = "destroySun";
		Box(fallen, 0.5f, 0.5f, true);
		NangLuongTuNhien sky = Make("sun_spawner", 0, 5.5f, -1, null).AddComponent<NangLuongTuNhien>();
		sky.nangluong = energy;
		sky.vitriroi = Make("vitriroi", 0, -4.9f, 0, null);
		sky.speed = 1;

		GameObject shovelIcon = Make("shovel_icon", -0.5f, 4.375f, 0, "shovel_icon");
		Box(shovelIcon, 1, 1);
		Xeng shovel = shovelIcon.AddComponent<Xeng>();
		// Parked at (-20, -20), outside the view, so Engine.Shown leaves it out.
		shovel.cai_xeng = Make("shovel", -20, -20, -2, "shovel");

		Cay flower = Plant("flower", null);
		flower.isHoa = true;
		flower.nangluong = energy;
		Cay boom = Plant("boom", null);
		boom.isBoom = true;
		boom.health = 200;
		boom.gameObject.AddComponent<Animator>();
		// Cards sit 1.25 apart from x = -5.5; the pea does 10 damage, the snow pea 5 and slows.
		Card(1, "shooter", 50, 100, Plant("shooter", Bullet("pea", 10, false)), -5.5f, shovel);
		Card(2, "snow_shooter", 75, 200, Plant("snow_shooter", Bullet("snow_pea", 5, true)), -4.25f, shovel);
		Card(3, "flower", 25, 100, flower, -3, shovel);
		Card(4, "boom", 50, 100, boom, -1.75f, shovel);

		// Digit objects named 0 to 9 at x = -20, outside the view, so they are never listed.
		for (int d = 0; d < 10; d++) Make(d.ToString(), -20, 0, 0, d.ToString());
		GameObject sunText = Make("num_sun", -7.25f, 3.5f, 0, null);
		sunText.tag = "text_sun";
		sunText.AddComponent<NumText>().SPRITE_WIDTH = 0.3f;
		GameObject heartText = Make("num_heart", 5.5f, 4.375f, 0, null);
		heartText.tag = "text_heart";
		heartText.AddComponent<NumText>().SPRITE_WIDTH = 0.3f;

		// Cell (c, l) is at pixel (160 + 80 c, 448 - 96 l).
		for (int c = 0; c < 9; c++) {
			for (int l = 0; l < 5; l++) {
				GameObject cell = Make("cell" + c + "_" + l, -5 + 1.25f * c, Lane(l), 1, null);
				// 1.2 by 1.4 boxes on a 1.25 by 1.5 grid leave gaps where a click hits no cell;
				// cell (8, 4) lies at x = 5, y = -4, pixel (800, 64).
				Box(cell, 1.2f, 1.4f);
				cell.AddComponent<ODatCay>().caixeng = shovelIcon;
			}
		}
	}

	static void EndGame() {
		MainCamera();
		Make("game_over", 0, 2, 0, "game_over");
		Press("btn_tieptuc", "btn_tieptuc", -2, -1, 0);
		Press("btn_ketthuc", "btn_ketthuc", 2, -1, 0);
	}
}
