/*
 * Turns this object to face target every frame while target is assigned.
 */
using UnityEngine;

public class LookAtTargetin : MonoBehaviour 
{
	public Transform target;

	void Update() 
	{
		if(target != null){
			transform.LookAt(target);
		}
	}
} 
