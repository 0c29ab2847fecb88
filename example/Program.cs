/*
 * The host's part: loads a scene, runs frames from the commands on standard input and prints what
 * the screen shows whenever it changes. Commands, one a line:
 *   N [KEY...]     run N frames holding those keys (KeyCode names, any case)
 *   touch X Y [N]  a touch at pixel X, Y (y up) held for N frames (1 unless given)
 *   show           each active object that has a tag, renderer, animation, light or audio source
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Program
{
	static string lastScreen = "";

	static void Main(string[] args)
	{
		if (args.Length > 1)
		{
			var size = args[1].Split('x');
			Screen.width = int.Parse(size[0]);
			Screen.height = int.Parse(size[1]);
		}
		Scenes.Register();
		Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Action command;
			try { command = Parse(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) when (e is FormatException || e is OverflowException || e is InvalidOperationException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("bad command, skipped: " + line);
				continue;
			}
			command();
		}
	}

	static Action Parse(string[] words)
	{
		if (words.Length == 0) return () => { };
		if (words[0] == "show") return Show;
		if (words[0] == "touch")
		{
			int x = int.Parse(words[1]), y = int.Parse(words[2]), frames = words.Length > 3 ? int.Parse(words[3]) : 1;
			return () => { Engine.Touch(x, y, frames); Frames(frames); };
		}
		int count = int.Parse(words[0]);
		var keys = words.Skip(1).Select(k => Enum.GetValues<KeyCode>().First(c => c.ToString().Equals(k, StringComparison.OrdinalIgnoreCase))).ToList();
		return () => { Engine.keys.UnionWith(keys); Frames(count); Engine.keys.Clear(); };
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
			string screen = string.Join("\n  ", Engine.screen);
			if (screen == lastScreen) continue;
			Console.WriteLine("frame " + Time.frameCount + ":\n  " + screen);
			lastScreen = screen;
		}
	}

	static void Show()
	{
		foreach (var go in Engine.objects.Where(o => o.activeInHierarchy))
		{
			var parts = new List<string> { go.name, go.tag, go.transform.position.ToString() };
			var animation = go.GetComponent<Animation>();
			if (animation) parts.Add("animation " + animation.playing);
			var renderer = go.renderer;
			if (renderer) parts.Add("renderer " + (renderer.enabled ? "on " : "off ") + renderer.material?.name + " " + renderer.material?.mainTexture?.name);
			if (go.light) parts.Add("light " + go.light.color);
			if (go.audio) parts.Add(go.audio.isPlaying ? "audio " + go.audio.clip?.name + " volume " + go.audio.volume : "audio silent");
			if (parts.Count > 3 || go.tag != "Untagged") Console.WriteLine(string.Join(", ", parts));
		}
	}
}
