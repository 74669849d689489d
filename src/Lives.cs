/*
 * Shows the remaining lives as three head images and hides them from head1 onward as lives drop.
 * Instance lazily finds the Lives component in the loaded scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lives : MonoBehaviour
{
    private static Lives _instance;
    public static Lives Instance
    {
        get
        {
            // The search runs again once the cached object has been destroyed, because Unity's ==
            // null is then true.
            if (_instance == null)
            {
                _instance = FindObjectOfType<Lives>();
            }

            return _instance;
        }
    }

    public GameObject head1;
    public GameObject head2;
    public GameObject head3;

    /// <summary>
    /// A count of 3 or more, or a negative count, matches no branch and leaves the heads as they
    /// were.
    /// </summary>
    public void UpdateLivesImages(int lives)
    {
        if(lives==2)
        {
            head1.SetActive(false);
            head2.SetActive(true);
            head3.SetActive(true);
        }
        else if(lives==1)
        {
            head1.SetActive(false);
            head2.SetActive(false);
            head3.SetActive(true);
        }
        else if(lives==0)
        {
            head1.SetActive(false);
            head2.SetActive(false);
            head3.SetActive(false);
        }
    }
}
