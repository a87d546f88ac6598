// The player's scene, standing in for the Unity scene that can't be had: every object the game's
// scripts look up by name, parented where a script hides a panel so that what is on it hides with
// it, and the scripts attached with blank placeholder art in their Sprite and AudioClip fields.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	/// <summary>How many placeholders an array field gets: as many as the scripts index.</summary>
	static readonly Dictionary<string, int> Slots = new Dictionary<string, int> {
		{ "my_sprites", 32 }, { "DigitSprites", 30 }, { "symbols", 15 }, { "jImages", 40 },
		{ "uImages", 18 }, { "sprites", 9 }, { "grunts", 3 },
	};

	/// <summary>Labels whose text the scene itself holds; the scripts only show and hide them.</summary>
	static readonly Dictionary<string, string> Labels = new Dictionary<string, string> {
		{ "facebook", "Log in with Facebook" }, { "waitText1", "Loading..." }, { "NoInternetText", "No internet connection" }, { "working", "working" }, { "answer3", "Continue" },
	};

	public static void Build()
	{
		GameObject camera = Make("Main Camera", null);
		Many(null, "maini_0 vena1 vena2 vena3 vena4 vena5 vena6 vena7 vena8 vena9 bar1 bar2 bar3 jobs upgrate social topBar money job money_ammount time haltera handEvent handTimer deget sageata gri");
		Make("score", null).transform.position = new Vector3(0, 7, 0);
		Make("0", GameObject.Find("score"));
		Many(Make("tutorial", null), "tutorialGray tutorialText");
		GameObject panel = Make("event", null);
		panel.transform.localScale = new Vector3(11, 9, 1);
		Many(panel, "text answer1 answer2 answer3 actionSymbol");
		Many(Make("congrats", null), "Cjob Cbuttons");
		Make("ActionImage", Make("ActionText", null));

		GameObject menu = Make("meniu_textures", null);
		Many(menu, "menu_bg menu_bg_top menu_bg_top2 menu_bg_bot menu_bg_bot2 line2 line5 line6 title X refresh sound facebook waitText1 NoInternetText working buttons popup popX send NumarPopup ITEM REQUIRED LEVEL PRICE BENEFIT 1MIN");
		GameObject jobs = Make("Slider", menu);
		GameObject upgrades = Make("Slider2", menu);
		for (int i = 1; i <= 4; i++)
		{
			Many(Make("position" + i, jobs), string.Format("job{0} greutate{0} job{0}Name NumarM{0} money{0} item1{0}bg unlocked{0}", i));
			Many(Make("position2" + i, upgrades), string.Format("upgrade{0} upgradeName{0} level{0} price{0} benefit{0} unit{0} greutate2{0} item2{0}bg", i));
		}
		Many(Make("top1", Make("Slider3", menu)), "TopPos TopImage PATRAT TopName greutateTop NumarTop inviteFacebook");
		foreach (KeyValuePair<string, string> label in Labels)
			GameObject.Find(label.Key).GetComponent<TextMesh>().text = label.Value;

		// Scripts that hide their own object sit on it; the others sit on the camera. The order is
		// the order of their Starts: SceneLayout and ScorScript before MeniuScript, NetworkingClass
		// before QueueRequests.
		Attach(camera, typeof(SceneLayout), typeof(ScorScript), typeof(NetworkingClass), typeof(QueueRequests), typeof(AdsController),
			typeof(Billing), typeof(FacebookScripts), typeof(TutorialScript), typeof(MeniuScript));
		EventScript events = (EventScript)Attach(panel, typeof(EventScript));
		panel.GetComponent<SpriteRenderer>().sprite = events.NormalBackground;
		Attach(GameObject.Find("maini_0"), typeof(MuscleControler));
		Attach(GameObject.Find("0"), typeof(cifraScript));
		foreach (string number in "NumarM1 NumarM2 NumarM3 NumarM4 NumarPopup NumarTop".Split(' '))
		{
			Make("CifraM", GameObject.Find(number));
			Attach(GameObject.Find(number), typeof(NumarMScript));
		}
	}

	static GameObject Make(string name, GameObject parent)
	{
		GameObject made = new GameObject(name);
		if (parent != null)
			made.transform.parent = parent.transform;
		return made;
	}

	static void Many(GameObject parent, string names)
	{
		foreach (string name in names.Split(' '))
			Make(name, parent);
	}

	/// <summary>Adds the scripts and fills their empty Sprite, Sprite[], AudioClip and AudioClip[]
	/// fields with blank art named after the field and slot. Returns the last one added.</summary>
	static MonoBehaviour Attach(GameObject owner, params Type[] scripts)
	{
		MonoBehaviour script = null;
		foreach (Type type in scripts)
		{
			script = (MonoBehaviour)owner.AddComponent(type);
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type art = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
				if (field.GetValue(script) != null || (art != typeof(Sprite) && art != typeof(AudioClip)))
					continue;
				if (!field.FieldType.IsArray)
				{
					field.SetValue(script, Placeholder(art, field.Name));
					continue;
				}
				Array slots = Array.CreateInstance(art, Slots[field.Name]);
				for (int i = 0; i < slots.Length; i++)
					slots.SetValue(Placeholder(art, field.Name + "[" + i + "]"), i);
				field.SetValue(script, slots);
			}
		}
		return script;
	}

	/// <summary>A blank sprite of 1 x 1 world units, or a silent clip.</summary>
	static UnityEngine.Object Placeholder(Type art, string name)
	{
		UnityEngine.Object made = art == typeof(Sprite)
			? Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f))
			: new AudioClip();
		made.name = name;
		return made;
	}
}
