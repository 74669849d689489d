/*
 * Slides a game-over panel in from 2000 units to the left and waits exitTime seconds. It then
 * clears the cops, unloads the level passed to TriggerGameOver, reloads the top menu and restarts
 * its music. GameOver finds the other objects by name at exit time.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
    private Vector3 startPosition;
    private bool gameOver = false;
    private bool finalTimer = false;
    float exitTimer = 0;
    float exitTime = 3f;
    private float moveBackCounter=0;
    int levelID = 1;

    void Start()
    {
        // Stored before the shift below, so the panel later returns to the spot where it was
        // placed.
        startPosition = transform.position;
        transform.Translate(-2000, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if(gameOver)
        {
            // At 400 units per second, the 2000-unit slide takes about 5 seconds.
            transform.position = Vector3.MoveTowards(transform.position, startPosition, 400 * Time.deltaTime);
            
            // Tracks the distance covered separately from MoveTowards, which stops exactly at
            // startPosition.
            moveBackCounter += 400 * Time.deltaTime;
            if(moveBackCounter >= 2000)
            {
               finalTimer=true;
            }
        }

        if(finalTimer==true)
        {
            exitTimer += Time.deltaTime;
            // With exitTime at 3, the scene switch comes about 8 seconds after the trigger.
            if(exitTimer > exitTime)
            {
                // Clearing both flags makes this exit block run only once per trigger.
                gameOver = false;
                finalTimer = false;
                GameObject.Find("PoliceChief").GetComponent<PoliceChief>().ClearAllCops();
                // Only ids 1 and 2 unload a level. Any other id goes straight to loading the top
                // menu.
                if(levelID==1)
                {
                    GameObject.Find("SceneManager").GetComponent<SceneController>().UnloadLevel1();
                }
                if(levelID==2)
                {
                    GameObject.Find("SceneManager").GetComponent<SceneController>().UnloadLevel2();
                }
                GameObject.Find("SceneManager").GetComponent<SceneController>().LoadTopMenu();
                GameObject.Find("MusicManager").GetComponent<MusicManager>().PlayTopMenuMusic();
            }
        }

    }

    /// <summary>
    /// The id selects which level scene is unloaded at exit. The default is 1.
    /// </summary>
    public void TriggerGameOver(int id)
    {
        gameOver = true;
        levelID = id;
    }
}
