// Stand-in for the level list of the Mad Level Manager asset: the levels in play order, the one
// being played with its arguments, and the completed levels kept in PlayerPrefs.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public enum Type { Level }

		/// <summary>A level: its scene, the arguments it passes, and extension scenes that play after it.</summary>
		public record Level(string name, string sceneName, string arguments, params string[] extensions);

		public static readonly List<Level> levels = new List<Level>();
		public static string currentLevelName;
		public static string arguments;
		static int extension;

		static int current => levels.FindIndex(l => l.name == currentLevelName);

		public static void LoadLevelByName(string levelName)
		{
			var level = levels.Find(l => l.name == levelName);
			currentLevelName = levelName;
			arguments = level.arguments;
			extension = 0;
			SceneManager.LoadScene(level.sceneName);
		}

		public static bool hasExtension => levels[current].extensions.Length > 0;
		public static bool CanContinue() => extension < levels[current].extensions.Length;
		public static void Continue() => SceneManager.LoadScene(levels[current].extensions[extension++]);
		public static bool HasNextInGroup(Type levelType) => current + 1 < levels.Count;
		public static void LoadNextInGroup(Type levelType) => LoadLevelByName(levels[current + 1].name);
	}

	public static class MadLevelProfile
	{
		public static void SetCompleted(string levelName, bool completed) => PlayerPrefs.SetInt("completed " + levelName, completed ? 1 : 0);
		public static bool IsCompleted(string levelName) => PlayerPrefs.GetInt("completed " + levelName) == 1;
	}
}
