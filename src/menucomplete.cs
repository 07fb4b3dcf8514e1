using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class menucomplete : MonoBehaviour
{

    void Start()
    {
    }
    void OnEnable()
    {
    }

    void OnDisable()
    {
        // Run on SoundBase, which stays active: a deactivated popup cannot start a coroutine.
        SoundBase.Instance.StartCoroutine(Close());
    }
    public IEnumerator Close()
    {
        yield return new WaitForSeconds(1f);
        // After one second, restores full volume unless the source is muted at 0.
        if (SoundBase.Instance.GetComponent<AudioSource>().volume != 0)
        {
            SoundBase.Instance.GetComponent<AudioSource>().volume = 1f;
        }
    }
}
