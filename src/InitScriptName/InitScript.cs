using UnityEngine;

namespace InitScriptName
{
    /// <summary>
    /// Keeps the player's gems and the lives state the menus share.
    /// </summary>
    public class InitScript : MonoBehaviour
    {
        public static InitScript Instance;
        public static int Lifes;
        public static float RestLifeTimer3;
        public static string DateOfExit3;

        void Awake()
        {
            Instance = this;
        }

        public void AddGems(int count)
        {
            PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + count);
            PlayerPrefs.Save();
        }
    }
}
