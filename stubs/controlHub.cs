// Stands in for controlHub, the control package's input hub: only the reverse flag.
using UnityEngine;

public class controlHub : MonoBehaviour
{
    public bool reverse;
}
