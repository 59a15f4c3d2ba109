// Stand-in for the car controller of the Realistic Car Controller asset, which is bought and served by
// no registry: only the two steering settings that the game's scripts set. It drives no car.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool steeringWheelControl;
    public bool useAccelerometerForSteer;
}
