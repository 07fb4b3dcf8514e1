/*
 * Creates a child copy of obj, rotated about z by Rotation and uniformly scaled by Scale, when a
 * collider named "Main Camera" enters this trigger, and hides it when that collider leaves. Later
 * entries reactivate that same copy instead of creating another.
 */
using UnityEngine;

public class AnimationSpawner : MonoBehaviour
{
    public GameObject obj;
    public float Rotation;
    public float Scale;
    GameObject instantiatedObject;

    private void OnTriggerEnter2D(Collider2D other)
    {
       if(other.gameObject.name=="Main Camera")
       {
            if(instantiatedObject==null)
            {
                     // A Scale of 0 is treated as 1.
                     if(Scale==0)
                        {Scale=1;}
                        instantiatedObject = Instantiate(obj, transform.position, Quaternion.Euler(0,0,Rotation), gameObject.transform);
                        instantiatedObject.transform.localScale = new Vector3(Scale,Scale,Scale);
            }
         else
            {
                instantiatedObject.SetActive(true);
            }
       }
    }
    private void OnTriggerExit2D(Collider2D other)
        {
            if(other.name=="Main Camera")
            {
                instantiatedObject.SetActive(false);
            }
        }
}
