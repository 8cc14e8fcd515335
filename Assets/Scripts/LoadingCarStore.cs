/*
 * Resets the global time scale to normal, since it persists across scene loads.
 */
using UnityEngine;

public class LoadingCarStore : MonoBehaviour
{
    void Start()
    {
        Time.timeScale = 1;
    }
}
