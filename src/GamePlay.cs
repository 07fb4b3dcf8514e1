/*
 * Exposes the play status and a game-over flag through a static Instance set in Awake.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour
{
    public static GamePlay Instance;
    public GameState GameStatus;
    public bool MenuGameOver;

    void Awake()
    {
        Instance = this;
    }
}

public enum GameState
{
    Playing,
    GameTutorial
}
