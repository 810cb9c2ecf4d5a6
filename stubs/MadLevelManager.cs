// Stand-in for MadLevelManager (an asset-store package): the ordered level list and the completion profile.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MadLevelManager
{
	public static class MadLevelProfile
	{
		static readonly HashSet<string> completed = new HashSet<string>();

		public static void SetCompleted(string levelName, bool value)
		{
			if (value) completed.Add(levelName); else completed.Remove(levelName);
		}

		public static bool IsCompleted(string levelName) { return completed.Contains(levelName); }
	}

	public static class MadLevel
	{
		// Set by the host, in play order.
		public static string[] levelNames = new string[0];

		public static bool HasNext() { return GetNextLevelName() != null; }

		public static string GetNextLevelName()
		{
			int i = Array.IndexOf(levelNames, Application.loadedLevelName);
			return i >= 0 && i + 1 < levelNames.Length ? levelNames[i + 1] : null;
		}
	}
}
