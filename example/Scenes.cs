using System;
using UnityEngine;

/// <summary>
/// The scene list and what each scene holds, set up as the editor would: the objects, their
/// scripts and the fields their scenes assign.
/// </summary>
public static class Scenes {

	public static readonly string[] Names = { "MainMenu", "BirdSelection", "Pigeon", "Duck", "Crow" };

	// Hands the scene list and this scene code to the engine and loads the scene.
	public static void Load(string scene)
	{
		Host.Scenes = Names;
		Host.Build = Build;
		Host.Load(scene);
	}

	// Runs frames of 0.1 s for that many seconds.
	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 10); i++)
			Host.Frame(0.1f);
	}

	// The keys go down together, stay held for that many seconds and come up in the frame after.
	public static void Hold(float seconds, params KeyCode[] keys)
	{
		foreach (KeyCode key in keys)
			Host.Press(key);
		Wait(seconds);
		foreach (KeyCode key in keys)
			Host.Release(key);
		Wait(0.1f);
	}

	public static void Build(string name)
	{
		if (name == "MainMenu")
		{
			new GameObject("UnityAds").AddComponent<unityads>();
		}
		else if (name == "BirdSelection")
		{
			SelectionBird selection = new GameObject("BirdSelection").AddComponent<SelectionBird>();
			// Every public GUIStyle field gets a style of its own, as the editor serializes them.
			foreach (var field in typeof(SelectionBird).GetFields())
			{
				if (field.FieldType == typeof(GUIStyle))
					field.SetValue(selection, new GUIStyle());
			}
			selection.BG = new Texture2D { name = "SelectionBackground" };
			selection.Tittle = new Texture2D { name = "SelectionTitle" };
			selection.LoadingTex = new Texture2D { name = "Loading" };
			selection.backBtn = new Texture2D { name = "Back" };
			selection.guiSkin = Skin();
			selection.playClickSound = new AudioClip { name = "click" };
		}
		else
		{
			GameObject player = new GameObject("Player");
			player.AddComponent<Camera>();
			GameGUI gui = player.AddComponent<GameGUI>();
			gui.zoom1 = player.AddComponent<Gun>();
			gui.guiSkin = Skin();
			// Each wave's bird starts apart from its three waypoints, which lie 20 units apart.
			for (int wave = 1; wave <= 5; wave++)
			{
				IMove bird = new GameObject("Wave" + wave).AddComponent<IMove>();
				bird.transform.position = new Vector3(150, 30 + wave, 250);
				bird.position1 = Waypoint(bird, 1, new Vector3(170, 30 + wave, 250));
				bird.position2 = Waypoint(bird, 2, new Vector3(170, 30 + wave, 270));
				bird.position3 = Waypoint(bird, 3, new Vector3(150, 30 + wave, 270));
			}
			GameObject freeCamera = new GameObject("FreeCamera");
			freeCamera.transform.position = new Vector3(160, 30, 240);
			freeCamera.AddComponent<Camera>().enabled = false;
			freeCamera.AddComponent<screenshotcam>();
		}
	}

	static GUISkin Skin()
	{
		return new GUISkin { customStyles = new[] { new GUIStyle() } };
	}

	static GameObject Waypoint(IMove bird, int number, Vector3 position)
	{
		GameObject point = new GameObject(bird.name + " point" + number);
		point.transform.position = position;
		return point;
	}
}
