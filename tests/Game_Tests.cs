/*
 * Before each test the constructor empties the shared scene, deletes all saved preferences,
 * captures console output and rebuilds the example scene, so every test starts fresh. The tests
 * drive the save component, spawning, timed walking, shooting and player damage. They check stored
 * values through saved() and printed text through the captured console.
 */
using UnityEngine;
using Xunit;
using static Xunit.Assert;

// One class: the tests share one scene, so they run in turn.
public class Game_Tests {

	Save_Data save;
	Spider_Spawner spawner;
	StringWriter console = new();

	public Game_Tests(){
		GameObject.scene.Clear();
		PlayerPrefs.DeleteAll();
		Console.SetOut(console);
		(save, spawner) = Example.build_scene();
	}

	Game_Manager manager => GameObject.Find("Game_Manager").GetComponent<Game_Manager>();
	/// <summary>
	/// Reads the six saved keys in a fixed order, and a key never written reads 0.
	/// </summary>
	int[] saved() => new[] { "area", "area1_w", "area2_w", "area3_w", "area4_w", "rating" }.Select(PlayerPrefs.GetInt).ToArray();

	Spider_script spawn(){
		spawner.spawn_spider();
		// Assumes the spawned spider is the newest scene object, since each new GameObject is
		// appended to the scene.
		return GameObject.scene.Last().GetComponent<Spider_script>();
	}

	[Fact]
	public void progress(){
		save.load_game();
		for (int area = 1; area <= 4; area++){
			save.progress(area, 3);
			// Clearing to_menu between the two calls means only the wave-10 call can set it.
			save.to_menu = false;
			save.progress(area, 10);
			True(save.to_menu);
		}
		Equal(4, save.playing_area);
		Equal(new[] { 4, 2, 2, 2, 2, 0 }, saved());
	}

	[Fact]
	public void reset_game(){
		(save.area_num, save.area2_wave_num, save.rating_enabled) = (3, 7, 1);
		save.reset_game();
		Equal(new[] { 1, 1, 1, 1, 1, 1 }, saved());
	}

	[Fact]
	public void load_game(){
		save.rating_enabled = 1;
		save.load_game();
		Equal(new[] { 1, 1, 1, 1, 1, 0 }, saved());
		(save.area_num, save.area3_wave_num, save.rating_enabled) = (3, 5, 1);
		save.save_game();
		// A fresh component has only what load_game reads back, so this checks what save_game
		// stored.
		save = new GameObject("Save_Data").AddComponent<Save_Data>();
		save.load_game();
		Equal((3, 1, 5, 1), (save.area_num, save.area1_wave_num, save.area3_wave_num, save.rating_enabled));
		save.force_reset = true;
		save.load_game();
		Equal(new[] { 1, 1, 1, 1, 1, 0 }, saved());
	}

	[Fact]
	public void rate_game(){
		save.rate_game();
		Contains("OpenURL http://play.google.com/store/apps/", console.ToString());
		Equal(0, PlayerPrefs.GetInt("rating"));
		save.save_game();
		Equal(1, PlayerPrefs.GetInt("rating"));
	}

	[Fact]
	public void more_game(){
		save.more_game();
		Contains("OpenURL market://search?q=pub:", console.ToString());
	}

	[Fact]
	public void spawn_spider(){
		var spider = spawn();
		True(spawner.spawned);
		Equal(spawner.transform.position, spider.transform.position);
		Same(spawner, spider.SS);
		Null(spawner.spider.GetComponent<Spider_script>().SS);
		NotSame(spider, spawn());
	}

	[Fact]
	public void walking(){
		var spider = spawn();
		Time.Run(3);
		// Three seconds is 150 frames of 0.02 s, and starting from the spawner's z -3 the spider
		// must end between z 5 and 6.
		InRange(spider.transform.position.Z, 5, 6);
		False(spider.walking);
		Equal(new[] { "attack" }, spider.GetComponent<Animator>().flags);
	}

	[Fact]
	public void shooting(){
		var (first, second) = (spawn(), spawn());
		// Five frames let both spiders run their first frames before the hits.
		Time.Run(0.1f);
		first.hit_spot("leg");
		first.hit_spot("body");
		Equal(2, first.health);
		first.hit_spot("body");
		first.hit_spot("body");
		second.hit_spot("head");
		second.hit_spot("head");
		Equal("Head Shot", GameObject.Find("MSG").GetComponent<msg_to_user>().msg);
		Equal(2, manager.kills);
		True(second.dead && !second.walking && second.AS.played);
		Equal(new[] { "death" }, second.GetComponent<Animator>().flags);
		// The body must remain after 1.9 more seconds (95 frames) and be gone after 0.2 further
		// (10 frames).
		Time.Run(1.9f);
		Contains(second.gameObject, GameObject.scene);
		Time.Run(0.2f);
		DoesNotContain(second.gameObject, GameObject.scene);
	}

	[Fact]
	public void hurt_player(){
		spawn().hurt_player();
		// One bite takes 10 from 100, the strength set in build_scene.
		Equal(90, manager.player_health);
	}
}
