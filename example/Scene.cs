// The start: does the Unity engine's part for the menu scene and no more. Load builds the scene's
// objects and sends them Awake, then Start; each line of input is then one frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scene {
	static List<GameObject> objects;
	static string[] heads = { "Head1", "Head2", "Head3", "Head4", "Head5", "Head6", "Head7", "Head8" };

	static GameObject Add(string name)
	{
		GameObject gameObject = new GameObject(name);
		objects.Add(gameObject);
		return gameObject;
	}

	static GameObject Head(string name)
	{
		GameObject head = Add(name);
		head.AddComponent<tk2dSprite>().spriteNames = heads;
		return head;
	}

	public static void Load()
	{
		objects = new List<GameObject>();
		GameObject share = Add("Share");
		share.AddComponent<AudioSource>();
		share.AddComponent<Share>().hitClip = new AudioClip { name = "hit" };
		Add("BeiginButton").AddComponent<BeiginButton>();

		pref2 menu = Add("pref2").AddComponent<pref2>();
		menu.fontSkin = new GUISkin { name = "fontSkin" };
		menu.fontSkin2 = new GUISkin { name = "fontSkin2" };
		for (int i = 0; i < 8; i++)
			menu.Imagetexture[i] = new Texture { name = heads[i] };  //空白占位图
		menu.LeftMan = Add("LeftMan");
		menu.LeftMan.transform.position.x = -2.3F;
		menu.RightMan = Add("RightMan");
		menu.RightMan.transform.position.x = 2.3F;
		menu.LeftHead = Head("LeftHead");
		menu.RightHead = Head("RightHead");
		menu.LeftKnife = Add("LeftKnife");
		menu.RightKnife = Add("RightKnife");

		foreach (GameObject gameObject in objects)
			gameObject.SendMessage("Awake");
		foreach (GameObject gameObject in objects)
			gameObject.SendMessage("Start");
	}

	static string Fighter(GameObject man, GameObject head, GameObject knife)
	{
		tk2dSprite sprite = head.GetComponent<tk2dSprite>();
		return string.Format("{0} knife {1} x {2}", sprite.spriteNames[sprite.spriteId], knife.activeSelf, man.transform.position.x);
	}

	// One frame: screen N, click X Y or send METHOD [true|false], then OnGUI on every object and a
	// line of the fighters' state.
	public static void Frame(string line)
	{
		string[] words = line.Split(' ');
		GUI.click = null;
		if (words[0] == "screen")
			BeiginButton._instance.condition = int.Parse(words[1]);
		if (words[0] == "click")
			GUI.click = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
		if (words[0] == "send")
			pref2._instance.gameObject.SendMessage(words[1], words.Length > 2 ? (object)bool.Parse(words[2]) : null);

		foreach (GameObject gameObject in objects)
			gameObject.SendMessage("OnGUI");
		pref2 menu = pref2._instance;
		Console.WriteLine("left {0} | right {1} | chosennum {2}", Fighter(menu.LeftMan, menu.LeftHead, menu.LeftKnife), Fighter(menu.RightMan, menu.RightHead, menu.RightKnife), menu.chosennum);
	}

	static void Main()
	{
		Load();
		string line;
		while ((line = Console.ReadLine()) != null)
			Frame(line);
	}
}
