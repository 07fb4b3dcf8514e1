/*
 * Plays a scene-transition animation by setting Animator bools from scene names kept on
 * UniversalCarrier.instance. On enable it sets "isOpen" in the scene being left, and "isClose" in
 * the scene being loaded or when a replay is flagged. In the "game" scene it also deactivates
 * itself after one second. Start copies the same two names again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreenNew : MonoBehaviour {

    public Animator animator;
    [SerializeField]
    public string currentScene = string.Empty;
    [SerializeField]
    public string loadingScene = string.Empty;

    void OnEnable()
    {
        currentScene = UniversalCarrier.instance.currentSceneName;
        loadingScene = UniversalCarrier.instance.loadingSceneName;
        animator = GetComponent<Animator>();

        // Without a replay, a match on the scene being left is checked first. If neither name
        // matches the active scene and no replay is flagged, no bool is set.
        if (currentScene == SceneManager.GetActiveScene().name && !UniversalCarrier.instance.isReplay)
        {
            animator.SetBool("isOpen", true);
        }
        else if (loadingScene == SceneManager.GetActiveScene().name && !UniversalCarrier.instance.isReplay)
        {
            animator.SetBool("isClose", true);

            if (loadingScene == "game")
            {
                Debug.LogError("loadingScene name is = game");
                StartCoroutine(SetGameScreenLoadingInactive());
            }
        }
        else if(UniversalCarrier.instance.isReplay)
        {
            animator.SetBool("isClose", true);
        }

        // When both names are equal, isReplay is set after the branches above have run, so it only
        // affects later enables.
        if(currentScene == loadingScene)
        {
            UniversalCarrier.instance.isReplay = true;
            return;
        }
    }

    void Start()
    {
        currentScene = UniversalCarrier.instance.currentSceneName;
        loadingScene = UniversalCarrier.instance.loadingSceneName;
    }

    void GotoMap()
    {
        SceneManager.LoadScene("map");
    }

    /// <summary>
    /// The coroutine runs on this object, so deactivating it before the second passes stops the
    /// wait and SetLoadingInactive is not called from here.
    /// </summary>
    public IEnumerator SetGameScreenLoadingInactive()
    {
        yield return new WaitForSeconds(1f);
        SetLoadingInactive();
    }

    public void SetLoadingInactive()
    {
        gameObject.SetActive(false);
    }
}
