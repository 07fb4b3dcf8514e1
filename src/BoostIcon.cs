using UnityEngine;

/// <summary>
/// A booster icon on the play menu with its check and selection marks.
/// </summary>
public class BoostIcon : MonoBehaviour
{
    public GameObject checkaim;
    public GameObject selectedAim;
    public GameObject checkswitch;
    public GameObject selectedSwap;
}
