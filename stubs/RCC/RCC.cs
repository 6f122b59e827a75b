// Stand-in for Realistic Car Controller V3 as this project modified it (freno, releasedClutch): a plain stand-in
// with no physics. It keeps the flags and values the game sets; RCC_Customization really sets suspension distances
// on the car's wheels and its engine torque.
using UnityEngine;

public class RCC_Settings
{
    static RCC_Settings instance;
    /// <summary>The one shared settings object.</summary>
    public static RCC_Settings Instance { get { return instance ?? (instance = new RCC_Settings()); } }

    public bool useAutomaticGear;
    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public Rigidbody rigid;
    public bool canControl = true;
    public float engineTorque = 2000f;
    public bool freno;
    public float gasInput;
    public bool releasedClutch;
    public bool engineRunning;

    void Awake()
    {
        if (rigid == null) rigid = GetComponent<Rigidbody>();
    }

    public void StartEngine() { engineRunning = true; }
    public void KillOrStartEngine() { engineRunning = !engineRunning; }

    public RCC_WheelCollider[] Wheels() { return gameObject.GetComponentsInChildren<RCC_WheelCollider>(); }
}

public class RCC_WheelCollider : MonoBehaviour
{
    public bool releasedClutch;
    /// <summary>true for a front wheel.</summary>
    public bool front;
    public float suspensionDistance = 0.2f;
}

public static class RCC_Customization
{
    public static void SetFrontSuspensionsDistances(RCC_CarControllerV3 vehicle, float distance)
    {
        foreach (var w in vehicle.Wheels()) if (w.front) w.suspensionDistance = distance;
    }

    public static void SetRearSuspensionsDistances(RCC_CarControllerV3 vehicle, float distance)
    {
        foreach (var w in vehicle.Wheels()) if (!w.front) w.suspensionDistance = distance;
    }

    public static void SetMaximumTorque(RCC_CarControllerV3 vehicle, float targetValue)
    {
        vehicle.engineTorque = targetValue;
    }
}
