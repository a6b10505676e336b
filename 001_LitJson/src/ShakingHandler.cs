/*
 * Detects sustained device shaking and calls DeadByDeviceSwingManager.TryDead once the shaking has
 * lasted long enough. A low-pass filter tracks the slow part of the accelerometer signal. Frames
 * whose remaining jolt is strong add their time to a timer, and the timer is reset after one
 * second with no strong jolt.
 */
using UnityEngine;

public class ShakingHandler : MonoBehaviour {

    private float timer = 0.0f;
    private long lastAccess = 0;
    private int SHAKE_TIMEOUT = 1000;

    private Vector3 acceleration;
    private Vector3 deltaAcceleration;

    private float accelerometerUpdateInterval = 1.0f / 60.0f;
    private float lowPassKernelWidthInSeconds = 1.0f;

    private float lowPassFilterFactor {
        get { return  accelerometerUpdateInterval / lowPassKernelWidthInSeconds; }
    }

    private float shakeDetectionThreshold = 2.0f;
    private Vector3 lowPassValue = Vector3.zero;

    void Start () {
        // Squared once so it can be compared with sqrMagnitude: 2 becomes 4.
        shakeDetectionThreshold *= shakeDetectionThreshold;
        lowPassValue = Input.acceleration;
    }

    void Update() {
        long sensorTime = (int)(Time.realtimeSinceStartup * 1000);

        // シェイク計測時間外ならリセット
        if (sensorTime - lastAccess >= SHAKE_TIMEOUT) {
            timer = 0;
        }

        acceleration = Input.acceleration;
        // The factor is 1/60 divided by 1, about 0.017, so the filtered value moves slowly toward
        // each new reading.
        lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
        deltaAcceleration = acceleration - lowPassValue;

        if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold) {
            lastAccess = (int)(Time.realtimeSinceStartup * 1000);
            timer += Time.deltaTime;
        }

        if (timer > DeadByDeviceSwingManager.SWING_DEVICE_SECONDS) {
            timer = 0;
            BaseGameOverSuddenManager<DeadByDeviceSwingManager>.Instance.TryDead();
        }
    }
}
