using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
    private PlayerControl player1;

    /* used to run gameplay analogous to main method in desktop programs */
    public void RunGamePlay()
    {
        // empty for now
    }

    /// <summary>
    /// Holds player one's control. RunGamePlay is called each frame during single-player.
    /// </summary>
    public void SetPlayerControl1(PlayerControl p1)
    {
        player1 = p1;
    }
}
