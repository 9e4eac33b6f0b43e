/*
 * Builds in code the object trees of each scene and prefab that the game scripts use, and sets the
 * scripts' public fields to point into them. Register maps each scene name to a builder method in
 * Host's table. Prefabs makes the shared prefabs once, under an inactive holder kept across loads,
 * and stores them in static fields that the scene builders hand to their managers. Prefabs must
 * therefore run before any builder that reads those fields. Simulation and Teams turn compact team
 * lists into simulation, group and team objects. The trees are made with the helpers Obj, Label,
 * Picture, Button and Input.
 */
using System.Linq;
using UnityEngine;

// What the scene and prefab files held: each builder makes a scene's objects and sets the scripts' fields.
// Logos and pictures are blank placeholder textures. The teams are those of shared/simulations.md.
public static class Scenes
{
	/// <summary>
	/// These are null until Prefabs runs.
	/// </summary>
	static GameObject holder, euro, champions, europa, ssUser, background, travelUser, item, deletePopup, slideShow, testUser;

	public static void Register()
	{
		// Each name is a key that Program checks and Host.Load receives. Calling Register again
		// only overwrites the same entries.
		Host.scenes["1_ss_main"] = MainMenu;
		Host.scenes["2_ss_group"] = GroupStage;
		Host.scenes["3_ss_tournament"] = Tournament;
		Host.scenes["1_main"] = Albums;
		Host.scenes["2_Contents"] = Contents;
		Host.scenes["3_add"] = AddEntry;
		Host.scenes["group_test"] = GroupTest;
		Host.scenes["tournament_test"] = TournamentTest;
		Host.scenes["total_test"] = TotalTest;
	}

	// The prefabs, under one inactive holder that outlives the scenes.
	public static void Prefabs()
	{
		holder = Obj("prefabs", null);
		// Because the holder is inactive, Show stops there and no prefab appears in Screen's
		// listing. DontDestroyOnLoad keeps the holder when a scene is loaded.
		holder.activeSelf = false;
		Object.DontDestroyOnLoad(holder);

		// EURO 2016 has six lists, one per group A to F. NORMAL mode makes groups and a round
		// schedule; both knock-out flags are false.
		euro = Simulation("EURO2016", "EURO 2016", Simulation_Manager.MODE.NORMAL, false, false,
			"France FRA 90, Romania ROU 72, Albania ALB 66, Switzerland SUI 78",
			"England ENG 85, Russia RUS 75, Wales WAL 77, Slovakia SVK 73",
			"Germany GER 91, Ukraine UKR 75, Poland POL 78, Northern Ireland NIR 68",
			"Spain ESP 89, Czech Republic CZE 74, Turkey TUR 75, Croatia CRO 81",
			"Belgium BEL 86, Italy ITA 84, Republic of Ireland IRL 72, Sweden SWE 75",
			"Portugal POR 84, Iceland ISL 70, Austria AUT 77, Hungary HUN 69");
		// Tournament-only sets take a single list of qualified teams: sixteen here and eight for
		// the Europa League. Both set is_twoMatch_inTournament, and only this one sets
		// is_random_tournament.
		champions = Simulation("ChampionsLeague", "Champions League", Simulation_Manager.MODE.TOURNAMENT_ONLY, true, true,
			"Gent GNT 70, Wolfsburg WOB 76, Roma ROM 78, Real Madrid RMA 90, Paris Saint-Germain PSG 85, Chelsea CHE 81, " +
			"Arsenal ARS 82, Barcelona BAR 91, Juventus JUV 84, Bayern Munich BAY 90, PSV Eindhoven PSV 74, " +
			"Atletico Madrid ATM 84, Benfica BEN 77, Zenit ZEN 76, Dynamo Kyiv DKV 73, Manchester City MCI 82");
		europa = Simulation("EuropaLeague", "Europa League", Simulation_Manager.MODE.TOURNAMENT_ONLY, true, false,
			"Braga BRA 71, Shakhtar Donetsk SHA 76, Villarreal VIL 78, Sparta Prague SPA 70, " +
			"Liverpool LIV 80, Borussia Dortmund BVB 83, Athletic Bilbao ATH 76, Sevilla SEV 80");

		// The version object lists two simulations as available, while the user prefab gets all
		// three managers.
		versionObj version = Obj("version", holder).AddComponent<versionObj>();
		version.available_simulations = new[] { euro, champions };
		ssUser = Obj("0_user", holder);
		ss_user user = ssUser.AddComponent<ss_user>();
		user.mode = ss_user.MODE.TOTAL_SIMULATION_MODE;
		user.sim_Manager = new[] { euro, champions, europa };
		user.targetVersion = version;
		ssUser.AddComponent<Version_checker>();
		Android_Admob_controler ads = ssUser.AddComponent<Android_Admob_controler>();
		// Each ad id is a readable label, and the ad plug-in logs it when it would show that ad.
		ads.id_banner_torrotia = "torrotia-banner";
		ads.id_inis_torrotia = "torrotia-interstitial";
		ads.id_banner_eltator = "eltator-banner";
		ads.id_inis_eltator = "eltator-interstitial";
		ads.id_banner_euro2016_torrotiaOnly = "euro2016-banner";
		ads.id_inis_euro2016_torrotiaOnly = "euro2016-interstitial";
		ads.id_banner_chams_torrotiaOnly = "champions-banner";
		ads.id_inis_chams_torrotiaOnly = "champions-interstitial";
		ads.id_banner_europa_torrotiaOnly = "europa-banner";
		ads.id_inis_europa_torrotiaOnly = "europa-interstitial";

		background = Obj("UI Root_back", holder);
		GameObject bg = Obj("bg", background);
		// The colour tween starts disabled, and bgManager reaches the child through bgObj.
		bg.AddComponent<TweenColor>().enabled = false;
		background.AddComponent<bgManager>().bgObj = bg;

		// This second prefab named 0_user is used by the album scenes. It differs from the
		// simulator's 0_user only in its script.
		travelUser = Obj("0_user", holder);
		travelUser.AddComponent<user_travel>();

		item = Obj("item", holder);
		item.tag = "ITEMBTN";
		item.AddComponent<UITexture>();
		// The collider makes the item hittable: a point within 75 units of its centre on both x
		// and y counts as a hit.
		item.AddComponent<BoxCollider>().size = new Vector3(150, 150, 1);
		item.AddComponent<UIButtonMessage>();
		item.AddComponent<ItemView_manager>();

		deletePopup = Obj("popup_delete", holder);
		deletePopup.AddComponent<deleteUI_root>();
		Label("text", deletePopup, "Delete it?");
		// The popup's buttons send their messages to the popup itself and sit 100 units either
		// side of its centre.
		Button("btn_yes", deletePopup, deletePopup, "onClick_yes", "Yes", -100, -60);
		Button("btn_no", deletePopup, deletePopup, "onClick_no", "No", 100, -60);

		slideShow = Obj("slideShow", holder);
		SlideShow_manager show = slideShow.AddComponent<SlideShow_manager>();
		// Both slide-show pictures start with no texture at x -600. Player's Visible needs |x|
		// below 600, so they are hidden until moved.
		show.texObj1 = Picture("tex1", slideShow, null, -600, 0).gameObject;
		show.texObj2 = Picture("tex2", slideShow, null, -600, 0).gameObject;
		Button("btn_x", slideShow, slideShow, "onClick_x", "x", 200, 350);

		testUser = Obj("test_user", holder);
		testUser.AddComponent<test_user>();
	}

