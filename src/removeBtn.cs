using UnityEngine;
using UnityEngine.UI;

public class removeBtn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The branch is empty, so a stored value of 5 for remove_ads currently changes nothing on
        // this button.
        if(PlayerPrefs.GetInt("remove_ads") == 5)
        {
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
