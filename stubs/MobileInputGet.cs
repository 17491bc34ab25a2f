// Stands in for MobileInputGet, the vehicle-physics package's mobile input: the instance that Awake
// publishes, and the tilt-steering switch.
using UnityEngine;

public class MobileInputGet : MonoBehaviour
{
    public static MobileInputGet mG;
    public bool useAccelerometer;

    void Awake()
    {
        mG = this;
    }
}
