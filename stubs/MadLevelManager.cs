// Stand-in for Mad Level Manager: the level the level-select scene chose, and the profile that
// keeps which levels are completed in PlayerPrefs.
using UnityEngine;

namespace MadLevelManager
{
    public static class MadLevel
    {
        /// <summary>What the level select hands the scene: L1 to L10.</summary>
        public static string arguments;
        public static string currentLevelName;
    }

    public static class MadLevelProfile
    {
        public static void SetCompleted(string levelName, bool completed)
        {
            PlayerPrefs.SetInt("level_" + levelName + "_completed", completed ? 1 : 0);
            Debug.Log("Mad Level Manager: " + levelName + (completed ? " completed" : " not completed"));
        }
    }
}
