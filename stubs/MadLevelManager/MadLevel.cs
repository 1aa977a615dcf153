// A small replacement for Mad Level Manager (an editor asset; its level select screen is played by
// the host): the level being played, a level list in play order that the host fills, and the
// completed levels, kept in memory.
using System.Collections.Generic;
using UnityEngine;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public enum Type { Other, Level, Extra }

        // Set by the level select screen when it loads a level.
        public static string currentLevelName = "", arguments = "";
        public static readonly List<(string name, Type type, string scene, string arguments)> levels = new();
        // Scenes that continue the level being played; the host fills it where a level has any.
        public static readonly Queue<string> extension = new();

        public static bool hasExtension => extension.Count > 0;
        public static bool CanContinue() => extension.Count > 0;
        public static void Continue() => Application.LoadLevel(extension.Dequeue());

        static int NextInGroup(Type type) =>
            levels.FindIndex(levels.FindIndex(l => l.name == currentLevelName) + 1, l => l.type == type);
        public static bool HasNextInGroup(Type type) => NextInGroup(type) >= 0;
        public static void LoadNextInGroup(Type type)
        {
            var next = levels[NextInGroup(type)];
            currentLevelName = next.name;
            arguments = next.arguments;
            Application.LoadLevel(next.scene);
        }
    }

    public static class MadLevelProfile
    {
        static readonly HashSet<string> completed = new();
        public static void SetCompleted(string levelName, bool value)
        {
            if (value) completed.Add(levelName); else completed.Remove(levelName);
        }
        public static bool IsCompleted(string levelName) => completed.Contains(levelName);
    }
}
