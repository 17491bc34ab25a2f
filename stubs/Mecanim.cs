// Stands in for Mecanim, the rider package's animation script: only the point of interest that
// GameManager hands it.
using UnityEngine;

public class Mecanim : MonoBehaviour
{
    public Transform poi01;
}
