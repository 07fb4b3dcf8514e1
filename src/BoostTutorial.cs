/*
 * Shows at most one booster tutorial on each enable, chosen by the stored "BoostTutorial" stage,
 * and advances that stage so the same tutorial is not shown again. Closing it, by TutorialClose or
 * by the six-second timer, selects the matching booster in the play menu's Boosters panel, sets
 * its flag in BoostVariables and deactivates this object. Stages 1 and 3 written here are the ones
 * BoostVariables checks before adding gems back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BoostTutorial : MonoBehaviour
{
    public GameObject AimTuto;
    public GameObject ExtraSwitchTuto;
    public string openTutorialName;


    /// <summary>
    /// Stage 0 shows the aim tutorial and stage 2 the switch one; any other stage shows nothing.
    /// </summary>
    private void OnEnable() {
        if(PlayerPrefs.GetInt("BoostTutorial")==0)
        {
            AimTuto.SetActive(true);
            PlayerPrefs.SetInt("BoostTutorial",1);
        }
        else if(PlayerPrefs.GetInt("BoostTutorial")==2)
        {
            ExtraSwitchTuto.SetActive(true);
            PlayerPrefs.SetInt("BoostTutorial",3);
        }
        // Started even when no tutorial is shown; the shown one is closed after six seconds unless
        // this object is deactivated first.
        StartCoroutine(TutorialCloseTime());
    }
    /// <summary>
    /// If the aim tutorial is inactive, the switch tutorial's name is used even when it is inactive
    /// too; a name matching no case grants nothing and leaves this object active.
    /// </summary>
    public void TutorialClose()
    {
        if(AimTuto.activeSelf)
        {
            openTutorialName=AimTuto.name;
        }
        else{
            openTutorialName=ExtraSwitchTuto.name;
        }
        switch (openTutorialName)
        {
                case "AimBoost":
                    // GameObject.Find needs Canvas to be active, while each transform.Find also
                    // reaches inactive children, so the icon can be activated at the end of this
                    // case.
                    GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Boosters").transform.Find("AimBoost").GetComponent<BoostIcon>().checkaim.SetActive(true);
                    GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Boosters").transform.Find("AimBoost").GetComponent<BoostIcon>().selectedAim.SetActive(true);
                    GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Boosters").transform.Find("AimBoost").GetComponent<Animator>().enabled=true;
                    BoostVariables.AimBoost=true;
                    GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Boosters").transform.Find("AimBoost").GetComponent<Button>().enabled=false;
                    GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Boosters").transform.Find("AimBoost").gameObject.SetActive(true);
                    // Deactivating this object also stops the TutorialCloseTime coroutine, so a
                    // manual close cancels the timer.
                    gameObject.SetActive(false);
                    break;
                case "ExtraSwitchBoost":
                    GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Boosters").transform.Find("ExtraSwitchBallsBoost").GetComponent<BoostIcon>().checkswitch.SetActive(true);
                    GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Boosters").transform.Find("ExtraSwitchBallsBoost").GetComponent<BoostIcon>().selectedSwap.SetActive(true);
                    GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Boosters").transform.Find("ExtraSwitchBallsBoost").GetComponent<Animator>().enabled=true;
                    BoostVariables.ExtraSwitchBallsBoost=true;
                    // Unlike the aim case, this one re-enables the aim button as well as its own.
                    GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Boosters").transform.Find("AimBoost").GetComponent<Button>().enabled=true;
                    GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Boosters").transform.Find("ExtraSwitchBallsBoost").GetComponent<Button>().enabled=true;
                    GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Boosters").transform.Find("ExtraSwitchBallsBoost").gameObject.SetActive(true);
                    gameObject.SetActive(false);
                    break;
                default:
                        break;
        }
        // Runs for every case, including default, so Next is enabled even when no booster was
        // granted.
        GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Next").GetComponent<Button>().enabled=true;
        
    }

    IEnumerator TutorialCloseTime()
    {
        yield return new WaitForSeconds(6f);
        // Closes the tutorial that is shown; with none shown, no booster is granted.
        if(AimTuto.activeSelf)
        {
            TutorialClose();
        }else if(ExtraSwitchTuto.activeSelf){
            TutorialClose();
        }
        // Touches Next only when that object is already active.
        if(GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Next").gameObject.activeSelf==true)
        {
            GameObject.Find("Canvas").transform.Find("MenuPlay").transform.Find("Image").transform.Find("Next").GetComponent<Button>().enabled=true;
        }
    }
}
