/*
 * Holds the RPM, speed and gear values that RCCUIDashboardDisplay turns into label text.
 */
using UnityEngine;

public class RCCDashboardInputs : MonoBehaviour {
    public float RPM;
    public float KMH;
    public float Gear;
}
