// Stand-in for Unity's player loop: the console player (stubs/Player) builds the scene, then runs
// the scripts' messages through this, frame by frame, and sets the input it reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
		static bool booted;

		/// <summary>Application.Quit was called: the player ends after this frame.</summary>
		public static bool QuitRequested { get; set; }

		/// <summary>What the scripts threw; like Unity, the player logs each and goes on.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>An empty scene at time 0 with no touch, key or tilt.</summary>
		public static void Reset()
		{
			objects.Clear();
			behaviours.Clear();
			started.Clear();
			coroutines.Clear();
			Exceptions.Clear();
			booted = false;
			QuitRequested = false;
			Time.time = 0;
			Time.deltaTime = 0;
			Input.touching = false;
			Input.keyDown = null;
			Input.mousePosition = new Vector3(0, 0, 0);
			Input.acceleration = new Vector3(0, 0, 0);
		}

		/// <summary>Awake, then OnEnable, for every script in the scene, in the order they were added.</summary>
		public static void Boot()
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				Send(behaviour, "Awake");
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				Send(behaviour, "OnEnable");
			booted = true;
		}

		/// <summary>One frame of 1/60 s: Start for each active script that has not started, then
		/// Update for each, then one step of each coroutine. A script activated during a phase
		/// waits for the next frame, as in Unity.</summary>
		public static void Frame()
		{
			Time.deltaTime = 1f / 60;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in behaviours.FindAll(b => Active(b) && !started.Contains(b)))
				if (Active(behaviour) && started.Add(behaviour))
					Send(behaviour, "Start");
			foreach (MonoBehaviour behaviour in behaviours.FindAll(b => Active(b) && started.Contains(b)))
				if (Active(behaviour))
					Send(behaviour, "Update");
			foreach (IEnumerator routine in coroutines.ToArray())
				Step(routine);
			Input.keyDown = null;
		}

		/// <summary>OnApplicationQuit for every script.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				Send(behaviour, "OnApplicationQuit");
		}

		/// <summary>A touch held at a screen point given in fractions of the screen from the bottom left.</summary>
		public static void Touch(float x, float y)
		{
			Input.touching = true;
			Input.mousePosition = new Vector3(x * Screen.width, y * Screen.height, 0);
		}

		public static void Release() { Input.touching = false; }

		public static void PressKey(KeyCode key) { Input.keyDown = key; }

		public static void Tilt(Vector3 acceleration) { Input.acceleration = acceleration; }

		internal static void Add(MonoBehaviour behaviour)
		{
			behaviours.Add(behaviour);
			if (booted)
			{
				Send(behaviour, "Awake");
				Send(behaviour, "OnEnable");
			}
		}

		internal static void StartCoroutine(IEnumerator routine)
		{
			coroutines.Add(routine);
			Step(routine);
		}

		static bool Active(MonoBehaviour behaviour) { return behaviour.enabled && behaviour.gameObject.activeInHierarchy; }

		static void Step(IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext())
					coroutines.Remove(routine);
			}
			catch (Exception e)
			{
				coroutines.Remove(routine);
				Report(e);
			}
		}

		static void Send(MonoBehaviour behaviour, string message)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null)
				return;
			try
			{
				method.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		static void Report(Exception e)
		{
			Exceptions.Add(e);
			Console.WriteLine("exception: " + e);
		}
	}
}
