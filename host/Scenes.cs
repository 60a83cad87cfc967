// The Unity player's part: builds each scene that the scripts load from the scripts in src/, with blank placeholder
// art and plain styles, and registers it with the stand-in's driver under the scene's name.
using System;
using UnityEngine;

public static class Scenes
{
	static readonly string[] shapeTags = { "ball", "romb", "gwiazdka", "diamond", "diamond_red", "czaszka" };

	public static void Register()
	{
		var screens = new (string scene, Type script)[] {
			("logo", typeof(logo_start)), ("menu", typeof(menu)), ("help", typeof(help)), ("credits", typeof(credits)),
			("levels", typeof(levels)), ("LevelSelectShort", typeof(LevelSelectShort)),
			("game_over", typeof(score_gameover)), ("game_over2", typeof(score_gameover2)), ("game_over3", typeof(score_gameover3)),
			("game_over4", typeof(score_gameover4)), ("game_over5", typeof(score_gameover5)),
		};
		foreach (var (scene, script) in screens)
			Driver.scenes[scene] = () => Add(new GameObject(scene), script);
		var scores = new[] { typeof(score), typeof(score2), typeof(score3), typeof(score4), typeof(score5) };
		var timers = new[] { typeof(count_1), typeof(count_2), typeof(count_3), typeof(count_4), typeof(count_1_min) };
		for (int i = 0; i < 5; i++)
		{
			int level = i;
			Driver.scenes["level" + (level + 1)] = () => Level(scores[level], timers[level]);
		}
	}

	static void Level(Type score, Type timer)
	{
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>().orthographicSize = 5;
		camera.transform.position = new Vector3(0, 0, -10);
		var game = new GameObject("game");
		var effect = Driver.Prefab("bubbles");
		dynamic play = Add(game, score);
		play.bubbles = effect;
		play.death = Driver.Prefab("death");
		play.scoreAudio = new GameObject("scoreAudio").AddComponent<AudioSource>();
		play.deathAudio = new GameObject("deathAudio").AddComponent<AudioSource>();
		var spawner = game.AddComponent<spawn_balls>();
		for (int i = 0; i < 20; i++)
		{
			var shape = Driver.Prefab(shapeTags[i % 6]);
			shape.tag = shape.name;
			shape.AddComponent<Collider>();
			shape.AddComponent<bubbles>().ab = effect;
			if (shape.tag == "ball")
				shape.AddComponent<destroy_ball>();
			var point = new GameObject("spawn" + (i + 1)).transform;
			point.position = new Vector3(-1.8f + i % 4 * 1.2f, 0.8f - i / 4 * 1.2f, 0);
			typeof(spawn_balls).GetField("prefab" + (i + 1)).SetValue(spawner, shape);
			typeof(spawn_balls).GetField("spawn" + (i + 1)).SetValue(spawner, point);
		}
		Add(game, timer);
	}

	// As Unity fills a script's fields from the scene: every style is a plain GUIStyle, every texture a blank
	// placeholder named after its field.
	static Component Add(GameObject gameObject, Type script)
	{
		var component = gameObject.AddComponent(script);
		foreach (var field in script.GetFields())
			if (field.FieldType == typeof(GUIStyle))
				field.SetValue(component, new GUIStyle());
			else if (typeof(Texture).IsAssignableFrom(field.FieldType))
				field.SetValue(component, new Texture2D { name = field.Name });
		return component;
	}

	// Where a point of the level's world shows on the screen, in pixels from the top left.
	public static Vector3 OnScreen(Vector3 position)
	{
		var camera = Camera.main;
		float pixels = Screen.height / (2 * camera.orthographicSize);
		var offset = new Vector3(position.x - camera.transform.position.x, position.y - camera.transform.position.y, 0);
		return new Vector3(Screen.width / 2f + offset.x * pixels, Screen.height / 2f - offset.y * pixels, 0);
	}
}
