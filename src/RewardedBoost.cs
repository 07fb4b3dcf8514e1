/*
 * Places a reward bomb on a random ball among this object's children. randomInterval resets the
 * search state and calls findBalls, which scans the children and then calls setBomb. setBomb picks
 * an untried child, rejects balls near giant balls or carrying special tags, retags the pick as
 * Bomb1, Bomb2 or Bomb3, and starts FlyToBomb. FlyToBomb animates a tutorial prefab onto the ball,
 * attaches the matching bomb prefab, and then updates subscription, crown booster and game state.
 * counter, firstballnumber and triedBalls are shared by findBalls and setBomb, so randomInterval
 * must clear them before each search.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using AMR;

public class RewardedBoost : MonoBehaviour {
	public static RewardedBoost instance;
	public Transform firstball;
	public Transform lastball;

	/// <summary>
	/// Index of the child being scanned; once findBalls finishes it equals the child count and
	/// serves as setBomb's exclusive upper bound.
	/// </summary>
	private int counter;
	/// <summary>
	/// Index of the first child whose y is below 4, which is the lower bound of setBomb's pick
	/// range.
	/// </summary>
	private int firstballnumber;
	// Picks already tried in the current setBomb search, so each ball is tried once at most.
	private HashSet<int> triedBalls = new HashSet<int>();

	public  List<GameObject> giantBall;

	//%% Probabilities %%//
	public int smallBombProbability = 60;
	public int mediumBombProbability = 90;
	public int bigBombProbability = 100;
	
	void Start(){
		instance = this;
	}
	
	/// <summary>
	/// Walks the children one per call, recursing until lastball (the last child) is set, and
	/// then places the bomb. The recursion depth grows with the child count.
	/// </summary>
	public void findBalls()
	{
		if(this.gameObject.transform.GetChild(counter) != null)
		{
			// Only the first child in order that sits below y = 4 is kept, because the check runs
			// only while firstball is still null.
			if ((this.gameObject.transform.GetChild(counter).gameObject.transform.position.y < 4) && firstball == null)
			{
				firstball = this.gameObject.transform.GetChild(counter);
				firstballnumber = counter;
			}
			// GetChild throws a UnityException for an out-of-range index, so this throws only when
			// counter is the last index, which is how lastball gets detected; the returned child
			// is discarded.
			try
			{
				this.gameObject.transform.GetChild(counter + 1 );
			}
			catch (UnityException)
			{
				lastball = this.gameObject.transform.GetChild(counter);
			}
			if (firstball != null && lastball == null)
			{
			}
		}
		
		counter++;
		
		// The recursion stops at the last child. With no child below y = 4, firstballnumber stays 0
		// and the bomb may be picked from the whole board.
		if (lastball == null)
        {
			findBalls();
		}else{
			setBomb();
		}
	}
	
	/// <summary>
	/// Picks a random untried child between the first low ball and the last child and retries by
	/// recursion until the pick can carry a bomb. If no child qualifies, no bomb is placed.
	/// </summary>
	void setBomb(){
		// Once every index in the range has been tried, the search gives up. For example,
		// firstballnumber 3 and counter 10 give seven candidates, so the seventh rejected pick
		// ends it.
		if (triedBalls.Count == counter - firstballnumber)
		{
			triedBalls.Clear();
			return;
		}
		int randomBomb;
		do
		{
			// The integer Random.Range excludes its maximum, so picks run from firstballnumber to
			// counter - 1; the loop repeats until Add accepts an index not tried yet.
			randomBomb = UnityEngine.Random.Range(firstballnumber, counter);
		} while (!triedBalls.Add(randomBomb));
		GameObject myBomb = this.gameObject.transform.GetChild(randomBomb).gameObject;

		if (giantBall != null)
        {
			giantBall.Clear();
		}

        // Rebuilds giantBall from children whose tag contains GiantBall, adding no more once the
        // list holds TotalTargets entries.
        for (int i = 0; i < this.gameObject.transform.childCount; i++)
        {
			if (this.gameObject.transform.GetChild(i).gameObject.tag.Contains("GiantBall") && giantBall.Count != mainscript.Instance.TotalTargets)
			{
				giantBall.Add(this.gameObject.transform.GetChild(i).gameObject);
			}
        }

		foreach (GameObject item in giantBall)
        {
			for (int i = 0; i < giantBall.Count; i++)
            {
				int layerMask = 1 << LayerMask.NameToLayer("Ball");

				// Collects Ball-layer colliders within 0.5 units of each giant ball; the pick is
				// rejected if its name matches one of them.
				Collider2D[] collider2Ds = Physics2D.OverlapCircleAll(giantBall[i].transform.position, 0.5f, layerMask);

				foreach (Collider2D collider in collider2Ds)
                {
					if (myBomb.name == collider.name)
					{
						setBomb();
						// The return right after the recursive call matters: the nested call
						// clears and refills giantBall, so continuing this enumeration would hit a
						// modified list.
						return;
					}
				}
			}
		}

		// Only ordinary balls qualify; tags containing Bomb are excluded, so a ball that already
		// carries a bomb is skipped.
		if(myBomb.tag != "centerball"
		   && myBomb.tag != "animal"
		   && myBomb.tag != "Cage"
           && myBomb.tag != "Egg"
           && myBomb.tag != "wood"
           && myBomb.tag != "wood2"
		   && myBomb.tag != "ice"
		   && myBomb.tag != "GiantBall"
		   && !myBomb.tag.Contains("Bomb")
		   && myBomb.tag != "animalMed"
		   && myBomb.tag != "animalLarge"
		   && myBomb.tag != "ball_nimal"
           && myBomb.tag != "black_hole")
        {

			int randomModeBomb = 0;
			// In these modes the roll runs from 0 to 88, so with the default thresholds it never
			// passes 90 and Bomb3 is never chosen.
			if (LevelData.mode == ModeGame.Animals || LevelData.mode == ModeGame.Cage || LevelData.mode == ModeGame.Chameleon || LevelData.mode == ModeGame.Rounded )
			{
				randomModeBomb = 89;
            }
            else
            {
				randomModeBomb = 100;
            }

			// With the 0 to 99 range and default values, rolls 0 to 60 give Bomb1, 61 to 90 give
			// Bomb2, and 91 to 99 give Bomb3; a roll of 75 gives Bomb2.
			int getRandomBombLevel = UnityEngine.Random.Range(0, randomModeBomb);
			if (getRandomBombLevel <= smallBombProbability)
			{
				myBomb.tag = "Bomb1";
			}
			else if (getRandomBombLevel <= mediumBombProbability)
            {
				myBomb.tag = "Bomb2";
			}
			else if (getRandomBombLevel <= bigBombProbability)
            {
				myBomb.tag = "Bomb3";
			}

			StartCoroutine(FlyToBomb(myBomb));
			// State is reset only after a successful pick, so the next randomInterval search
			// starts clean.
			triedBalls.Clear();
			counter = 0;
			firstballnumber = 0;
		}else{
			setBomb();
		}
	}
	
	public IEnumerator FlyToBomb(GameObject targetBall)
    {
		GameObject BombBoostTuto = null;
		if (targetBall.tag == "Bomb1")
        {
			BombBoostTuto = Instantiate(Resources.Load("Prefabs/BombBoostTutorial")) as GameObject;
		}
		else if (targetBall.tag == "Bomb2")
        {
			BombBoostTuto = Instantiate(Resources.Load("Prefabs/BombBoostTutorial2")) as GameObject;
		}
		else if (targetBall.tag == "Bomb3")
        {
			BombBoostTuto = Instantiate(Resources.Load("Prefabs/BombBoostTutorial3")) as GameObject;
		}
		// The tutorial prefab is picked by the bomb tag set in setBomb and shown on the Canvas for
		// 2.3 seconds before it shrinks and its text is hidden.
		BombBoostTuto.transform.parent = GameObject.Find("Canvas").transform;
		BombBoostTuto.transform.localScale = new Vector3(1f,1f,1f);
		yield return new WaitForSeconds(2.3f);
		BombBoostTuto.GetComponentInChildren<Animator>().enabled = false;
		BombBoostTuto.transform.Find("Image").gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		BombBoostTuto.GetComponentInChildren<Text>().enabled = false;
		Vector3 targetPos = targetBall.transform.position;
        // The curves carry the prefab from where it starts to the ball over 0.5 seconds; the loop
        // runs to 0.6 seconds, so the final frames hold it at the target.
        AnimationCurve curveX = new AnimationCurve(new Keyframe(0, BombBoostTuto.transform.position.x), new Keyframe(0.5f, targetPos.x));
        AnimationCurve curveY = new AnimationCurve(new Keyframe(0, BombBoostTuto.transform.position.y), new Keyframe(0.5f, targetPos.y));
        float startTime = Time.time;
        Vector3 startPos = BombBoostTuto.transform.position;
        float distCovered = 0;
        while (distCovered < 0.6f)
        {
            distCovered = (Time.time - startTime);
            
            BombBoostTuto.transform.position = new Vector3(
                curveX.Evaluate(distCovered),
                curveY.Evaluate(distCovered),
                0);
            
            yield return new WaitForEndOfFrame();
        }
        
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.dynamiteAlight);
		GameObject bomb = null;
		// The bomb prefab matches the tag, is centred on the ball as its child, and replaces the
		// ball's sprite.
		if (targetBall.tag == "Bomb1")
        {
			bomb = Instantiate(Resources.Load("Prefabs/Bomb")) as GameObject;
		}
		else if (targetBall.tag == "Bomb2")
        {
			bomb = Instantiate(Resources.Load("Prefabs/Bomb2")) as GameObject;
		}
		else if (targetBall.tag == "Bomb3")
        {
			bomb = Instantiate(Resources.Load("Prefabs/Bomb3")) as GameObject;
		}
		bomb.transform.SetParent(targetBall.transform);
		bomb.transform.localPosition = new Vector3(0,0,0);
		targetBall.GetComponent<SpriteRenderer>().sprite = null;
		Destroy(BombBoostTuto);
		PreTutorial.rewardButton = false;
		// Subscribers get GivePlusOne in both branches, and the coroutine waits for it to finish;
		// only a RewadLevels value of 5 forces the Playing state.
		if (PlayerPrefs.GetInt("RewadLevels") == 5)
        {
			if (SubscriptionInfoHolder.instance.isSub)
            {
                yield return SubscriptionInfoHolder.instance.StartCoroutine(SubscriptionInfoHolder.instance.GivePlusOne());
            }
			GamePlay.Instance.GameStatus = GameState.Playing;
		}
        else
        {
			if (SubscriptionInfoHolder.instance.isSub)
			{
				yield return SubscriptionInfoHolder.instance.StartCoroutine(SubscriptionInfoHolder.instance.GivePlusOne());
			}
		}

		// For crownNumber 2, 3 or 4, randomInterval is called on the matching crown booster
		// component on the first child of -Meshes, and called again when that booster's Active
		// flag is 1; every branch ends in MenuPlayBoosters.
		if (PlayerPrefs.GetInt("crownNumber") == 2)
        {
			GameObject meshes = GameObject.Find("-Meshes");
			meshes.gameObject.transform.GetChild(0).GetComponent<CrownBoostDynamite>().randomInterval();

			if (PlayerPrefs.GetInt("DynamiteActive") == 1)
            {
				meshes.gameObject.transform.GetChild(0).GetComponent<CrownBoostDynamite>().randomInterval();
			}

			MenuPlayBoosters();

		}else if(PlayerPrefs.GetInt("crownNumber") == 3){
			GameObject meshes = GameObject.Find("-Meshes");
			meshes.gameObject.transform.GetChild(0).GetComponent<CrownBoostExtraBall>().randomInterval();

			if (PlayerPrefs.GetInt("ExtraBallActive") == 1)
            {
				meshes.gameObject.transform.GetChild(0).GetComponent<CrownBoostExtraBall>().randomInterval();
			}

			MenuPlayBoosters();
		}else if (PlayerPrefs.GetInt("crownNumber") == 4)
        {
			GameObject meshes = GameObject.Find("-Meshes");
			meshes.gameObject.transform.GetChild(0).GetComponent<CrownBoostAim>().randomInterval();

			if (PlayerPrefs.GetInt("EagleActive") == 1)
            {
				meshes.gameObject.transform.GetChild(0).GetComponent<CrownBoostAim>().randomInterval();
			}

			MenuPlayBoosters();
		}else{
            MenuPlayBoosters();
        }

    }

	/// <summary>
	/// Entry point for a reward: it clears the state so findBalls starts at child 0 and recomputes
	/// the first and last balls.
	/// </summary>
	public void randomInterval()
    {
		GameObject.Find("Canvas").transform.Find("PreTutorial").gameObject.SetActive(false);
		firstball = null;
		lastball = null;
		counter = 0;
		firstballnumber = 0;
		findBalls();
	}

	public void MenuPlayBoosters()
    {
		// Switches to GameTutorial unless play is already running, for example after the
		// RewadLevels branch above.
		if (GamePlay.Instance.GameStatus != GameState.Playing)
        {
			GamePlay.Instance.GameStatus = GameState.GameTutorial;
		}
	}

	public void RewardedShow()
    {
		SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
		// Without a ready video only the click sound plays; otherwise the RewardVideo button is
		// hidden and rewardButton is set, and FlyToBomb clears it again.
		if (AMRSDK.isRewardedVideoReady())
		{
			GameObject.Find("Canvas").transform.Find("PreTutorial").transform.Find("Dynamite").transform.Find("RewardVideo").gameObject.SetActive(false);
			AMRSDK.showRewardedVideo();
			PlayerPrefs.SetInt("RewardedVideoAwards", 3);
			PreTutorial.rewardButton = true;

		}
	}

}
