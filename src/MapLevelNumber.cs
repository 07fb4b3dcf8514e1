/*
 * Writes a map level marker's number into its TextMesh once at start, choosing by the object's own
 * name which number it shows, and draws it at sorting order 2 on the Default layer.
 */
using UnityEngine;

public class MapLevelNumber : MonoBehaviour
{
    void Start()
	{
        if(gameObject.name == "Number" || gameObject.name == "NumberShadow")
		{
            GetComponent<Renderer>().sortingLayerName = "Default";
            GetComponent<Renderer>().sortingOrder = 2;
            // Parent "Level7" shows 7; a parent name that is not "Level" plus digits makes ToInt32
            // throw.
            int level = System.Convert.ToInt32(transform.parent.name.Replace("Level", string.Empty));
            GetComponent<TextMesh>().text = string.Empty + level;
		}
        else if (gameObject.name == "NumberCross" || gameObject.name == "NumberShadowCross")
        {
            GetComponent<Renderer>().sortingLayerName = "Default";
            GetComponent<Renderer>().sortingOrder = 2;
            // The cross variants show the total level count instead.
            int total_level = LevelUnlockManager.instance.GetTotalLevel();
            GetComponent<TextMesh>().text = string.Empty + total_level;
        }
	}
}
