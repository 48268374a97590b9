// Stand-in for Standard Assets' CrossPlatformInputManager: no on-screen controls; an axis reads
// the device's value from Input.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) { return Input.GetAxis(name); }
    }
}
