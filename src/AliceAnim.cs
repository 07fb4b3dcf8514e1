using UnityEngine;


public class AliceAnim : MonoBehaviour
{
    
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Needs an Animation component holding a clip named Alice_idle.
    /// </summary>
    public void Idle() {
    
    GetComponent<Animation>().Play("Alice_idle");
}
}
