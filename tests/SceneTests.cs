using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneTests : GameTest
{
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
        Assert.True(Make("Loading/Spinner", null).activeSelf);
        Host.Run(1f);
        Assert.False(Make("Loading", null).activeSelf);
    }

    [Fact]
    public void LoadingScreenOpensInTheSceneLeftAndClosesInTheSceneLoaded()
    {
        Animator closing = null;
        Host.AddScene("map");
        Host.AddScene("game", () => closing = LoadingScreen());
        SceneManager.LoadScene("map");
        Host.Frame();
        UniversalCarrier carrier = Add<UniversalCarrier>("Carrier");
        Add<UniversalCarrier>("Copy");
        Assert.Null(GameObject.Find("Copy"));
        carrier.currentSceneName = "map";
        carrier.loadingSceneName = "game";
        Assert.True(LoadingScreen().GetBool("isOpen"));

        SceneManager.LoadScene("game");
        Host.Frame();
        Assert.Same(carrier, UniversalCarrier.instance);
        Assert.True(closing.GetBool("isClose") && !closing.GetBool("isOpen"));
        Host.Run(1f);
        Assert.False(closing.gameObject.activeSelf);
    }

    [Fact]
    public void ReloadingTheSameSceneIsAReplayThatCloses()
    {
        Animator screen = null;
        Host.AddScene("game", () => screen = LoadingScreen());
        UniversalCarrier carrier = Add<UniversalCarrier>("Carrier");
        carrier.currentSceneName = carrier.loadingSceneName = "game";
        SceneManager.LoadScene("game");
        Host.Frame();
        screen.gameObject.SetActive(false);
        screen.gameObject.SetActive(true);
        Assert.True(screen.GetBool("isOpen") && carrier.isReplay);

        SceneManager.LoadScene("game");
        Host.Frame();
        Assert.True(screen.GetBool("isClose") && !screen.GetBool("isOpen"));
        Assert.False(carrier.isReplay);
    }

    [Theory]
    [InlineData("menu", true)]
    [InlineData("game", true)]
    [InlineData("map", false)]
    public void CarrierShowsTheLoadingAnimationAfterLoadingMenuOrGame(string scene, bool shown)
    {
        Host.AddScene(scene, () => Make("Canvas/LoadingAnim", false));
        UniversalCarrier carrier = Add<UniversalCarrier>("Carrier");
        carrier.loadingSceneName = scene;
        carrier.isReplay = true;
        SceneManager.LoadScene(scene);
        Host.Frame();
        Assert.Equal(shown, Make("Canvas/LoadingAnim", null).activeSelf);
        Assert.False(carrier.isReplay);
    }

    [Fact]
    public void PlayButtonPlaysTheScenesSequence()
    {
        Add<Menu>("Menu").menuMode = MenuMode.Play;
        Host.Click(540, 73);
        Host.Frame();
        Animation animation = Add<Animation>("Sequence");
        animation.gameObject.AddComponent<SequencePlayer>();
        Host.Click(400, 73);
        Host.Frame();
        Assert.False(animation.isPlaying);
        Host.Click(540, 73);
        Host.Frame();
        Assert.True(animation.isPlaying);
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
        Host.Frame();
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
    }
}
