// Stand-in for SWS (Simple Waypoint System)'s splineMove: only the speed that the game sets; no
// path is followed.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public float speed;
    }
}
