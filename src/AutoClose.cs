/*
 * Deactivates its own object two seconds after each enable.
 */
using UnityEngine;
public class AutoClose : MonoBehaviour
{
    private void OnEnable()
    {
        Invoke("CloseMe",2f);
    }
    
    private void CloseMe()
    {
        gameObject.SetActive(false);
    }
}
