// The console host that does Unity's part: the scene, the input and the frame loop.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Invariant culture keeps F2 output with a dot decimal, so the comma between coordinates in each
// printed line stays unambiguous.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Host.Build();
string line;
// Each input line drives exactly one frame, and n numbers the output lines from 1. The loop ends
// when standard input closes.
for (int n = 1; (line = Console.ReadLine()) != null; n++)
{
	Host.Frame(line);
	GameObject player = GameObject.Find("Player"), hull = GameObject.Find("Hull");
	var thrust = hull.GetComponent<Animator>();
	var c = Camera.main.transform.position;
	Console.WriteLine($"{n} player {Place(player)} camera {c.x:F2},{c.y:F2},{c.z:F2} hull {Place(hull)}"
		+ $" bolts {PlayerLoop.scene.Count(g => g.GetComponent<BoltProjectile>() != null)}"
		+ $" label {GameObject.Find("MouseLook").GetComponent<Text>().text} paused {PlayerController.paused} timeScale {Time.timeScale:F2}"
		+ $" pauseMenu {GameObject.Find("PauseMenu").activeSelf} optionsMenu {GameObject.Find("OptionsMenu").activeSelf}"
		+ $" speed {thrust.GetFloat("Speed"):F2} boost {thrust.GetBool("Boost")}"
		+ $" health {player.GetComponent<Animator>().GetFloat("Health"):F2} turnSpeed {PlayerShipMove.turnSpeed:F2}");
}

// Prints the world x,y position and the z rotation in degrees.
static string Place(GameObject g) => $"{g.transform.position.x:F2},{g.transform.position.y:F2} {g.transform.eulerAngles.z:F2}";

public static class Host
{
	/// <summary>
	/// Maps the name after "click:" to its handler. Only Build fills it, so Build must run before
	/// any click is sent.
	/// </summary>
	static Dictionary<string, Action> buttons;

	public static void Build()
	{
		// Clearing the scene lets Build run again, as each test does, without old objects still
		// receiving frames.
		PlayerLoop.scene.Clear();
		var outer = new GameObject("ShipOuter");
		// This component starts disabled, so at first only the Player's own PlayerShipMove, added
		// below, runs.
		outer.AddComponent<PlayerShipMove>().enabled = false;
		// Player is a child of ShipOuter at its origin, so anything that moves or turns ShipOuter
		// carries the player with it.
		var player = Point("Player", outer, 0, 0);
		var pauseMenu = new GameObject("PauseMenu");
		pauseMenu.SetActive(false);
		var controller = player.AddComponent<PlayerController>();
		controller.pauseMenu = pauseMenu;
		controller.shipOuter = outer;
		controller.shipInner = player;
		player.AddComponent<PlayerShipMove>();
		var weapons = player.AddComponent<IronEagleWeapons>();
		// Gun mounts are children of Player with offsets in its local frame, so they move and turn
		// with the ship.
		weapons.gun1R = Point("Gun1R", player, 0.5f, 0.2f);
		weapons.gun1L = Point("Gun1L", player, -0.5f, 0.2f);
		weapons.gun2R = Point("Gun2R", player, 0.3f, -0.2f);
		weapons.gun2L = Point("Gun2L", player, -0.3f, -0.2f);
		// Each projectile type gets its own out-of-scene prefab. Prefabs therefore never receive
		// frames and Find never returns them; only their clones enter the scene.
		weapons.projectileType1 = Bolt();
		weapons.projectileType2 = Bolt();
		weapons.projectileType3 = Bolt();
		weapons.projectileType4 = Bolt();
		player.AddComponent<ShipMainSprite>();
		player.AddComponent<Animator>();

		var hull = new GameObject("Hull");
		hull.AddComponent<ShipOuterOnPlayer>().player = player;
		hull.AddComponent<ShipThrusterAnimation>();
		hull.AddComponent<Animator>();
		var camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraOnPlayer>().player = player;

		var resume = Point("Resume", pauseMenu, 0, 0).AddComponent<ResumeGame>();
		resume.pauseMenu = pauseMenu;
		var optionsMenu = new GameObject("OptionsMenu");
		optionsMenu.SetActive(false);
		var options = new GameObject("Options").AddComponent<Options>();
		options.optionsMenu = optionsMenu;
		var mouseLook = new GameObject("MouseLook").AddComponent<MouseLookControlsText>();
		mouseLook.playerShip = player;
		mouseLook.trueFalse = mouseLook.gameObject.AddComponent<Text>();
		buttons = new() { ["MouseLook"] = mouseLook.OnButton, ["Resume"] = resume.OnButton, ["Options"] = options.OnOptionsClick };
	}

	public static void Frame(string line)
	{
		// A word "click:Name" presses a button, and a bare word is a key held this frame, with '_'
		// for a space (left_shift becomes "left shift"). "mouse=x,y" sets the pointer, and any
		// other "name=value" sets an axis.
		foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			var pair = word.Split('=', 2);
			if (word.StartsWith("click:"))
			{
				if (buttons.TryGetValue(word.Substring(6), out var click))
					click();
				else
					Console.Error.WriteLine("no button: " + word);
			}
			else if (pair.Length == 1)
				Input.keys.Add(word.Replace('_', ' '));
			else if (pair[0] == "mouse")
			{
				var xy = pair[1].Split(',');
				// A single & runs both parses, so each bad part is reported. In "mouse=700" there
				// is no y: ElementAtOrDefault gives null, the parse fails and the old position
				// stays.
				if (Number(xy[0], out var x) & Number(xy.ElementAtOrDefault(1), out var y))
					Input.mousePosition = new Vector3(x, y, 0);
			}
			else if (Number(pair[1], out var value))
				Input.axes[pair[0]] = value;
		}
		// PlayerLoop.Frame clears keys and axes afterwards, so a key or axis must be repeated on
		// every line to stay held.
		PlayerLoop.Frame();
	}

	static bool Number(string text, out float value)
	{
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			return true;
		Console.Error.WriteLine("not a number: " + text);
		return false;
	}

	static GameObject Point(string name, GameObject parent, float x, float y)
	{
		var point = new GameObject(name);
		point.transform.parent = parent.transform;
		point.transform.localPosition = new Vector3(x, y, 0);
		return point;
	}

	static GameObject Bolt()
	{
		var prefab = new GameObject("Bolt", false);
		prefab.AddComponent<BoltProjectile>();
		return prefab;
	}
}
