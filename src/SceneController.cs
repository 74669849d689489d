using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
    //Loads Top Menu scene
    public void LoadTopMenu()
    {
        // Every load is additive so the persistent Game Manager scene stays. Names must match
        // scenes in the build settings.
        SceneManager.LoadScene("Top Menu", LoadSceneMode.Additive);
    }

    //Unloads Top Menu scene
    public void UnloadTopMenu()
    {
        // Unloading is asynchronous, so the scene may still exist for a few frames after this
        // returns.
        SceneManager.UnloadSceneAsync("Top Menu");
    }

    //Loads Level 1 scene
    public void LoadLevel1()
    {
        SceneManager.LoadScene("Level1", LoadSceneMode.Additive);
    }

    //Unloads Level 1 scene
    public void UnloadLevel1()
    {
        SceneManager.UnloadSceneAsync("Level1");
    }

    //Loads Testing scene
    public void LoadTestingScene()
    {
        SceneManager.LoadScene("Dana's Testing Scene", LoadSceneMode.Additive);
    }

    //Unloads Testing scene
    public void UnloadTestingScene()
    {
        SceneManager.UnloadSceneAsync("Dana's Testing Scene");
    }

    //Loads Credits scene
    public void LoadCreditsScene()
    {
        SceneManager.LoadScene("Credits", LoadSceneMode.Additive);
    }

    //Unloads Credits scene
    public void UnloadCreditsScene()
    {
        SceneManager.UnloadSceneAsync("Credits");
    }

    //Loads Level 2 scene
    public void LoadLevel2()
    {
        SceneManager.LoadScene("Level2", LoadSceneMode.Additive);
    }

    //UnLoads Level 2 scene
    public void UnloadLevel2()
    {
        SceneManager.UnloadSceneAsync("Level2");
    }
}
