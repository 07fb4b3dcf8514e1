/*
 * When enabled, shows one of two labels picked at random, then hides itself after 0.8 seconds,
 * which also turns both labels off.
 */
using UnityEngine;
using System.Collections;

public class Perfect : MonoBehaviour {

	
	public GameObject[] label;

    void OnEnable()
    {

        StartCoroutine(PerfectAction());
        // The int upper bound is exclusive, so only index 0 or 1 is picked.
        label[Random.Range(0, 2)].SetActive(true);
    }

    IEnumerator PerfectAction()
    {
        yield return new WaitForSeconds(0.8f);
        gameObject.SetActive(false);
    }
    void OnDisable()
    {
        label[0].gameObject.SetActive(false);
        label[1].gameObject.SetActive(false);
    }

	void Update () {
  
    }
	
}
