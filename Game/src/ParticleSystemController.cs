using UnityEngine;

/// <summary>
/// Alternates random active and waiting phases and raises smoke emission when the device tilt
/// exceeds a threshold, easing back toward a floor.
/// </summary>
public class ParticleSystemController : MonoBehaviour
{
	public float accEmision;
	public float accEmisionMax;
	public float accEmisionDamper;
	public float accEmisionMin;
	public float accTreshold;
	public float randomDurationMin;
	public float randomDurationMax;
	public float randomWaitMin;
	public float randomWaitMax;

    private float mCurrentAccelorometerEmision;
    private float mTimeToSwitchState;
    private bool mActiveState = true;

    public void Update()
    {
        if (particleSystem != null) {
            updateTimes();
            updateAccelerometerValues();
            updateEmissionValues();
        }
    }

    private void setRandomActiveTimes()
    {
        // it's time to switch the state
        float currentTime = Time.realtimeSinceStartup;
        float nextTime = 0;

        // Starts true, so the first call enters the waiting phase.
        mActiveState = !mActiveState;

        // depending on the new state we calculate the time till the next state
        if (mActiveState) {
            // time the system is active
            nextTime = Random.Range(randomDurationMin, randomDurationMax);

            // we don't want to start with an nearly nonvisible effect, so we force a minimum value
            if (mCurrentAccelorometerEmision < randomDurationMin) {
                mCurrentAccelorometerEmision = randomDurationMin;
            }
        }
        else {
            // time the system is not active, wait till we change the state
            nextTime = Random.Range(randomWaitMin, randomWaitMax);
        }

        // get the time when the system should changed the state
        mTimeToSwitchState = currentTime + nextTime;
    }

    private void updateTimes()
    {
        // Zero means not yet scheduled, so the first frame starts the cycle.
        if (mTimeToSwitchState == 0 || Time.realtimeSinceStartup > mTimeToSwitchState) {
            setRandomActiveTimes();
        }
    }

    private void updateAccelerometerValues()
    {
        bool emissionBySensorChange = false;

        if (Input.acceleration.z > accTreshold) {
            emissionBySensorChange = true;
        }

        if (emissionBySensorChange) {
            // Added every frame the threshold is exceeded, capped at accEmisionMax.
            mCurrentAccelorometerEmision+= accEmision;
            mCurrentAccelorometerEmision = Mathf.Min(mCurrentAccelorometerEmision, accEmisionMax);
        }
    }

    private void updateEmissionValues()
    {
        if (particleSystem != null) {
            // if the system is in the inactive part the smoke emission is minimal
            float minEmission = 0;

            if (mActiveState) {
                minEmission = accEmisionMin;
            }

            // update the emission
            if (mCurrentAccelorometerEmision != minEmission) {
                // Moves a fraction accEmisionDamper of the gap each frame: from 10 toward 2 with
                // damper 0.5 gives 6, then 4.
                mCurrentAccelorometerEmision = mCurrentAccelorometerEmision + (minEmission-mCurrentAccelorometerEmision) * accEmisionDamper;
                particleSystem.emissionRate = mCurrentAccelorometerEmision;
            }
        }
    }
}
