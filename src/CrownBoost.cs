using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A crown's booster: each call turns one random plain ball (tag "Ball") among this object's
/// children into the booster's ball.
/// </summary>
public abstract class CrownBoost : MonoBehaviour
{
    protected abstract string boostTag { get; }

    public void randomInterval()
    {
        List<Transform> plainBalls = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.tag == "Ball")
            {
                plainBalls.Add(transform.GetChild(i));
            }
        }
        if (plainBalls.Count > 0)
        {
            plainBalls[Random.Range(0, plainBalls.Count)].gameObject.tag = boostTag;
        }
    }
}
