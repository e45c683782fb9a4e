/*
 * Spins the barrels at a speed set by spin-up progress. While Firing is set, a timer climbs to
 * SpinUpTime, and the shell and muzzle effects start once it is full. When Firing is cleared, the
 * effects stop at once and the timer falls back, so the barrels slow down gradually rather than
 * halting.
 */
using UnityEngine;

public class MiniGunRotation : MonoBehaviour
{

    public Transform Barrels;

    //an amount to rotate the miniGun when firing
    public float MaxSpinRate = 1500.0f;
    public float SpinUpTime = 2.0f;
    /// <summary>
    /// Ranges from 0 to SpinUpTime, and its fraction of SpinUpTime scales the spin speed.
    /// </summary>
    private float SpinUpTimer = 0.0f;

    //a bool to know when to fire
    public bool Firing = false;
    float theta;
    public ParticleSystem FxShells;
    public ParticleSystem FxMuzzle;
    /// <summary>
    /// True while the effects are running, so Play and Stop are each called only once per change.
    /// </summary>
    bool playing;
    RaycastHit hit;
    Ray ray;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
       

        if (Firing == true)
        {
            //spin up time
            SpinUpTimer += Time.deltaTime;
            // The clamp caps the speed at MaxSpinRate and stops the timer from growing while
            // firing is held.
            SpinUpTimer = Mathf.Clamp(SpinUpTimer, 0.0f, SpinUpTime);

            if (SpinUpTimer >= SpinUpTime && playing == false)
            {
                playing = true;

                if (FxShells != null)
                {
                    FxShells.Play();

                }
                if (FxMuzzle != null)
                {
                    FxMuzzle.Play();

                }
            }
        }
        else
        {
            //spindown:         
            SpinUpTimer -= Time.deltaTime;
            SpinUpTimer = Mathf.Clamp(SpinUpTimer, 0.0f, SpinUpTime);


            // Firing is already false in this branch, so only playing decides whether the effects
            // are stopped.
            if (Firing == false && playing== true)
            {
                playing = false;

                if (FxShells != null)
                {
                    FxShells.Stop();

                }
                if (FxMuzzle != null)
                {
                    FxMuzzle.Stop();
                }
            }
        }

        // Degrees for this frame: with SpinUpTime 2, a timer of 1 and MaxSpinRate 1500, the
        // barrels turn at 750 degrees per second times deltaTime.
        theta = ((SpinUpTimer / SpinUpTime) * MaxSpinRate * Time.deltaTime);

        //rotate the barrels
        Barrels.transform.Rotate(0.0f, 0.0f, theta);
    }
}
