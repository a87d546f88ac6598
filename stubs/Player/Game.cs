// The console player, standing in for the Unity player on a phone: it loads the saved game, lays
// out the scene, runs the scripts frame by frame and takes typed commands, one a line:
//   tap X Y            a touch at a screen point, in fractions of the screen from the bottom left
//   drag X1 Y1 X2 Y2   a touch moved from one point to another (scrolling)
//   swipe N            N strokes over the muscle, from below it to above it, 0.4 s each
//   tilt X Y Z         the phone's acceleration from now on
//   escape             the Escape (back) key
//   wait S             S seconds of frames
//   show               each text on screen, as "object: text", then each number drawn in
//                      digit sprites, as "object: number"
//   quit               OnApplicationQuit on every script, then the end
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class Game
{
	/// <summary>Where on the muscle, in its heights from its centre, a stroke passes frame by frame.</summary>
	static readonly float[] Stroke = { -0.3f, -0.15f, -0.12f, -0.05f, -0.01f, 0.03f, 0.08f, 0.3f };

	public Game()
	{
		PlayerLoop.Reset();
		GameData.Load();
		Scene.Build();
		PlayerLoop.Boot();
		PlayerLoop.Frame();
	}

	public static void Main()
	{
		Game game = new Game();
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!game.Run(line))
				return;
		PlayerLoop.Quit();
	}

	/// <summary>Carries out one command; false once the game has ended.</summary>
	public bool Run(string command)
	{
		string[] words = command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		float[] n = Array.ConvertAll(words, w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f);
		switch (words[0])
		{
			case "tap":
				Touch(n[1], n[2]);
				Release();
				break;
			case "drag":
				for (int i = 0; i <= 10; i++)
					Touch(n[1] + (n[3] - n[1]) * i / 10, n[2] + (n[4] - n[2]) * i / 10);
				Release();
				break;
			case "swipe":
				for (int i = 0; i < n[1]; i++)
					Swipe();
				break;
			case "tilt":
				PlayerLoop.Tilt(new Vector3(n[1], n[2], n[3]));
				Frames(10);
				break;
			case "escape":
				PlayerLoop.PressKey(KeyCode.Escape);
				Frames(1);
				break;
			case "wait":
				Frames((int)Math.Round(n[1] * 60));
				break;
			case "show":
				foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType(typeof(TextMesh)))
					if (text.text != "")
						Console.WriteLine(text.gameObject.name + ": " + text.text.Replace('\n', ' '));
				ShowNumbers();
				break;
			case "quit":
				PlayerLoop.QuitRequested = true;
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
		if (!PlayerLoop.QuitRequested)
			return true;
		PlayerLoop.Quit();
		return false;
	}

	/// <summary>Prints each number that the scene draws on screen in digit sprites (ScorScript's
	/// cifraScript digits and the NumarMScript rows), as "row: number", its glyphs read left to right.</summary>
	static void ShowNumbers()
	{
		List<Transform> rows = new List<Transform>();
		List<SpriteRenderer> glyphs = new List<SpriteRenderer>();
		foreach (SpriteRenderer glyph in UnityEngine.Object.FindObjectsOfType(typeof(SpriteRenderer)))
			if (glyph.enabled && glyph.sprite != null && (glyph.sprite.name.StartsWith("DigitSprites[") || glyph.sprite.name.StartsWith("symbols[")))
			{
				glyphs.Add(glyph);
				if (!rows.Contains(glyph.transform.parent))
					rows.Add(glyph.transform.parent);
			}
		glyphs.Sort((a, b) => a.transform.position.x.CompareTo(b.transform.position.x));
		foreach (Transform row in rows)
		{
			string number = "";
			foreach (SpriteRenderer glyph in glyphs)
				if (glyph.transform.parent == row)
					number += Glyph(glyph.sprite.name);
			Console.WriteLine(row.gameObject.name + ": " + number);
		}
	}

	/// <summary>The character of a placeholder glyph: a digit sprite shows digit d on frames 3d to
	/// 3d+2, and the symbols are 0 to 9, K, M, B, $ and '.'.</summary>
	static string Glyph(string sprite)
	{
		int index = int.Parse(sprite.Substring(sprite.IndexOf('[') + 1).TrimEnd(']'));
		return sprite.StartsWith("DigitSprites") ? (index / 3).ToString() : "0123456789KMB$."[index].ToString();
	}

	void Frames(int count)
	{
		for (int i = 0; i < count && !PlayerLoop.QuitRequested; i++)
			PlayerLoop.Frame();
	}

	void Touch(float x, float y)
	{
		PlayerLoop.Touch(x, y);
		Frames(1);
	}

	void Release()
	{
		PlayerLoop.Release();
		Frames(1);
	}

	/// <summary>One stroke over the muscle, 0.4 s as a finger's: 8 frames on it, then the release
	/// and 15 frames off the screen while the muscle relaxes and the score's digits roll to rest.</summary>
	void Swipe()
	{
		Transform muscle = GameObject.Find("maini_0").transform;
		foreach (float height in Stroke)
		{
			Vector2 at = ScreenPoint(new Vector3(muscle.position.x, muscle.position.y + height * muscle.renderer.bounds.size.y));
			Touch(at.x, at.y);
		}
		Release();
		Frames(15);
	}

	/// <summary>Where a world point is on the screen, in fractions from the bottom left, through
	/// the main camera's view of 20 world units a screen height.</summary>
	public static Vector2 ScreenPoint(Vector3 world)
	{
		Camera camera = Camera.main;
		float unit = 2 * camera.orthographicSize;
		return new Vector2(0.5f + (world.x - camera.transform.position.x) / (unit * camera.aspect), 0.5f + (world.y - camera.transform.position.y) / unit);
	}
}
