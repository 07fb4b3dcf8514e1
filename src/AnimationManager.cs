/*
 * Shows the Canvas child LifeStarAnim, found even while it is inactive.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour
{
    public void LifeStarAnim()
    {
        GameObject.Find("Canvas").transform.Find("LifeStarAnim").gameObject.SetActive(true);
    }
}
