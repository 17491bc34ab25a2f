// Stands in for RMCSmoothFollow, a camera-follow package's script: it holds the target that the
// scripts hand it. The camera rides on the bike it is parented to.
using UnityEngine;

public class RMCSmoothFollow : MonoBehaviour
{
    public Transform target;
}