	static void MainMenu()
	{
		GameObject root = Obj("UI Root", null);
		GameObject manager = Obj("sceneManager", root);
		sceneManager_ssMain scene = manager.AddComponent<sceneManager_ssMain>();
		scene.userPrefab = ssUser;
		scene.bgPrefab = background;
		scene.startPopup_obj = Obj("startPopup", root);
		Label("title", scene.startPopup_obj, "Football bet simulator", 0, 300);
		scene.sim_btns = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The three game buttons are 120 units apart, at y 150, 30 and -90. Each also has an
			// empty Label child and a bare UIWidget child named Sprite, whose colour Screen
			// prints.
			scene.sim_btns[i] = Button("btn_sim" + (i + 1), scene.startPopup_obj, manager, "onClick_games", "", 0, 150 - 120 * i);
			Obj("Sprite", scene.sim_btns[i]).AddComponent<UIWidget>();
		}
		scene.btnBack = Button("btnBack", root, manager, "onClick_exit", "Exit", 0, -380);
	}

	static void GroupStage()
	{
		GameObject root = Obj("UI Root", null);
		GameObject manager = Obj("sceneManager", root);
		sceneManager_ssGroup scene = manager.AddComponent<sceneManager_ssGroup>();
		manager.AddComponent<detailFunc_ssGroup>();
		// group_obj sits inside a "groups" object and is handed to the scene manager as
		// prefab_group_obj.
		GameObject group = Obj("group_obj", Obj("groups", root));
		group_obj_manager groupObj = group.AddComponent<group_obj_manager>();
		group.AddComponent<group_obj_detailFunc>();
		// The table and match panels both start at x 800, off the screen, until a script moves
		// them.
		groupObj.tableOBJs = Obj("tableOBJs", group, 800, 0);
		groupObj.matchOBJs = Obj("matchOBJs", group, 800, 0);
		// The two name labels, one per panel, share the name "name".
		groupObj.label_groupNames = new[] { Label("name", groupObj.tableOBJs, "", 0, 180), Label("name", groupObj.matchOBJs, "", 0, 180) };
		Label("header", groupObj.tableOBJs, "#  team  W  D  L  GF  GA  GD  P", 0, 150);
		groupObj.label_time_match = Label("time", groupObj.matchOBJs, "", 0, 150);
		groupObj.group_itemObjs = new group_itemObj_manager[4];
		for (int i = 0; i < 4; i++)
		{
			// The four table rows are 40 units apart, from y 110 down to -10, and each cell is a
			// label offset along x.
			group_itemObj_manager row = Obj("row" + (i + 1), groupObj.tableOBJs, 0, 110 - 40 * i).AddComponent<group_itemObj_manager>();
			GameObject r = row.gameObject;
			groupObj.group_itemObjs[i] = row;
			row.label_ranking = Label("rank", r, "", -200, 0);
			row.tex_teamLogo = Picture("logo", r, null, -170, 0);
			row.label_teamCode = Label("team", r, "", -100, 0);
			row.label_win_count = Label("W", r, "", 0, 0);
			row.label_draw_count = Label("D", r, "", 30, 0);
			row.label_lost_count = Label("L", r, "", 60, 0);
			row.label_goal_maden = Label("GF", r, "", 90, 0);
			row.label_goal_taken = Label("GA", r, "", 120, 0);
			row.label_goal_gap = Label("GD", r, "", 150, 0);
			row.label_point = Label("P", r, "", 180, 0);
			// The qualified mark is a label with fixed text, handed over as its GameObject.
			row.sprite_qualifed = Label("qualified", r, "qualified", 210, 0).gameObject;
		}
		groupObj.group_matchObjs = new group_matchObj_manager[2];
		for (int i = 0; i < 2; i++)
		{
			// The two match rows sit at y 100 and 40.
			group_matchObj_manager match = Obj("match" + (i + 1), groupObj.matchOBJs, 0, 100 - 60 * i).AddComponent<group_matchObj_manager>();
			groupObj.group_matchObjs[i] = match;
			match.texture_team1_logo = Picture("home", match.gameObject, null, -150, 0);
			match.label_vs = Label("score", match.gameObject, "", 0, 0);
			match.texture_team2_logo = Picture("away", match.gameObject, null, 150, 0);
		}
		scene.prefab_group_obj = group;
		scene.btn_back = Button("btn_back", root, manager, "onClick_back", "Back", -180, 380);
		scene.btn_play = Button("btn_play", root, manager, "onClick_play", "Play", 0, -815);
	}

	static void Tournament()
	{
		GameObject root = Obj("UI Root", null);
		GameObject manager = Obj("sceneManager", root);
		sceneManager_ssTournament scene = manager.AddComponent<sceneManager_ssTournament>();
		ResultObj_manager result = manager.AddComponent<ResultObj_manager>();
		scene.tourna_obj = Obj("tourna_obj", root);
		Label("title", scene.tourna_obj, "Knock-out stage");
		// The result popup starts at x 800, off the screen. The history row inside it is offset by
		// another 800 on x and is handed over as prefab_historyObj.
		result.resultPopup = Obj("resultPopup", root, 800, 0);
		result.tex_winner = Picture("tex_winner", result.resultPopup, null, 0, 250);
		result.label_winner = Label("label_winner", result.resultPopup, "", 0, 180);
		result.prefab_historyObj = Obj("historyObj", result.resultPopup, 800, 100);
		historyObj_manager history = result.prefab_historyObj.AddComponent<historyObj_manager>();
		history.tex_teamA = Picture("teamA", result.prefab_historyObj, null, -150, 0);
		history.label_score = Label("score", result.prefab_historyObj, "", 0, 0);
		history.tex_teamB = Picture("teamB", result.prefab_historyObj, null, 150, 0);
	}

	static void Albums()
	{
		GameObject root = Obj("UI Root", null);
		root.AddComponent<Jstrech>();
		GameObject manager = Obj("1.SceneManager_main", root);
		Main_sceneManager scene = manager.AddComponent<Main_sceneManager>();
		manager.AddComponent<detailMain>();
		scene.user_prefab = travelUser;
		scene.item_prefab = item;
		scene.uiCam = Obj("Camera", root).AddComponent<Camera>();
		scene.uiRoots = root;
		scene.popup_delte_root_prefab = deletePopup;
		scene.slideShow_prefab = slideShow;
		GameObject scroll = Obj("scroll", root);
		scroll.tag = "UIPanel_scroll";
		scene.items_parents = Obj("items", scroll);
		// The add button is a child of the items parent, not of the root.
		Button("btn_add", scene.items_parents, manager, "onClick_Add", "+", -157.5f, 262.3f);
		// The scroll bar's click sends Refresh to the root itself.
		Button("scrollBar", root, root, "Refresh", "", 230, 0);
		scene.noPhoto_img = Obj("noPhoto", root);
		// The no-photo picture is a 256x256 blank texture named no_photo.
		Picture("image", scene.noPhoto_img, Blank("no_photo", 256, 256), 0, 0);
		Label("text", scene.noPhoto_img, "No photo yet: add one with +", 0, -150);
		scene.btn_slideShow = Button("btn_slideShow", root, manager, "onClick_slideShow", "Slide show", 0, -380);
		// The slide-show button and the tutorial start inactive, so Screen leaves them out until a
		// script activates them.
		scene.btn_slideShow.activeSelf = false;
		GameObject tutorial = Obj("tutorialManager", root);
		tutorial.AddComponent<TutorialManager>();
		// The tutorial is itself a button that messages tutorialManager, with the hint as its
		// label.
		scene.tutorial_obj = Button("tutorial", root, tutorial, "onClick_tutorial_btn", "Touch an album to open it, hold it to delete it", 0, 0);
		scene.tutorial_obj.activeSelf = false;
	}

	static void Contents()
	{
		GameObject root = Obj("UI Root", null);
		GameObject manager = Obj("sceneManager", root);
		Content_sceneManager scene = manager.AddComponent<Content_sceneManager>();
		GameObject page = Obj("page", root);
		// The title, picture and content start empty, so the page prints nothing until the scene's
		// script fills them.
		scene.labelTitle = Label("title", page, "", 0, 300);
		scene.textureIMG = Picture("picture", page, null, 0, 100);
		scene.labelContent = Label("content", page, "", 0, -150);
		Button("btn_back", root, manager, "onClick_back", "Back", -180, 380);
		Button("btn_modify", root, manager, "onClick_modify", "Modify", 180, 380);
	}

	static void AddEntry()
	{
		GameObject root = Obj("UI Root", null);
		GameObject manager = Obj("sceneManager", root);
		Add_sceneManager scene = manager.AddComponent<Add_sceneManager>();
		manager.AddComponent<Add_detailManager>();
		Get_Picture_android getPicture = manager.AddComponent<Get_Picture_android>();
		// The picture sits in a photo object at y 150 and starts as a 256x158 blank.
		// Get_Picture_android, the scene manager and Rotation_img all share this one UITexture.
		UITexture picture = Picture("picture", Obj("photo", root, 0, 150), Blank("no_picture", 256, 158), 0, 0);
		getPicture.target_texture = picture;
		scene.getPicture_manager = getPicture;
		scene.uiTexture = picture;
		// The fields sit at y -50 and -120. The placeholder is the label's text, and typing
		// replaces it, because UIInput.value reads and writes that text.
		scene.input_title = Input("input_title", root, "Title", -50);
		scene.input_content = Input("input_content", root, "Text", -120);
		// At x 1000 the warning is off the screen until moved.
		scene.warningObj = Obj("warningObj", root, 1000, 0);
		Label("text", scene.warningObj, "Write a title and a text, or pick a picture");
		Button("btn_ok", root, manager, "onClick_ok", "OK", 120, -380);
		Button("btn_cancel", root, manager, "onClick_cancel", "Cancel", -120, -380);
		// These two buttons have no target, so UIButtonMessage sends their clicks to the button
		// itself. The button carries Load_album or Rotation_img.
		GameObject album = Button("btn_album", root, null, "load_album", "Album", -120, -300);
		album.AddComponent<Load_album>().get_pic_manager = manager;
		GameObject rotate = Button("btn_rotate", root, null, "Rotation", "Rotate", 120, -300);
		rotate.AddComponent<Rotation_img>().face_tex = picture;
	}

	static void GroupTest()
	{
		// Each test scene copies a prefab simulation into the scene and renames the copy. Group A
		// is found by the name Simulation gave it and gets a simulator with simulation_count 1000.
		var simulation = (GameObject)Object.Instantiate(euro);
		simulation.name = "EURO2016";
		simulation.transform.Find("Group A").gameObject.AddComponent<group_game_simulator>().simulation_count = 1000;
	}

	static void TournamentTest()
	{
		var simulation = (GameObject)Object.Instantiate(champions);
		simulation.name = "ChampionsLeague";
		GameObject manager = Obj("sceneManager", null);
		SceneManager_test scene = manager.AddComponent<SceneManager_test>();
		scene.simulation_manager = simulation.GetComponent<Simulation_Manager>();
		scene.prefab_testUser = testUser;
		scene.tournament_test_count = 20;
		// The Go button has no parent, so it is a root at the centre.
		Button("btn_go", null, manager, "onClick_go", "Go", 0, 0);
	}

	static void TotalTest()
	{
		var simulation = (GameObject)Object.Instantiate(euro);
		simulation.name = "SimulationManager";
		// winCount gets 24 slots, the number of EURO teams: six groups of four.
		Obj("total_testManager", null).AddComponent<total_testManager>().winCount = new int[24];
	}

	static GameObject Simulation(string name, string title, Simulation_Manager.MODE mode, bool twoMatches, bool random, params string[] teams)
	{
		GameObject simulation = Obj(name, holder);
		Simulation_Manager manager = simulation.AddComponent<Simulation_Manager>();
		// Each simulation gets the same three scripts, whatever its mode.
		simulation.AddComponent<Qualifeid_manager_forEURO2016>();
		simulation.AddComponent<Tournament_Manager>();
		manager.simulation_title = title;
		manager.mode = mode;
		manager.is_twoMatch_inTournament = twoMatches;
		manager.is_random_tournament = random;
		// all_group is set to an empty array first, so a tournament-only set has an empty array
		// rather than null.
		manager.all_group = new Group_Manager[0];
		if (mode == Simulation_Manager.MODE.TOURNAMENT_ONLY)
		{
			// Only the first list is read here, and these teams hang directly under the simulation
			// object.
			manager.qualified_team = Teams(simulation, teams[0]);
			return simulation;
		}
		manager.round_number = 3;
		// There are three rounds, with one schedule string per round.
		manager.round_schedule = new[] { "1234", "1324", "4123" };
		manager.all_group = teams.Select((list, i) =>
		{
			// A group's letter comes from its index: list 0 is Group A and list 5 is Group F.
			// GroupTest finds "Group A" by this name.
			GameObject group = Obj("Group " + (char)('A' + i), simulation);
			Group_Manager groupManager = group.AddComponent<Group_Manager>();
			group.AddComponent<Group_Manager_detailFuncs>();
			groupManager.groupName = group.name;
			groupManager.teams = Teams(group, list);
			return groupManager;
		}).ToArray();
		return simulation;
	}

	// "Team Name CODE power" items, comma-separated.
	static Team_manager[] Teams(GameObject parent, string list)
	{
		// The last two words are the code and the power, and the rest is the name: "Northern
		// Ireland NIR 68" gives Northern Ireland, NIR and 68. A one-word entry or a power that is
		// not a number throws. Each team gets a 64x64 blank logo named after its code.
		return list.Split(", ").Select(entry =>
		{
			string[] words = entry.Split(' ');
			string name = string.Join(" ", words.Take(words.Length - 2));
			Team_manager team = Obj(name, parent).AddComponent<Team_manager>();
			team.team_name = name;
			team.team_code = words[words.Length - 2];
			team.teamPW = int.Parse(words[words.Length - 1]);
			team.logo = Blank(team.team_code, 64, 64);
			return team;
		}).ToArray();
	}

	static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		// This runs after parenting, so x and y are relative to the parent; with no parent they
		// are world units.
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static UILabel Label(string name, GameObject parent, string text, float x = 0, float y = 0)
	{
		UILabel label = Obj(name, parent, x, y).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UITexture Picture(string name, GameObject parent, Texture texture, float x, float y)
	{
		UITexture picture = Obj(name, parent, x, y).AddComponent<UITexture>();
		picture.mainTexture = texture;
		return picture;
	}

	static GameObject Button(string name, GameObject parent, GameObject target, string function, string text, float x, float y)
	{
		GameObject button = Obj(name, parent, x, y);
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		// Every button carries a child named Label that holds its text. Player's Show folds that
		// text into the button's line.
		Label("Label", button, text);
		return button;
	}

	static UIInput Input(string name, GameObject parent, string placeholder, float y)
	{
		UIInput input = Obj(name, parent, 0, y).AddComponent<UIInput>();
		// The placeholder label is a child named Label, and the input's value reads and writes its
		// text.
		input.label = Label("Label", input.gameObject, placeholder);
		return input;
	}

	/// <summary>
	/// The name and size are what Screen prints for a picture, as in [NIR 64x64].
	/// </summary>
	static Texture2D Blank(string name, int width, int height) { return new Texture2D(width, height) { name = name }; }
}
