/*
 * Drives the travel album scene through the Player's typed commands, then checks the screen text,
 * the saved PlayerPrefs data and the picture files it leaves behind. Open starts the 1_main scene.
 * Add types a whole entry and returns the screen shown after OK. PictureFile writes a gradient PNG
 * into the data folder for the pick command. Data and Saved read back what the album stored. The
 * last three tests call the picture classes directly instead of going through a scene.
 */
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 5-11 and 15: the travel album through the player's scenes, and its picture helpers.
public class Album : Session
{
	// A picture whose red channel counts the columns and green the rows.
	static Texture2D Gradient(int width, int height)
	{
		var t = new Texture2D(width, height);
		// Pixel i of the array sits at column i % width and row i / width, each taken modulo 256
		// so it fits in a byte channel; blue stays at 127 and alpha at 1. In a 5x3 picture, pixel
		// 14 is column 4, row 2.
		t.SetPixels(Enumerable.Range(0, width * height).Select(i => new Color(i % width % 256 / 255f, i / width % 256 / 255f, 127 / 255f, 1)).ToArray());
		return t;
	}

	static string PictureFile(int width, int height)
	{
		// The width and height are part of the file name, so pictures of different sizes never
		// overwrite each other within one test's data folder.
		string path = Path.Combine(Application.persistentDataPath, "picked" + width + "x" + height + ".png");
		File.WriteAllBytes(path, Gradient(width, height).EncodeToPNG());
		return path;
	}

	static Player Open()
	{
		var player = new Player("1_main");
		// An empty command runs the new scene to its first screen before any test command is sent.
		player.Line("");
		return player;
	}

	// picture null: an entry without a picture.
	static string Add(Player player, string title, string text, string picture)
	{
		// Only when a picture is given does the command open the album picker and pick that file.
		// The returned string is the screen after btn_ok.
		return player.Line("click btn_add; type input_title " + title + "; type input_content " + text + "; " + (picture == null ? "" : "click btn_album; pick " + picture + "; ") + "click btn_ok");
	}

	// The saved albums, their entries' Base64 strings decoded.
	static string[][][] Data()
	{
		// The default "[]" means no albums, so Data() is empty before anything is saved. The JSON
		// nests albums, then entries, then Base64 strings.
		var albums = (ArrayList)NGUIJson.jsonDecode(PlayerPrefs.GetString("data", "[]"));
		return albums.Cast<ArrayList>().Select(a => a.Cast<ArrayList>().Select(e => e.Cast<string>().Select(DataControler.Base64Decoding).ToArray()).ToArray()).ToArray();
	}

