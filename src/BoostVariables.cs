/*
 * Keeps the two booster selections as static flags, set by the booster tutorial, and clears them.
 * resetBoostsMap, resetAim and resetChange add 20 gems for each cleared booster that was selected,
 * unless the stored "BoostTutorial" stage is 1 for aim or 3 for the switch booster;
 * resetBoostsGame clears both with no gems.
 */
using UnityEngine;
using Facebook.Unity;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class BoostVariables
{
    public static BoostVariables Instance;
    public static bool AimBoost;
    public static bool ExtraSwitchBallsBoost;
    

    void Start()
    {
        AimBoost=false;
        ExtraSwitchBallsBoost=false;
    }
    
    void Update()
    {
    }
    
    /// <summary>
    /// Example: both flags true at stage 1 adds 20 gems, from the switch check only.
    /// </summary>
    public static void resetBoostsMap(){
        if(AimBoost==true && PlayerPrefs.GetInt("BoostTutorial")!=1)
        {
            InitScriptName.InitScript.Instance.AddGems(20);
        }
        if(ExtraSwitchBallsBoost==true && PlayerPrefs.GetInt("BoostTutorial")!=3)
        {
            InitScriptName.InitScript.Instance.AddGems(20);
        }
        AimBoost=false;
        ExtraSwitchBallsBoost=false;
    }
    public static void resetAim(){
        if(AimBoost==true && PlayerPrefs.GetInt("BoostTutorial")!=1)
        {
            InitScriptName.InitScript.Instance.AddGems(20);
        }
        AimBoost=false;
        
    }
    public static void resetChange()
    {
        if(ExtraSwitchBallsBoost==true && PlayerPrefs.GetInt("BoostTutorial")!=3)
        {
            InitScriptName.InitScript.Instance.AddGems(20);
        }
        ExtraSwitchBallsBoost=false;
    }
     public static void resetBoostsGame(){
        if(AimBoost==true)
        {
        }
        if(ExtraSwitchBallsBoost==true)
        {
        }
        AimBoost=false;
        ExtraSwitchBallsBoost=false;
    }
     
    
}
