// Stand-in for the rewind asset's manager, which is bought and served by no registry. It records no
// history to play back, so a started rewind ends on the manager's next Update.
using UnityEngine;

public class RewindManager : MonoBehaviour
{
    public static bool RewindStarted;

    public static void StartRewind()
    {
        RewindStarted = true;
    }

    void Update()
    {
        RewindStarted = false;
    }
}