	static Texture2D Saved(string name)
	{
		// The 2x2 size is only a start: LoadImage replaces it with the stored picture's own size.
		var t = new Texture2D(2, 2);
		t.LoadImage(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, name + ".a")));
		return t;
	}

	[Fact]
	public void Browsing_shows_the_tutorial_once_the_empty_list_the_album_grid_and_an_albums_entries()
	{
		Player player = Open();
		string screen = Player.Screen();
		Assert.Contains("tutorial <button>: Touch an album to open it, hold it to delete it", screen);
		Assert.Contains("noPhoto: [no_photo 256x256] | No photo yet: add one with +", screen);
		// Clicking the tutorial hides it.
		Assert.DoesNotContain("tutorial", player.Line("click tutorial"));
		for (int i = 1; i <= 3; i++)
		{
			Add(player, "album" + i, "text", PictureFile(400, 100));
			// Escape goes back to the album list after each Add, so each Add here starts a new
			// album and the list grows to i items.
			Assert.Equal(i, Lines(player.Line("key escape"), "MAIN_").Length);
		}
		screen = Player.Screen();
		// Each album tile shows a 100x100 thumbnail, taken from the 400x100 picture after
		// trimming.
		Assert.Equal(3, Lines(screen, "MAIN_").Count(l => l.EndsWith("<button>: [100x100]")));
		Assert.DoesNotContain("noPhoto", screen);
		// The y values are rounded to one decimal so float error does not matter: two tiles share
		// a row at 262.3, and the third starts the next row at 104, 158.3 lower.
		Assert.Equal(new[] { (0f, 262.3f), (157.5f, 262.3f), (-157.5f, 104f) }, Enumerable.Range(0, 3).Select(i => GameObject.Find("MAIN_" + i).transform.localPosition).Select(p => (p.x, (float)System.Math.Round(p.y, 1))));
		player.Line("click MAIN_2");
		// Inside album 2, the new 100x300 entry trims to 100x62, so its square thumbnail is 62x62.
		// The square's side is the trimmed picture's shorter side.
		Assert.Equal(new[] { "MAIN_0 <button>: [100x100]", "MAIN_1 <button>: [62x62]" }, Lines(Add(player, "entry2", "text", PictureFile(100, 300)), "MAIN_"));
		Assert.Equal(3, Lines(player.Line("key escape"), "MAIN_").Length);

		player = Open();
		// Once dismissed, the tutorial stays hidden when the scene opens again.
		Assert.DoesNotContain("tutorial", Player.Screen());
		// One escape leaves the player on 1_main; two more end it.
		Assert.StartsWith("== 1_main", player.Line("key escape"));
		Assert.Equal("(the player has quit)\n", player.Line("key escape; key escape"));
	}

	[Fact]
	public void Adding_saves_the_entry_its_trimmed_picture_and_a_square_thumbnail_and_refuses_an_empty_one()
	{
		Player player = Open();
		player.Line("click btn_add");
		// With every field empty, OK only shows the warning. The player stays on 3_add and nothing
		// is saved.
		Assert.Contains("warningObj: Write a title and a text, or pick a picture", player.Line("click btn_ok; wait 1; show"));
		Assert.StartsWith("== 3_add", Player.Screen());
		Assert.Empty(Data());
		Assert.StartsWith("== 1_main", player.Line("click btn_cancel"));

		string screen = player.Line("click btn_add; type input_title Paris; type input_content The Eiffel tower; click btn_album; pick " + PictureFile(400, 100) + "; click btn_rotate");
		// The 400x100 pick is shown trimmed to 161x100, and the rotate button turns it to 270 and
		// stores that angle under face_rotation.
		Assert.Contains("photo: [161x100, turned 270]", screen);
		Assert.Equal(270, PlayerPrefs.GetInt("face_rotation"));
		Assert.Equal("MAIN_0 <button>: [100x100]", Lines(player.Line("click btn_ok"), "MAIN_").Single());
		string[] entry = Data().Single().Single();
		// A saved entry holds title, text, the picture's file name, and the same name plus "_t"
		// for its thumbnail. Saved() reads both from the data folder with a ".a" suffix.
		Assert.Equal(new[] { "Paris", "The Eiffel tower", entry[2], entry[2] + "_t" }, entry);
		Assert.Equal((161, 100), (Saved(entry[2]).width, Saved(entry[2]).height));
		Assert.Equal((100, 100), (Saved(entry[3]).width, Saved(entry[3]).height));

		Add(player, "Louvre", "Museum", PictureFile(200, 124));
		// After OK the player stays in the open album, so this second Add lands in the same album
		// rather than starting a new one.
		Assert.Equal(new[] { "Paris", "Louvre" }, Data().Single().Select(e => e[0]));
	}

	[Fact]
	public void Viewing_an_entry_shows_its_title_text_and_picture_and_goes_back_by_button_or_escape()
	{
		Player player = Open();
		Add(player, "Paris", "The Eiffel tower", PictureFile(400, 100));
		// The entry page lists title, picture and text, with " | " between them.
		Assert.Contains("page: Paris | [161x100] | The Eiffel tower", player.Line("click MAIN_0"));
		Assert.Single(Lines(player.Line("click btn_back"), "MAIN_0"));
		player.Line("click MAIN_0");
		Assert.StartsWith("== 1_main", player.Line("key escape"));
		Add(player, "Lyon", "Old town", null);
		// With no picture, the page line has only title and text.
		Assert.Contains("page: Lyon | Old town\n", player.Line("click MAIN_1"));
	}

	[Fact]
	public void Modifying_an_entry_fills_in_its_fields_and_ok_replaces_it()
	{
		Player player = Open();
		Add(player, "Paris", "The Eiffel tower", PictureFile(400, 100));
		// Keeps the picture names so the test can check that editing the title leaves the stored
		// picture and thumbnail names unchanged.
		string[] before = Data()[0][0];
		player.Line("click MAIN_0");
		string screen = player.Line("click btn_modify");
		Assert.Contains("input_title <input>: Paris", screen);
		Assert.Contains("input_content <input>: The Eiffel tower", screen);
		Assert.Contains("photo: [161x100]", screen);
		player.Line("type input_title Paris by night; click btn_ok");
		Assert.Equal(new[] { "Paris by night", "The Eiffel tower", before[2], before[3] }, Data().Single().Single());

		Add(player, "Lyon", "Old town", null);
		player.Line("click MAIN_1");
		screen = player.Line("click btn_modify");
		Assert.Contains("input_title <input>: Lyon", screen);
		Assert.Contains("input_content <input>: Old town", screen);
		// An entry without a picture opens the editor with the 256x158 no_picture placeholder.
		Assert.Contains("photo: [no_picture 256x158]", screen);
		player.Line("type input_content Old town by night; click btn_ok");
		// A picture-less entry is stored as just two strings.
		Assert.Equal(new[] { "Lyon", "Old town by night" }, Data().Single()[1]);
	}

	[Fact]
	public void Holding_an_album_or_an_entry_offers_to_delete_it_and_yes_removes_it()
	{
		Player player = Open();
		Add(player, "Paris", "text", PictureFile(400, 100));
		Add(player, "Lyon", "text", PictureFile(400, 100));
		// A 0.5 s hold is too short; a 1.5 s hold brings up the delete prompt.
		Assert.DoesNotContain("popup_delete", player.Line("hold MAIN_1 0.5"));
		Assert.Contains("popup_delete(Clone): Delete it?", player.Line("hold MAIN_1 1.5"));
		Assert.DoesNotContain("popup_delete", player.Line("click btn_no"));
		Assert.Equal(2, Data()[0].Length);
		player.Line("hold MAIN_1 1.5");
		Assert.Single(Lines(player.Line("click btn_yes"), "MAIN_"));
		Assert.Equal("Paris", Data()[0].Single()[0]);

		// Holding an album on the list deletes the whole album, which leaves Data() empty.
		player.Line("key escape; hold MAIN_0 1.5");
		player.Line("click btn_yes");
		Assert.Empty(Data());
	}

	[Fact]
	public void The_slide_show_slides_the_open_albums_pictures_in_turn_and_x_closes_it()
	{
		Player player = Open();
		Add(player, "Paris", "text", PictureFile(400, 100));
		// The slide show button appears only once the album holds three entries.
		Assert.DoesNotContain("btn_slideShow", Add(player, "Lyon", "text", PictureFile(100, 300)));
		Assert.Contains("btn_slideShow <button>: Slide show", Add(player, "Nice", "text", PictureFile(200, 124)));
		// The pictures come in entry order and wrap around: the fourth look shows the first
		// picture again.
		Assert.Equal(new[] { "161x100", "100x62", "200x124", "161x100" }, Shown(player));

		// Entries without a picture are left out: one picture, two, none.
		player.Line("key escape");
		Add(player, "Rome", "text", PictureFile(400, 100));
		Add(player, "Milan", "text", null);
		Add(player, "Turin", "text", null);
		// Rome, Milan and Turin form a new album in which only Rome has a picture, so that one
		// picture fills every turn.
		Assert.Equal(new[] { "161x100", "161x100", "161x100", "161x100" }, Shown(player));
		Add(player, "Naples", "text", PictureFile(100, 300));
		Assert.Equal(new[] { "161x100", "100x62", "161x100", "100x62" }, Shown(player));
		player.Line("key escape");
		for (int i = 0; i < 3; i++) Add(player, "Venice" + i, "text", null);
		// Three entries with no picture leave neither slide at the centre, so each look reads
		// "none".
		Assert.Equal(new[] { "none", "none", "none", "none" }, Shown(player));
		Assert.DoesNotContain("ERROR", log.ToString());
	}

	// The pictures that come to the middle, one each 2.5 s; then x closes the slide show.
	static string[] Shown(Player player)
	{
		// The button is clicked by sending OnClick straight to it. One second then runs before the
		// first look.
		GameObject.Find("btn_slideShow").SendMessage("OnClick");
		Host.Run(1);
		string[] shown = new[] { 0, 1, 2, 3 }.Select(i =>
		{
			// Of the two slide textures, only the one whose x is 0 counts as the picture in the
			// middle.
			UITexture tex = new[] { Find<UITexture>("tex1"), Find<UITexture>("tex2") }.SingleOrDefault(t => t.transform.localPosition.x == 0);
			// 2.52 s is a little more than the 2.5 s period, so each next look falls after the
			// next change.
			Host.Run(2.52f);
			return tex == null ? "none" : tex.mainTexture.width + "x" + tex.mainTexture.height;
		}).ToArray();
		player.Line("click btn_x");
		Assert.Null(GameObject.Find("slideShow(Clone)"));
		return shown;
	}

	[Fact]
	public void Jstrech_scales_the_ui_root_to_the_screen_and_the_scroll_bar_fits_the_scroll_panels()
	{
		// A 600x854 screen gives the UI root an x scale of 1.25.
		var player = new Player("1_main", "600x854");
		player.Line("");
		Assert.Contains("scale (1.25, 1, 1)", player.Line("inspect UI Root"));
		player.Line("click scrollBar");
		// The scroll panel gets 0.8, which is 1 / 1.25, while the items keep 1.25; both are
		// compared to four decimals.
		Assert.Equal(0.8f, GameObject.Find("scroll").transform.localScale.x, 4);
		Assert.Equal(1.25f, GameObject.Find("items").transform.localScale.x, 4);
	}

	[Fact]
	public void Picture_bytes_round_trip_through_storage_and_textures_through_pixel_arrays()
	{
		var storage = new Img_Save_System();
		byte[] bytes = { 137, 80, 78, 71, 0, 255 };
		// The last argument picks one of two stores. With true, the file goes under /mnt/sdcard,
		// so that folder is created first and the file is deleted afterwards.
		storage.save_img_to_memory(bytes, "face", false);
		Assert.Equal(bytes, storage.load_memory_to_img("face", false));
		Directory.CreateDirectory("/mnt/sdcard");
		storage.save_img_to_memory(bytes, "torrotia_test.a", true);
		Assert.Equal(bytes, storage.load_memory_to_img("torrotia_test.a", true));
		File.Delete("/mnt/sdcard/torrotia_test.a");

		var convertor = new IMGPRO_texture2D_convertor();
		Texture2D picture = Gradient(5, 3);
		Color[] pixels = picture.GetPixels();
		// The converters take height before width: the 5-wide, 3-high picture is passed back as 3,
		// 5.
		Assert.Equal(pixels, convertor.byteArray_to_Texture2D(convertor.Texture2D_to_byteArray(picture), 3, 5).GetPixels());
		int[,] packed = convertor.Texture2D_to_IntArray(picture);
		// The packed array is indexed row then column, with red in bits 16 to 23, green in bits 8
		// to 15 and blue in the low byte. Pixel 14 is column 4, row 2, so it packs 4, 2 and 127.
		Assert.Equal(4 << 16 | 2 << 8 | 127, packed[2, 4]);
		Assert.Equal(pixels, convertor.intArray_to_Texture2D(packed, 3, 5).GetPixels());
		int[,] rows = convertor.Texture2D_to_IntArray_type2(picture);
		// The type-2 layout gives one row per pixel, holding red, green and blue: row 14 holds 4,
		// 2, 127.
		Assert.Equal(new[] { 4, 2, 127 }, new[] { rows[14, 0], rows[14, 1], rows[14, 2] });
		Assert.Equal(pixels, convertor.intArrayType2_to_Texture2D(rows, 3, 5).GetPixels());
		// A one-row, two-value byte array becomes two pixels. The value 51 comes back as a grey of
		// 51/255 in all three channels, with alpha 1.
		Color grey = convertor.byteArray_to_Texture2D(new byte[,] { { 0, 51 } }, 1, 2).GetPixels()[1];
		Assert.Equal(new Color(51 / 255f, 51 / 255f, 51 / 255f, 1), grey);
	}

	[Fact]
	public void The_trimmer_cuts_wide_and_tall_pictures_towards_10_to_6_2_and_keeps_those_in_between()
	{
		var trimer = new Texture_Trimer();
		// 400x100 is cut to 161x100, which is 100/161 ≈ 0.62.
		Texture2D wide = trimer.Start_trim(Gradient(400, 100));
		Assert.Equal((161, 100), (wide.width, wide.height));
		// The first kept pixel's red is 120, so the cut starts at column 120, near the middle of
		// the 400 columns.
		Assert.Equal(120 / 255f, wide.GetPixels()[0].r, 4);
		Texture2D tall = trimer.Start_trim(Gradient(100, 300));
		Assert.Equal((100, 62), (tall.width, tall.height));
		// The tall picture keeps rows from 119 on: (300 - 62) / 2 = 119.
		Assert.Equal(119 / 255f, tall.GetPixels()[0].g, 4);
		Texture2D fit = Gradient(200, 124);
		// 124/200 is already 0.62, so the trimmer returns the very same object.
		Assert.Same(fit, trimer.Start_trim(fit));
	}
}
