using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Holds references to the ask-life and login buttons.
/// </summary>
public class asklife : MonoBehaviour
{
    public GameObject asklife_btn;
    public GameObject login_btn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
