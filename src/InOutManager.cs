using System.Collections;
using UnityEngine;

public class InOutManager : MonoBehaviour
{
    public static InOutManager instance;
    public int ballsLeft;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Adds the bought balls ("+5" adds 5), then play goes on.
    /// </summary>
    public IEnumerator boosterBuy(string amount)
    {
        ballsLeft += int.Parse(amount);
        GamePlay.Instance.GameStatus = GameState.Playing;
        yield break;
    }
}
