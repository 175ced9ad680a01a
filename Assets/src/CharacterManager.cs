using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The characters of the current location: the collected ones and the chosen one are kept in its save; choosing and collecting
/// are told to the listeners.
/// </summary>
public static class CharacterManager
{
	static readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

	static LocationSettings Location => GameController.Instance.Location;

	public static void On<T>(string name, Action<T> action)
	{
		if (!listeners.TryGetValue(name, out List<Delegate> list))
			listeners[name] = list = new List<Delegate>();
		list.Add(action);
	}

	static void Send<T>(string name, T value)
	{
		if (!listeners.TryGetValue(name, out List<Delegate> list))
			return;
		list.RemoveAll(action => action.Target is UnityEngine.Object owner && owner == null);
		foreach (Action<T> action in list.ToArray())
			action(value);
	}

	/// <summary>
	/// A character with no gem price is everyone's from the start.
	/// </summary>
	public static bool HasCollected(string name)
	{
		return (Location.characters ?? new CharacterSettings[0]).Any(c => c.name == name)
			|| Controller.resources.GetAllCharacters().Any(c => c.name == name && c.shardsPrice == 0);
	}

	public static void Choose(string name)
	{
		if (HasCollected(name))
		{
			Location.character = name;
			Local.SaveSettings(GameController.Instance);
		}
		Send(ManagerEvents.CHOOSED_CHARACTER, name);
	}

	public static void AddGroup(string name)
	{
		Location.characters = (Location.characters ?? new CharacterSettings[0]).Append(new CharacterSettings { name = name, level = 1 }).ToArray();
		Send(ManagerEvents.COLLECTED_CHARACTER, name);
		Choose(name);
	}
}
