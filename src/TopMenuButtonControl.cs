using UnityEngine;

public class TopMenuButtonControl : MonoBehaviour
{
    GameManager GM;
    // Start is called before the first frame update
    void Start()
    {
        // The Game Manager persists across loads, so it is looked up by name each time the menu
        // scene starts.
        GM = GameObject.Find("Game Manager").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //loads level 1 scene
    public void LoadSinglePlayer()
    {
        GM.SwitchToSinglePlayer();
    }

    //loads level 2 scene
    public void LoadTestScene()
    {
        GM.SwitchToTestScene();
    }

    //loads Credits scene
    public void LoadCreditsScene()
    {
        GM.SwitchToCreditsScene();
    }

    //loads Top Menu scene from Credits scene
    public void LoadTopMenuFromCredits()
    {
        GM.SwitchToTopMenuFromCredits();
    }
}
