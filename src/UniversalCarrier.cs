/*
 * Keeps a single carrier alive across scene loads through the static instance, and later copies
 * destroy themselves in Awake. After each load, it shows the LoadingAnim under Canvas when the
 * active scene ("menu" or "game") matches loadingSceneName, then clears isReplay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class UniversalCarrier : MonoBehaviour
{
    public static UniversalCarrier instance; 
    
    public string currentSceneName;

    public string loadingSceneName;

    public bool isReplay;

    public GameObject LoadingAnim;

    void Awake()
    {
        if(instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
            // The copy goes, so it must not subscribe to scene loads as well.
            return;
        }

        
        SceneManager.sceneLoaded  += CheckLoadedScene;
        

        DontDestroyOnLoad(gameObject);
    }

    public void CheckLoadedScene(Scene scene, LoadSceneMode loadSceneMode)
    {
        // This compares the active scene rather than the scene argument, and any other pairing
        // leaves LoadingAnim untouched.
        if (SceneManager.GetActiveScene().name == "menu" && loadingSceneName == "menu")
        {
            LoadingAnim = GameObject.Find("Canvas").transform.Find("LoadingAnim").gameObject;
            LoadingAnim.SetActive(true);
        }else if(SceneManager.GetActiveScene().name == "game" && loadingSceneName == "game")
        {
            LoadingAnim = GameObject.Find("Canvas").transform.Find("LoadingAnim").gameObject;
            LoadingAnim.SetActive(true);
        }

        // Reset after every load, whichever branch ran.
        isReplay = false;
    }
}
