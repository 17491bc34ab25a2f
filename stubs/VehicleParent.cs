// Stands in for VehicleParent, the vehicle-physics package's bike root: only the wheels that the
// scripts read. There is no physics here.
using UnityEngine;

public class VehicleParent : MonoBehaviour
{
    public Wheel[] wheels;
}
