using UnityEngine;
using UnityEngine.UI;

public class RoundBegin: MonoBehaviour
{
    public Transform startMarker;
    public Transform endMarker;

    // Movement speed in units per second.
    public float speed = 1.0F;

    // Time when the movement started.
    private float startTime;

    // Total distance between the markers.
    private float journeyLength;

    void Start()
    {
        this.gameObject.SetActive(true);
        startTime = Time.time;
        journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
    }

    void Update()
    {
        // Moves a share of the remaining gap to the world origin each frame, so it slows as it
        // nears.
        transform.position = Vector3.Lerp(transform.position, Vector3.zero, Time.deltaTime*5);
    }

    public void End()
    {
        // Hiding the object also stops Update, which freezes the slide.
        this.gameObject.SetActive(false);
    }


}
