// The start: plays the engine's part on the stand-in in stubs/, building what the scenes hold,
// clicking the buttons and running frames, and prints what a player would see. The tests use it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Set by BuildGameManager; Show and the tests read its audio source's clip to tell which music
    /// is playing.
    /// </summary>
    public static MusicManager music;

    /// <summary>
    /// Parenting ties the new object to the parent's active state and to its Destroy, which takes
    /// children with it.
    /// </summary>
    static GameObject Child(string name, Transform parent)
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent;
        return obj;
    }

    static T Add<T>(string name, Transform parent) where T : Component, new() => Child(name, parent).AddComponent<T>();

    // The persistent "Game Manager" object, as its scene holds it.
    public static void BuildGameManager()
    {
        Transform root = new GameObject("Game Manager").transform;
        root.gameObject.AddComponent<GameManager>();
        Add<SceneController>("SceneManager", root);
        Add<GamePlayManager>("GamePlayManager", root);
        music = Add<MusicManager>("MusicManager", root);
        // Play assigns to audioSource, so it is attached before any frame lets a script play
        // music; the named clips let Show print which one is playing.
        music.audioSource = music.gameObject.AddComponent<AudioSource>();
        music.topMenuMusic = new AudioClip { name = "top menu music" };
        music.introMusic = new AudioClip { name = "intro music" };
        music.creditsMusic = new AudioClip { name = "credits music" };
    }

    // The buttons' object, as the Top Menu and Credits scenes hold it.
    public static TopMenuButtonControl BuildButtons() => new GameObject("Buttons").AddComponent<TopMenuButtonControl>();

    // What a level scene holds, under one root object. Sprites are blank placeholders.
    public static GameObject BuildLevel()
    {
        // PlayLevel destroys this root when the level ends, and Destroy takes every child object
        // with it.
        Transform root = new GameObject("Level").transform;
        Add<Camera>("Main Camera", root);
        // The tests expect the shown wish list at this position plus (5, 0, 5), here (125, 40, 5).
        Add<PlayerControl>("Player", root).transform.position = new Vector3(120, 40, 0);
        Add<Timer>("Timer", root).timerText = Add<Text>("Timer Text", root);
        Score score = Add<Score>("Score", root);
        score.scoreText = Add<Text>("Score Text", root);
        // Starts at "0"; dropping an item that is not on the wish list leaves it at "0".
        score.scoreText.text = "0";
        Lives lives = Add<Lives>("Lives", root);
        lives.head1 = Child("head1", root);
        lives.head2 = Child("head2", root);
        lives.head3 = Child("head3", root);
        PoliceChief chief = Add<PoliceChief>("PoliceChief", root);
        chief.transform.position = new Vector3(0, 0, 50);
        // A child of the level root, but Instantiate gives each copy no parent, so spawned cops
        // outlive the root and only ClearAllCops removes them.
        chief.copPrefab = Child("Cop", root);
        List<Item> items = Add<ItemManager>("ItemManager", root).items;
        // Point values follow list order: Lamp gets 10 * (0 + 1) = 10, Clock 20, and so on up to
        // Rug at 100.
        foreach (string name in "Lamp Clock Vase Radio Kettle Mirror Globe Teapot Guitar Rug".Split(' '))
        {
            Item item = Add<Item>(name, root);
            item.itemSprite = new Sprite { name = name };
            item.pointValue = 10 * (items.Count + 1);
            items.Add(item);
        }
        WishItemList wishList = Add<WishItemList>("WishItemList", root);
        // The cast holds because every object's transform is a RectTransform. The panel starts
        // inactive, which keeps the objects under it out of frames and searches until it is
        // activated.
        wishList.panelTransform = (RectTransform)Child("Panel", root).transform;
        wishList.panelTransform.gameObject.SetActive(false);
        wishList.parentTransform = wishList.panelTransform;
        // The entry object sits beside the panel, not under it, so Entries, which reads only
        // parentTransform's children, never counts it.
        WishItem wishItem = wishList.oriWithItem = Add<WishItem>("WishItem", root);
        wishItem.rectTrans = (RectTransform)wishItem.transform;
        wishItem.itemIcon = Add<Image>("Icon", wishItem.transform);
        wishItem.checkIcon = Add<Image>("Check", wishItem.transform);
        // The check icon starts on the unchecked sprite; the tests expect the checked one once its
        // item is dropped.
        wishItem.checkIcon.sprite = wishItem.unCheckedBoxSprite = new Sprite { name = "unchecked" };
        wishItem.checkedBoxSprite = new Sprite { name = "checked" };
        Add<GameOver>("GameOver", root);
        RoundBegin roundBegin = Add<RoundBegin>("RoundBegin", root);
        // From (-800, 0, 0) the tests expect it at (-300, 0, 0) after one 0.125-second frame.
        roundBegin.transform.position = new Vector3(-800, 0, 0);
        roundBegin.startMarker = Child("Start Marker", root).transform;
        roundBegin.endMarker = Child("End Marker", root).transform;
        return root.gameObject;
    }

    /// <summary>
    /// The first component of type T on an active object, or null.
    /// </summary>
    public static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    // The wish list's entries, in its order.
    public static List<WishItem> Entries() =>
        WishItemList.Instance.parentTransform.Cast<Transform>().Select(t => t.GetComponent<WishItem>()).ToList();

    // The items on the wish list, found by their sprites.
    public static List<Item> Wished() =>
        Entries().Select(e => ItemManager.Instance.items.First(i => i.itemSprite == e.itemIcon.sprite)).ToList();

    /// <summary>
    /// Runs 0.5-second frames until done holds, at most 1000 of them, so a condition that never
    /// comes true ends the loop instead of hanging; the caller carries on either way.
    /// </summary>
    static void RunUntil(System.Func<bool> done)
    {
        for (int frame = 0; frame < 1000 && !done(); frame++)
        {
            Engine.Frame(0.5f);
        }
    }

    static void Show(string step)
    {
        System.Console.WriteLine($"{step}\n  scenes: {string.Join(", ", SceneManager.loadedScenes)}; music: {music.audioSource.clip.name}");
        // The level details are printed only while Timer.Instance yields a live object.
        if (Timer.Instance)
        {
            Lives lives = Lives.Instance;
            var heads = new[] { lives.head1, lives.head2, lives.head3 }.Select(h => h.activeSelf ? "shown" : "hidden");
            var entries = Entries().Select(e => e.itemIcon.sprite.name + (e.isCollected ? " [x]" : " [ ]"));
            WishItemList wishList = WishItemList.Instance;
            RoundBegin roundBegin = Find<RoundBegin>();
            System.Console.WriteLine($"  timer: {Timer.Instance.timerText.text}; cops: {Find<PoliceChief>().cops.Count}; score: {Score.Instance.scoreText.text}; heads: {string.Join(", ", heads)}\n" +
                $"  wish list {(wishList.IsOpen() ? "open at " + wishList.panelTransform.position : "closed")}: {string.Join(", ", entries)}\n" +
                $"  round-begin banner {(roundBegin ? "shown at " + roundBegin.transform.position : "hidden")}; game-over banner at {Find<GameOver>().transform.position}");
        }
    }

    // Level 1 or 2 from the menu: plays it through to game over, then unloads it as the engine would.
    static void PlayLevel(int id)
    {
        // id picks the step number: Level1 prints as step 3, Level2 as step 4.
        GameObject level = BuildLevel();
        // This short frame runs Start on the new level's scripts, which nothing has started yet.
        Engine.Frame(0.1f);
        Show($"{id + 2}. Level{id} built");
        if (id == 1)
        {
            // A cop appears when the timer runs out, so this waits out the first countdown.
            RunUntil(() => Find<PoliceChief>().cops.Count > 0);
            Show("3. The timer ran out");
            Transform player = GameObject.Find("Player").transform;
            WishItemList.Instance.ShowItemList(player);
            Engine.Frame(0.5f);
            List<Item> wished = Wished();
            // Two wished items, then one off the list, which scores nothing.
            WishItemList.Instance.DropItem(wished[0]);
            WishItemList.Instance.DropItem(wished[1]);
            WishItemList.Instance.DropItem(ItemManager.Instance.items.Except(wished).First());
            Show($"3. Wish list shown beside the player at {player.position}; {wished[0].itemSprite.name} and {wished[1].itemSprite.name} dropped, then an item not on it");
            Lives.Instance.UpdateLivesImages(2);
            Find<RoundBegin>().End();
            Show("3. A life lost; the round-begin banner ended");
        }
        Find<GameOver>().TriggerGameOver(id);
        // Frames run until the game-over sequence has loaded the Top Menu.
        RunUntil(() => SceneManager.loadedScenes.Contains("Top Menu"));
        Show($"{id + 2}. Game over");
        // Removes the whole level so the next level's lookups find only its own objects.
        Object.Destroy(level);
    }

    public static void Main()
    {
        BuildGameManager();
        // This frame runs Start on the Game Manager's scripts; the tests find the Top Menu loaded
        // with its music after it.
        Engine.Frame(0.5f);
        Show("1. The Game Manager starts");
        TopMenuButtonControl buttons = BuildButtons();
        Engine.Frame(0.5f);
        buttons.LoadCreditsScene();
        Show("2. Credits");
        buttons.LoadTopMenuFromCredits();
        Show("2. Back to the Top Menu");
        buttons.LoadSinglePlayer();
        PlayLevel(1);
        buttons.LoadTestScene();
        PlayLevel(2);
    }
}
