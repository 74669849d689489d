/*
 * Checks the game's scenes, music and level UI by driving the engine by hand: each test starts
 * from an emptied world with the Game Manager and buttons built and one frame run, then presses
 * buttons or calls level scripts, runs 0.5-second frames and asserts on the loaded scene names,
 * the playing clip and component state. Random picks are checked by range and distinctness rather
 * than exact values.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so the tests run one at a time: the engine's state is static.
public class GameTests
{
    TopMenuButtonControl buttons;

    public GameTests()
    {
        Engine.Reset();
        // timerValue is static and one test lowers it, so each test puts it back to 35 seconds.
        Timer.timerValue = 35f;
        Example.BuildGameManager();
        buttons = Example.BuildButtons();
        Engine.Frame(0.5f);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(0.5f);
        }
    }

    /// <summary>
    /// Scene names must match in order, and the clip must be the same object and playing.
    /// </summary>
    static void AssertScenesAndMusic(AudioClip music, params string[] scenes)
    {
        Assert.Equal(scenes, SceneManager.loadedScenes);
        Assert.Same(music, Example.music.audioSource.clip);
        Assert.True(Example.music.audioSource.isPlaying);
    }

    [Fact]
    public void StartLoadsTheTopMenuWithItsMusic()
    {
        AssertScenesAndMusic(Example.music.topMenuMusic, "Top Menu");
    }

    [Fact]
    public void SinglePlayerSwitchesTheTopMenuForLevel1()
    {
        buttons.LoadSinglePlayer();
        AssertScenesAndMusic(Example.music.introMusic, "Level1");
    }

    [Fact]
    public void Level2ButtonSwitchesTheTopMenuForLevel2()
    {
        buttons.LoadTestScene();
        AssertScenesAndMusic(Example.music.introMusic, "Level2");
    }

    [Fact]
    public void CreditsAndBackToTheTopMenu()
    {
        buttons.LoadCreditsScene();
        AssertScenesAndMusic(Example.music.creditsMusic, "Credits");
        buttons.LoadTopMenuFromCredits();
        AssertScenesAndMusic(Example.music.topMenuMusic, "Top Menu");
    }

    [Fact]
    public void TimerCountsDownThenRestartsAt30WithOneMoreCop()
    {
        Example.BuildLevel();
        PoliceChief chief = Example.Find<PoliceChief>();
        // Set before the level's first frame; with 1 second, one 0.5-second frame shows "0.5" and
        // the next reaches zero, showing "30" with one cop placed at the chief's position, (0, 0,
        // 50).
        Timer.timerValue = 1f;
        Engine.Frame(0.5f);
        Assert.Equal("0.5", Timer.Instance.timerText.text);
        Assert.Empty(chief.cops);
        Engine.Frame(0.5f);
        Assert.Equal("30", Timer.Instance.timerText.text);
        GameObject cop = Assert.Single(chief.cops);
        Assert.Equal(chief.transform.position, cop.transform.position);
    }

    [Fact]
    public void WishListTicksDroppedItemsOnceAndShowsBesideThePlayerForThreeSeconds()
    {
        Example.BuildLevel();
        Engine.Frame(0.5f);
        WishItemList wishList = WishItemList.Instance;
        List<Item> wished = Example.Wished();
        List<WishItem> entries = Example.Entries();
        // The wish list holds between 2 and 8 distinct items, chosen at random.
        Assert.InRange(wished.Count, 2, 8);
        Assert.Equal(wished.Count, wished.Distinct().Count());
        // Entries sit 100 apart: the first at x 0, the second at x 100.
        Assert.Equal(new Vector2(0, 0), entries[0].rectTrans.offsetMin);
        Assert.Equal(new Vector2(100, 0), entries[1].rectTrans.offsetMin);

        wishList.DropItem(wished[1]);
        // Dropping the same item twice scores it once, so the score text equals its point value.
        wishList.DropItem(wished[1]);
        Assert.Equal(wished[1].pointValue.ToString(), Score.Instance.scoreText.text);
        Assert.True(entries[1].isCollected);
        Assert.Same(entries[1].checkedBoxSprite, entries[1].checkIcon.sprite);
        Assert.Equal(Color.white, entries[1].checkIcon.color);
        Assert.False(entries[0].isCollected);

        Transform player = GameObject.Find("Player").transform;
        wishList.ShowItemList(player);
        // The second show, after 1 second, restarts the wait: 2.5 seconds later the list is still
        // open at (125, 40, 5), and at 3 seconds it closes.
        Frames(2);
        wishList.ShowItemList(player);
        Frames(5);
        Assert.True(wishList.IsOpen());
        Assert.Equal(player.position + new Vector3(5, 0, 5), wishList.panelTransform.position);
        Engine.Frame(0.5f);
        Assert.False(wishList.IsOpen());
    }

    [Fact]
    public void LivesHideTheHeadsFromHead1On()
    {
        Example.BuildLevel();
        Lives lives = Lives.Instance;
        bool[] Heads() => new[] { lives.head1.activeSelf, lives.head2.activeSelf, lives.head3.activeSelf };
        lives.UpdateLivesImages(2);
        Assert.Equal(new[] { false, true, true }, Heads());
        lives.UpdateLivesImages(1);
        Assert.Equal(new[] { false, false, true }, Heads());
        lives.UpdateLivesImages(0);
        Assert.Equal(new[] { false, false, false }, Heads());
    }

    [Fact]
    public void GameOverSlidesTheBannerBackThenClearsTheCopsAndReturnsToTheTopMenu()
    {
        buttons.LoadSinglePlayer();
        Example.BuildLevel();
        Engine.Frame(0.5f);
        GameOver banner = Example.Find<GameOver>();
        // The banner ends 2000 further along x than where it sits after the level's first frame.
        Vector3 start = banner.transform.position + new Vector3(2000, 0, 0);
        PoliceChief chief = Example.Find<PoliceChief>();
        chief.AddCop();
        GameObject cop = chief.cops[0];
        banner.TriggerGameOver(1);
        // After 7.5 seconds the banner is back but the cop and Level1 remain; the next frame
        // clears the cops and returns to the Top Menu.
        Frames(15);
        Assert.Equal(start, banner.transform.position);
        Assert.True(cop != null);
        AssertScenesAndMusic(Example.music.introMusic, "Level1");
        Engine.Frame(0.5f);
        Assert.True(cop == null);
        Assert.Empty(chief.cops);
        AssertScenesAndMusic(Example.music.topMenuMusic, "Top Menu");
    }

    [Fact]
    public void RoundBeginBannerSlidesTowardTheOriginUntilEnded()
    {
        Example.BuildLevel();
        RoundBegin banner = Example.Find<RoundBegin>();
        Engine.Frame(0.125f);
        Assert.Equal(new Vector3(-300, 0, 0), banner.transform.position);
        // Once ended, the banner hides and stops moving.
        banner.End();
        Engine.Frame(0.125f);
        Assert.False(banner.gameObject.activeSelf);
        Assert.Equal(new Vector3(-300, 0, 0), banner.transform.position);
    }

    [Fact]
    public void TestingSceneLoadsAndUnloads()
    {
        SceneController scenes = GameObject.Find("SceneManager").GetComponent<SceneController>();
        // Loads and then unloads the testing scene by its name.
        scenes.LoadTestingScene();
        Assert.Contains("Dana's Testing Scene", SceneManager.loadedScenes);
        scenes.UnloadTestingScene();
        Assert.DoesNotContain("Dana's Testing Scene", SceneManager.loadedScenes);
    }

    [Fact]
    public void OffListItemsMissingScoreFewItemsAndOtherLevelIds()
    {
        buttons.LoadSinglePlayer();
        Example.BuildLevel();
        Engine.Frame(0.5f);
        List<Item> wished = Example.Wished();
        WishItemList.Instance.DropItem(ItemManager.Instance.items.Except(wished).First());
        Assert.Equal("0", Score.Instance.scoreText.text);
        Assert.DoesNotContain(Example.Entries(), e => e.isCollected);

        // With the score's object gone, dropping a wished item still ticks its entry.
        Object.Destroy(Score.Instance.gameObject);
        WishItemList.Instance.DropItem(wished[0]);
        Assert.True(Example.Entries()[0].isCollected);

        // Asking for more items than exist returns all 10, once each.
        Assert.Equal(10, ItemManager.Instance.GetRandomItems(20).Distinct().Count());

        // With level id 3 the Top Menu still loads with its music, but Level1 stays loaded beside
        // it.
        Example.Find<GameOver>().TriggerGameOver(3);
        Frames(16);
        AssertScenesAndMusic(Example.music.topMenuMusic, "Level1", "Top Menu");
    }
}
