// Stands in for Wheel, the vehicle-physics package's wheel. Physics would set grounded; here the
// host does (its air and land commands).
using UnityEngine;

public class Wheel : MonoBehaviour
{
    public bool grounded = true;
}
