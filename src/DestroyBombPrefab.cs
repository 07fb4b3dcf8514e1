/*
 * Removes its own GameObject 0.2 seconds after it starts.
 */
using UnityEngine;

public class DestroyBombPrefab : MonoBehaviour {

	// Use this for initialization
	void Start () {

        Invoke("dstry", 0.2f);

    }

    void dstry()
    {
        Destroy(this.gameObject);
    }
	
}
