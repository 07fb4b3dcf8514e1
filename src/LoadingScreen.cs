/*
 * Shows the first child on start, then deactivates this whole object one second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour {

    void Start()
    {
        gameObject.transform.GetChild(0).gameObject.SetActive(true);
        Invoke("Hide", 1f);
    }
    void Hide()
    {
        gameObject.SetActive(false);
    }

}
