using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
    private void OnEnable()
    {
        // Destroys this object one second after it is enabled.
        Invoke("Hide",1f);
    }
    
    private void Hide()
    {
        Destroy(gameObject);
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
