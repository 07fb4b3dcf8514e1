/*
 * Each frame activates as many bar segments as the stored "countDaily" value, so barCount needs at
 * least five entries; a value above five is reset to zero instead.
 */
using UnityEngine;

public class BigGiftBar : MonoBehaviour
{
    public GameObject[] barCount;
    private int count;
    private void Update()
    {
        count=PlayerPrefs.GetInt("countDaily");
        if(count<=5)
        {
            for (int i = 0; i < count; i++)
            {
                barCount[i].SetActive(true);
            }
        }
        else{
            PlayerPrefs.SetInt("countDaily",0);
        }
    }    
    // Start is called before the first frame update
    void Start()
    {
    }

   
    
}
