/*
 * Builds a small scene around a spider template and a spawner, then drives it from standard input.
 * Each line is sent by its first word to the save component, the spawner, the frame clock or the
 * live spiders. Any exception only prints its message, and the game and spider state are printed
 * after every line.
 */
using System.Numerics;
using UnityEngine;

public static class Example {

	public static (Save_Data, Spider_Spawner) build_scene(){
		var save = new GameObject("Save_Data").AddComponent<Save_Data>();
		new GameObject("MSG").AddComponent<msg_to_user>();
		new GameObject("Game_Manager").AddComponent<Game_Manager>();
		var prefab = new GameObject("Spider");
		// Taking the template out of the scene keeps the frame loop from running it and the
		// spiders listing from showing it.
		GameObject.scene.Remove(prefab);
		var spider = prefab.AddComponent<Spider_script>();
		(spider.health, spider.speed, spider.strength) = (3, 4, 10);
		spider.waypoints = new();
		for (int i = 0; i < 3; i++){
			spider.waypoints.Add(new GameObject("Waypoint").transform);
			// Waypoints sit at z 0, 3 and 6 (i = 2 gives 3 * 2 = 6), ahead of the spawner at z -3.
			spider.waypoints[i].position = new Vector3(0, 0, 3 * i);
		}
		prefab.AddComponent<Animator>();
		prefab.AddComponent<AudioSource>();
		prefab.AddComponent<soldier>().TS = spider;
		var spawner = new GameObject("Spider_Spawner").AddComponent<Spider_Spawner>();
		spawner.transform.position = new Vector3(0, 0, -3);
		spawner.spider = prefab;
		return (save, spawner);
	}

	static void Main(){
		var (save, spawner) = build_scene();
		var manager = GameObject.Find("Game_Manager").GetComponent<Game_Manager>();
		// The query is lazy and runs again at each use, so spiders spawned later are included.
		var spiders = GameObject.scene.Select(g => g.GetComponent<Spider_script>()).Where(s => s != null);
		for (string line; (line = Console.ReadLine()) != null;){
			var words = line.Split(' ');
			try {
				// A missing or unparsable argument throws into the catch below, and so does shoot
				// when no live spider exists, since First finds none.
				switch (words[0]){
					case "load": save.load_game(); break;
					case "save": save.save_game(); break;
					case "reset": save.reset_game(); break;
					case "rate": save.rate_game(); break;
					case "more": save.more_game(); break;
					case "progress": save.progress(int.Parse(words[1]), int.Parse(words[2])); break;
					case "spawn": spawner.spawn_spider(); break;
					case "run": Time.Run(float.Parse(words[1])); break;
					case "shoot": spiders.First(s => !s.dead).hit_spot(words[1]); break;
					case "bite": spiders.Where(s => !s.dead && !s.walking).ToList().ForEach(s => s.hurt_player()); break;
					default: Console.WriteLine("commands: load save reset rate more, progress AREA WAVE, spawn, run SECONDS, shoot SPOT, bite"); break;
				}
			}
			catch (Exception e){ Console.WriteLine(e.Message); }
			Console.WriteLine($"area {save.area_num} waves {save.area1_wave_num} {save.area2_wave_num} {save.area3_wave_num} {save.area4_wave_num} rating {save.rating_enabled} to_menu {save.to_menu} playing_area {save.playing_area} kills {manager.kills} health {manager.player_health} msg {GameObject.Find("MSG").GetComponent<msg_to_user>().msg}");
			foreach (var s in spiders)
				Console.WriteLine($"  spider {s.transform.position:0.##} health {s.health} walking {s.walking} flags {string.Join(",", s.GetComponent<Animator>().flags)} sound {s.AS?.played}");
		}
	}
}
