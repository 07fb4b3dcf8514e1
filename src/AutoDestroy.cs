using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
    private void OnEnable()
    {
        // Destroys this object one second after it is enabled.
        Invoke("DestroyMe",1f);
    }
    
    private void DestroyMe()
    {
        Destroy(gameObject);
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
