/*
 * Counts down a shared timer every frame. Whenever the timer reaches zero, it adds a cop through
 * PoliceChief and restarts at 30.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    private static Timer _instance;
    public static Timer Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Timer>();
            }
            return _instance;
        }
    }

    private static float subtractTime = 1f;
    /// <summary>
    /// Because this is static, it keeps its value across Timer instances. The first wait is 35
    /// seconds, and later ones are 30.
    /// </summary>
    public static float timerValue = 35f;

    public Text timerText;

    void Update()
    {
        timerValue -= Time.deltaTime;
        if(timerValue <= 0)
        {
            timerValue = 30;
            GameObject.Find("PoliceChief").GetComponent<PoliceChief>().AddCop();
        }
        // A plain float ToString shows fractional seconds.
        timerText.text = timerValue.ToString();
    }
}
