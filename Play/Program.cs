// The start: does the part of Unity and its scenes. It loads the menu, then reads the player's
// actions from standard input, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	const string actions = "actions: click Component method [argument] | key Escape | wait SECONDS | shoot head|body|NAME";

	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Act(line);
	}

	// Loads the menu on a fresh engine and runs its first frame, as Unity does at launch.
	public static void Start()
	{
		Engine.Reset();
		Levels.Register();
		Engine.LoadLevel(0);
		Engine.Frame();
	}

	public static void Act(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.FirstOrDefault();
		if (verb == "click" && words.Length >= 3 && Button(words[1], words[2], words.Length - 3) is (Component target, MethodInfo method))
			Engine.Frame(() => method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, words.Skip(3).ToArray<object>(), null));
		else if (verb == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
		{
			Engine.Press(key);
			Engine.Frame();
		}
		else if (verb == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			Engine.Run(seconds);
		else if (verb == "shoot" && words.Length == 2 && Target(words[1]) is Collider collider)
			Shoot(collider);
		else
			Console.WriteLine(actions);
	}

	// A public method of a component in the level that takes that many strings, as a button calls it.
	static (Component, MethodInfo)? Button(string component, string method, int arguments)
	{
		Component target = Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).FirstOrDefault(c => c.GetType().Name == component);
		MethodInfo found = target?.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length == arguments
			&& m.GetParameters().All(p => p.ParameterType == typeof(string)));
		return found == null ? null : (target, found);
	}

	// head and body are the first enemy's CapsuleCollider and BoxCollider; another name is that object's collider.
	static Collider Target(string name)
	{
		GameObject o = GameObject.Find(name == "head" || name == "body" ? "Enemy(Clone)" : name);
		return name == "head" ? o?.GetComponent<CapsuleCollider>() : name == "body" ? o?.GetComponent<BoxCollider>() : o?.GetComponent<Collider>();
	}

	// What the kit's bullet does when it hits: OnHit on what it hit, with the hit at that collider.
	static void Shoot(Collider collider)
	{
		RaycastHit hit = new RaycastHit { point = collider.transform.position, collider = collider };
		Engine.Frame(() => collider.GetComponent<AS_BulletHiter>().OnHit(hit, new AS_Bullet()));
	}
}
