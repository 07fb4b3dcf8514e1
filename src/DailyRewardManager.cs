/*
 * Runs the daily reward panel. Each time it is enabled it deals distinct random rewards onto the
 * buttons, lets the player pick one, reveals the rest, and grants the pick, doubled if
 * DoubleReward runs first. chooseReward stores the pick and its time, then starts showRewards,
 * which ends by showing Claim and, when an ad is ready, the video button. claimReward, called
 * directly or through DoubleReward, starts claim, which reads chosenReward, chosenRewardGameobject
 * and doubleReward to apply the grant. isDailyRewardAvailable compares the stored time with today,
 * and openMenuPlay moves from this panel to MenuPlay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first component to be enabled; a later enabled copy never replaces it.
    /// </summary>
    public static DailyRewardManager instance;
    public GameObject[] buttons;
    public bool isClicked;
    /// <summary>
    /// Private and never set back to false in this class, OnEnable included, so only the first
    /// chooseReward call per component instance takes effect.
    /// </summary>
    private bool isClaimed = false;
    public GameObject coinImage;
    public GameObject fireballImage;
    public GameObject colorballImage;
    public GameObject lifeImage;
    public DateTime lastRewardTime;
    public GameObject claimButton;
    public Reward chosenReward;
    private GameObject chosenRewardGameobject;
    public GameObject rewardedVideo;
    /// <summary>
    /// Round-trip date format. The same string writes LastRewardTime in chooseReward and parses it
    /// in isDailyRewardAvailable, so both stay in step.
    /// </summary>
    const string FMT = "O";
    private List<Reward> RewardList = new List<Reward>();
    /// <summary>
    /// Multiplier applied to every grant in claim. It is 1 by default and 2 once DoubleReward has
    /// run, and OnEnable resets it on each opening.
    /// </summary>
    private int doubleReward = 1;

    private void OnEnable() {
        if(instance == null){
            instance = this;
            Debug.Log("OnEnable");
        }
        doubleReward = 1;
        // Candidate pool, refilled from empty on each opening; setRewards draws from it without
        // replacement, so no two buttons show the same reward.
        RewardList.Clear();
        RewardList.Add(new Reward("Coin", 1));
        RewardList.Add(new Reward("Coin", 2));
        RewardList.Add(new Reward("Coin", 3));
        RewardList.Add(new Reward("Coin", 4));
        RewardList.Add(new Reward("Fireball", 1));
        RewardList.Add(new Reward("Fireball", 2));
        RewardList.Add(new Reward("Fireball", 3));
        RewardList.Add(new Reward("Colorball", 1));
        RewardList.Add(new Reward("Colorball", 2));
        RewardList.Add(new Reward("Colorball", 3));
        RewardList.Add(new Reward("Life", 10));
        RewardList.Add(new Reward("Life", 15));
        RewardList.Add(new Reward("Life", 20));
        RewardList.Add(new Reward("Life", 25));
        RewardList.Add(new Reward("Life", 30));

        setRewards();

    }

    /// <summary>
    /// The int overload of Random.Range excludes its upper bound, so j is always a valid index into
    /// the shrinking pool. Each button removes one entry, so there can be at most 15 buttons. For
    /// example, with 5 buttons the last draw picks from 11 remaining rewards.
    /// </summary>
    public void setRewards(){
        foreach (var obj in buttons)
        {
            int j = UnityEngine.Random.Range(0, RewardList.Count);
            obj.GetComponent<DailyRewardButton>().setReward(RewardList.ElementAt(j));
            RewardList.RemoveAt(j);
        }
    }

    public void chooseReward(Reward _chosenReward, GameObject _chosenRewardGameobject){
        if(!isClaimed){
            foreach (var btn in buttons)
            {
                // Hides child 0 of every button before the pick is marked through child 0 of its
                // reward image.
                btn.transform.GetChild(0).gameObject.SetActive(false);
            }
            _chosenRewardGameobject.GetComponent<DailyRewardButton>().rewardImage.transform.GetChild(0).gameObject.SetActive(true);
            // The time is stamped when the reward is picked, not when it is claimed, and
            // isDailyRewardAvailable later compares against this value.
            PlayerPrefs.SetString("LastRewardTime", DateTime.Now.ToString(FMT));
            isClaimed = true;
            chosenReward = _chosenReward;
            chosenRewardGameobject = _chosenRewardGameobject;
            // Started by name, so only StopCoroutine with the same string can stop it.
            StartCoroutine("showRewards");


        }
    }

    /// <summary>
    /// Reveals the other buttons in random order. Each pass removes one entry from
    /// unvisitedButtons, so after buttons.Length passes every button has been visited once; the
    /// chosen one is skipped but still costs a 0.2 s pause. Example: 5 buttons take 0.5 + 5 × 0.2
    /// = 1.5 s before Claim appears.
    /// </summary>
    IEnumerator showRewards(){
        yield return new WaitForSeconds(0.5f);
        List<GameObject> unvisitedButtons = buttons.ToList();
        
        for (int i = 0; i < buttons.Length; i++)
        {
            int j = UnityEngine.Random.Range(0, unvisitedButtons.Count);
            if(unvisitedButtons.ElementAt(j).GetComponent<DailyRewardButton>().isChosen){
                unvisitedButtons.RemoveAt(j);
            }else{
                // Reveals a button that was not chosen. Its lock animation plays and its reward
                // shows at half alpha with the background image turned off, so it reads as not
                // taken.
                unvisitedButtons.ElementAt(j).GetComponent<DailyRewardButton>().lockImage.GetComponent<Animation>().Play();
                unvisitedButtons.ElementAt(j).GetComponent<DailyRewardButton>().rewardImage.transform.GetChild(1).transform.GetChild(0).GetComponent<Image>().color = new Color(1f,1f, 1f, 0.5f );
                unvisitedButtons.ElementAt(j).GetComponent<DailyRewardButton>().rewardImage.transform.GetChild(1).transform.GetChild(1).GetComponent<Image>().color = new Color(1f,1f, 1f, 0.5f );
                unvisitedButtons.ElementAt(j).GetComponent<DailyRewardButton>().rewardImage.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().color = new Color(1f,1f, 1f, 0.5f );
                unvisitedButtons.ElementAt(j).GetComponent<DailyRewardButton>().rewardImage.GetComponent<Image>().enabled=false;
                unvisitedButtons.ElementAt(j).GetComponent<DailyRewardButton>().rewardImage.SetActive(true);
                unvisitedButtons.RemoveAt(j);
                
            }
            yield return new WaitForSeconds(0.2f);
        }
        claimButton.SetActive(true);
        // The double button is offered only when an ad is ready at this moment; otherwise it is
        // hidden if it is still active from before.
        if(AMR.AMRSDK.isRewardedVideoReady()){
            rewardedVideo.SetActive(true);
        } else if (rewardedVideo.activeSelf) {
            rewardedVideo.SetActive(false);
        }
    }

    IEnumerator claim(){
        // The 1.2 s wait lets the chosen reward's animation play before the buttons are reset and
        // the grant is applied.
        chosenRewardGameobject.GetComponent<DailyRewardButton>().rewardImage.transform.GetChild(1).gameObject.GetComponent<Animation>().Play();
        yield return new WaitForSeconds(1.2f);
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.play);
        foreach (var obj in buttons)
        {
            // Each button switches to its child 4, with its reward and lock images hidden.
            obj.transform.GetChild(4).gameObject.SetActive(true);
            obj.GetComponent<DailyRewardButton>().rewardImage.gameObject.SetActive(false);
            obj.GetComponent<DailyRewardButton>().lockImage.gameObject.SetActive(false);
        }

        if(chosenReward.type == "Coin"){
            // Example: a Coin 3 reward gives 3 gems, or 6 after DoubleReward.
            InitScriptName.InitScript.Instance.AddGems(chosenReward.value*doubleReward);
        } else if(chosenReward.type == "Fireball"){
            // Concatenating with an empty string turns the enum value into its name, which serves
            // as the PlayerPrefs key; GetInt yields 0 when the key is missing. Example: with 3
            // stored, a doubled Fireball 2 stores 3 + 4 = 7.
            PlayerPrefs.SetInt(""+BoostType.FireBallBoost, PlayerPrefs.GetInt(""+BoostType.FireBallBoost)+(chosenReward.value*doubleReward));
        } else if(chosenReward.type == "Colorball"){
            PlayerPrefs.SetInt(""+BoostType.ColorBallBoost, PlayerPrefs.GetInt(""+BoostType.ColorBallBoost)+(chosenReward.value*doubleReward));
        }
         else if(chosenReward.type == "Life"){
            // Life values map to value × 60 seconds: 30 → 1800, 25 → 1500, 20 → 1200, 15 → 900, 10
            // → 600. If LifesUnlimited is 1, those seconds times doubleReward extend
            // RestLifeTimer3. If it is 0, unlimited lives start with UnlimitedLifeTime set to 6000
            // + value × doubleReward. Any other stored flag grants nothing.
            if(chosenReward.value == 30){

                if(PlayerPrefs.GetInt("LifesUnlimited")==1){

                        // Example: a doubled Life 30 adds 3600 seconds and cancels notification 4.
                        InitScriptName.InitScript.RestLifeTimer3 += 1800f*doubleReward;
                        NotificationManager.Cancel(4);



                    
                }
                else if(PlayerPrefs.GetInt("LifesUnlimited")==0){
                    // Because the flag is set first, the check below passes and the Canvas
                    // switches from the Lifes display to LifesUnlimited right away.
                    PlayerPrefs.SetInt("LifesUnlimited", 1);
                    if(doubleReward == 1){
                        // 6000 + 30 × 1 = 6030; when doubled, 6000 + 30 × 2 = 6060.
                        PlayerPrefs.SetInt("UnlimitedLifeTime", 6030);
                    } else{
                        PlayerPrefs.SetInt("UnlimitedLifeTime", 6060);
                    }
                  
                    // DateOfExit3 is stamped with the current time in the default string format,
                    // not FMT.
                    InitScriptName.InitScript.DateOfExit3 = DateTime.Now.ToString();
                    if (PlayerPrefs.GetInt("LifesUnlimited") == 1)
                    {
                        GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(true);
                        GameObject.Find("Canvas").transform.Find("Lifes").gameObject.SetActive(false);
                    }     

                }
            } else if(chosenReward.value == 25){

                if(PlayerPrefs.GetInt("LifesUnlimited")==1){

                        InitScriptName.InitScript.RestLifeTimer3 += 1500f*doubleReward;
                        NotificationManager.Cancel(4);



                    
                }
                else if(PlayerPrefs.GetInt("LifesUnlimited")==0){
                    PlayerPrefs.SetInt("LifesUnlimited", 1);
                    if(doubleReward == 1){
                        // 6000 + 25 × doubleReward, giving 6025 or 6050; the 20, 15 and 10
                        // branches below follow the same rule.
                        PlayerPrefs.SetInt("UnlimitedLifeTime", 6025);
                    } else{
                        PlayerPrefs.SetInt("UnlimitedLifeTime", 6050);
                    }
                  
                    InitScriptName.InitScript.DateOfExit3 = DateTime.Now.ToString();
                    if (PlayerPrefs.GetInt("LifesUnlimited") == 1)
                    {
                        GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(true);
                        GameObject.Find("Canvas").transform.Find("Lifes").gameObject.SetActive(false);
                    }     

                }

            }  else if(chosenReward.value == 20){

                if(PlayerPrefs.GetInt("LifesUnlimited")==1){

                        InitScriptName.InitScript.RestLifeTimer3 += 1200f*doubleReward;
                        NotificationManager.Cancel(4);



                    
                }
                else if(PlayerPrefs.GetInt("LifesUnlimited")==0){
                    PlayerPrefs.SetInt("LifesUnlimited", 1);
                    if(doubleReward == 1){
                        PlayerPrefs.SetInt("UnlimitedLifeTime", 6020);
                    } else{
                        PlayerPrefs.SetInt("UnlimitedLifeTime", 6040);
                    }
                  
                    InitScriptName.InitScript.DateOfExit3 = DateTime.Now.ToString();
                    if (PlayerPrefs.GetInt("LifesUnlimited") == 1)
                    {
                        GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(true);
                        GameObject.Find("Canvas").transform.Find("Lifes").gameObject.SetActive(false);
                    }     

                }

            }  else if(chosenReward.value == 15){

                if(PlayerPrefs.GetInt("LifesUnlimited")==1){

                        InitScriptName.InitScript.RestLifeTimer3 += 900f*doubleReward;
                        NotificationManager.Cancel(4);



                    
                }
                else if(PlayerPrefs.GetInt("LifesUnlimited")==0){
                    PlayerPrefs.SetInt("LifesUnlimited", 1);
                    if(doubleReward == 1){
                        PlayerPrefs.SetInt("UnlimitedLifeTime", 6015);
                    } else{
                        PlayerPrefs.SetInt("UnlimitedLifeTime", 6030);
                    }
                  
                    InitScriptName.InitScript.DateOfExit3 = DateTime.Now.ToString();
                    if (PlayerPrefs.GetInt("LifesUnlimited") == 1)
                    {
                        GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(true);
                        GameObject.Find("Canvas").transform.Find("Lifes").gameObject.SetActive(false);
                    }     

                }

            } else if(chosenReward.value == 10){

                if(PlayerPrefs.GetInt("LifesUnlimited")==1){

                        InitScriptName.InitScript.RestLifeTimer3 += 600f*doubleReward;
                        NotificationManager.Cancel(4);



                    
                }
                else if(PlayerPrefs.GetInt("LifesUnlimited")==0){
                    PlayerPrefs.SetInt("LifesUnlimited", 1);
                    if(doubleReward == 1){
                        PlayerPrefs.SetInt("UnlimitedLifeTime", 6010);
                    } else{
                        PlayerPrefs.SetInt("UnlimitedLifeTime", 6020);
                    }
                  
                    InitScriptName.InitScript.DateOfExit3 = DateTime.Now.ToString();
                    if (PlayerPrefs.GetInt("LifesUnlimited") == 1)
                    {
                        GameObject.Find("Canvas").transform.Find("LifesUnlimited").gameObject.SetActive(true);
                        GameObject.Find("Canvas").transform.Find("Lifes").gameObject.SetActive(false);
                    }     

                }

            }
        }
    }

    public void WatchDoubleVideo(){
        if(AMR.AMRSDK.isRewardedVideoReady()){
            // 8 is stored under RewardedVideoAwards before the ad is shown; nothing happens when
            // no ad is ready.
            PlayerPrefs.SetInt("RewardedVideoAwards", 8);
            AMR.AMRSDK.showRewardedVideo();
        }
    }

    public void DoubleReward(){
        // Set before claimReward starts claim, since claim reads the multiplier when it grants.
        doubleReward = 2;
        // Updates the chosen button's label to the doubled amount; for example, Colorball 3 shows
        // 6.
        chosenRewardGameobject.transform.GetChild(2).GetChild(1).GetChild(1).Find("Text").gameObject.GetComponent<Text>().text = (chosenReward.value*doubleReward).ToString();

        rewardedVideo.SetActive(false);
        claimReward();
        
    }

    public void claimReward(){
        // claim begins its 1.2 s animation wait while the panel buttons below switch at once:
        // ComeAgain and Continue are shown, Claim and Double are hidden. Each SetActive runs only
        // when the current state differs.
        StartCoroutine("claim");
        if(!GameObject.Find("Canvas").transform.Find("DailyReward").transform.Find("ComeAgain").gameObject.activeSelf){
            GameObject.Find("Canvas").transform.Find("DailyReward").transform.Find("ComeAgain").gameObject.SetActive(true);
        }
        if(GameObject.Find("Canvas").transform.Find("DailyReward").transform.Find("ClaimGroup").transform.Find("Claim").gameObject.activeSelf){
            GameObject.Find("Canvas").transform.Find("DailyReward").transform.Find("ClaimGroup").transform.Find("Claim").gameObject.SetActive(false);
        }
        if(!GameObject.Find("Canvas").transform.Find("DailyReward").transform.Find("Continue").gameObject.activeSelf){
            GameObject.Find("Canvas").transform.Find("DailyReward").transform.Find("Continue").gameObject.SetActive(true);
        }
        if(GameObject.Find("Canvas").transform.Find("DailyReward").transform.Find("ClaimGroup").transform.Find("Double").gameObject.activeSelf){
            GameObject.Find("Canvas").transform.Find("DailyReward").transform.Find("ClaimGroup").transform.Find("Double").gameObject.SetActive(false);
        }
        
        
    }

    public bool isDailyRewardAvailable()
    {
        
        // GetString returns an empty string for a missing key, which leads to the final true, so a
        // player with no stored time can always claim.
        string rewardTime = PlayerPrefs.GetString("LastRewardTime");
        if (!string.IsNullOrEmpty(rewardTime))
        {
            // ParseExact throws FormatException if the stored string does not match FMT.
            lastRewardTime = DateTime.ParseExact(rewardTime, FMT, CultureInfo.InvariantCulture);
            // Compares calendar dates only, in local time. A reward picked at 23:59 allows the
            // next one at 00:00 the following day, while one picked at 00:01 blocks until the next
            // day.
            if (DateTime.Now.Date > lastRewardTime.Date)
            {
                return true;
            }
            else{
                return false;
            }
        }
        return true;
    }

    public void openMenuPlay()
    {
        // Hides the reward panel and plays the sound, then opens MenuPlay 0.5 s later through
        // Invoke by method name.
        if(GameObject.Find("Canvas").transform.Find("DailyReward").gameObject.activeSelf)
        {
            GameObject.Find("Canvas").transform.Find("DailyReward").gameObject.SetActive(false);
        }
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.play);
        Invoke("openMenuPlayInvoke", 0.5f);
    }
    private void openMenuPlayInvoke()
    {
        GameObject.Find("Canvas").transform.Find("MenuPlay").gameObject.SetActive(true);
    }
}
