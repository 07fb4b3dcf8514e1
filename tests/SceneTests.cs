/*
 * Tests for scene transitions: the loading-screen animators, the carrier component that lives
 * across scene loads, and the menu buttons that play a sequence or restart. Scenes are registered
 * with Host, and an optional callback builds objects when that scene loads. Each test then
 * advances frames or simulated seconds and checks animator bools, active flags or the active
 * scene's name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Xunit.Assert;

public class SceneTests : GameTest
{
    /// <summary>
    /// Builds a loading screen: an inactive LoadingAnim child, then an inactive Animator object
    /// that gets LoadingScreenNew before it is switched on, so the component is in place before the
    /// object first becomes active.
    /// </summary>
    Animator LoadingScreen()
    {
        Make("Canvas/LoadingAnim", false);
        Animator animator = Add<Animator>("Canvas/Loading", false);
        animator.gameObject.AddComponent<LoadingScreenNew>();
        animator.gameObject.SetActive(true);
        return animator;
    }

    [Fact]
    public void LoadingScreenShowsItsFirstChildThenHidesItselfAfterASecond()
    {
        Make("Loading/Spinner", false);
        Add<LoadingScreen>("Loading");
        Host.Frame();
        True(Make("Loading/Spinner", null).activeSelf);
        Host.Run(1f);
        False(Make("Loading", null).activeSelf);
    }

    [Fact]
    public void LoadingScreenOpensInTheSceneLeftAndClosesInTheSceneLoaded()
    {
        Animator closing = null;
        Host.AddScene("map");
        // The game scene's callback builds a fresh loading screen each time it loads, kept in
        // closing so the screen of the arriving scene can be checked after the load.
        Host.AddScene("game", () => closing = LoadingScreen());
        SceneManager.LoadScene("map");
        Host.Frame();
        UniversalCarrier carrier = Add<UniversalCarrier>("Carrier");
        // With a carrier already present, the second one is gone by the next line, which is why
        // the first carrier is the one found as instance after the load.
        Add<UniversalCarrier>("Copy");
        Null(GameObject.Find("Copy"));
        carrier.currentSceneName = "map";
        carrier.loadingSceneName = "game";
        // A screen built while map is current and game is being loaded opens.
        True(LoadingScreen().GetBool("isOpen"));

        SceneManager.LoadScene("game");
        Host.Frame();
        Same(carrier, UniversalCarrier.instance);
        // The screen built in the loaded scene closes instead of opening, and one simulated second
        // later its object is inactive.
        True(closing.GetBool("isClose") && !closing.GetBool("isOpen"));
        Host.Run(1f);
        False(closing.gameObject.activeSelf);
    }

    [Fact]
    public void ReloadingTheSameSceneIsAReplayThatCloses()
    {
        Animator screen = null;
        Host.AddScene("game", () => screen = LoadingScreen());
        UniversalCarrier carrier = Add<UniversalCarrier>("Carrier");
        // Equal current and loading names make the load a reload: toggling the screen off and on
        // opens it and sets isReplay, and loading the same scene again closes it and clears the
        // flag.
        carrier.currentSceneName = carrier.loadingSceneName = "game";
        SceneManager.LoadScene("game");
        Host.Frame();
        screen.gameObject.SetActive(false);
        screen.gameObject.SetActive(true);
        True(screen.GetBool("isOpen") && carrier.isReplay);

        SceneManager.LoadScene("game");
        Host.Frame();
        True(screen.GetBool("isClose") && !screen.GetBool("isOpen"));
        False(carrier.isReplay);
    }

    [Theory]
    [InlineData("menu", true)]
    [InlineData("game", true)]
    [InlineData("map", false)]
    public void CarrierShowsTheLoadingAnimationAfterLoadingMenuOrGame(string scene, bool shown)
    {
        // Only menu and game switch LoadingAnim on after loading, while isReplay is cleared for
        // every scene in the data, map included.
        Host.AddScene(scene, () => Make("Canvas/LoadingAnim", false));
        UniversalCarrier carrier = Add<UniversalCarrier>("Carrier");
        carrier.loadingSceneName = scene;
        carrier.isReplay = true;
        SceneManager.LoadScene(scene);
        Host.Frame();
        Equal(shown, Make("Canvas/LoadingAnim", null).activeSelf);
        False(carrier.isReplay);
    }

    [Fact]
    public void PlayButtonPlaysTheScenesSequence()
    {
        Add<Menu>("Menu").menuMode = MenuMode.Play;
        Host.Click(540, 73);
        Host.Frame();
        Animation animation = Add<Animation>("Sequence");
        animation.gameObject.AddComponent<SequencePlayer>();
        // The click at the other position must not start the animation; only a click at the first
        // position does, once a SequencePlayer exists.
        Host.Click(400, 73);
        Host.Frame();
        False(animation.isPlaying);
        Host.Click(540, 73);
        Host.Frame();
        True(animation.isPlaying);
    }

    [Fact]
    public void RestartButtonLoadsTheFirstScene()
    {
        Host.AddScene("menu");
        Host.AddScene("game");
        SceneManager.LoadScene("game");
        Host.Frame();
        Add<Menu>("Menu").menuMode = MenuMode.Restart;
        Host.Click(540, 73);
        Host.Frame();
        // A second frame is needed before the active scene reads menu.
        Host.Frame();
        Equal("menu", SceneManager.GetActiveScene().name);
    }
}
