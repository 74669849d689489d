/*
 * Runs the game's top-level flow. A persistent object finds its child scene, gameplay and music
 * controllers, and loads the top menu with its music. Each Switch method then unloads the current
 * additive scene, loads the next one and changes the track. Only the two level switches move the
 * phase to SinglePlayer, and that phase is what makes RunGamePlay run every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Only Update reads this. The credits switches leave it unchanged.
    /// </summary>
    private GamePhase phase;
    SceneController sceneController;
    GamePlayManager gamePlayManager;
    MusicManager musicManager;

    private enum GamePhase{TopMenu, SinglePlayer, TwoPlayer, Credits}

    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object and the child controllers it caches alive across scene loads.
        DontDestroyOnLoad(gameObject);
        phase = GamePhase.TopMenu;
        // GetComponentInChildren also searches this object itself. Start expects a SceneController
        // and a MusicManager here before it calls them.
        sceneController = GetComponentInChildren<SceneController>();
        sceneController.LoadTopMenu();

        gamePlayManager = GetComponentInChildren<GamePlayManager>();

        musicManager = GetComponentInChildren<MusicManager>();
        musicManager.PlayTopMenuMusic();
    }

    // Update is called once per frame
    void Update()
    {
        if (phase == GamePhase.SinglePlayer)
        {

            gamePlayManager.RunGamePlay();
        }    
    }

    //loads Level 1
    public void SwitchToSinglePlayer()
    {
        // The unload is asynchronous, so the top menu may still be present briefly while the level
        // loads.
        sceneController.UnloadTopMenu();
        sceneController.LoadLevel1();
        phase = GamePhase.SinglePlayer;
        musicManager.PlayIntroMusic();
    }

    //loads Level 2
    public void SwitchToTestScene()
    {
        sceneController.UnloadTopMenu();
        sceneController.LoadLevel2();
        phase = GamePhase.SinglePlayer;
        musicManager.PlayIntroMusic();
    }

    //loads Credits Menu
    public void SwitchToCreditsScene()
    {
        sceneController.UnloadTopMenu();
        sceneController.LoadCreditsScene();
        musicManager.PlayCreditsMusic();

    }

    //loads Top Menu
    public void SwitchToTopMenuFromCredits()
    {
        sceneController.UnloadCreditsScene();
        sceneController.LoadTopMenu();
        musicManager.PlayTopMenuMusic();
    }
}
