/*
 * Each instance sits on one on-screen button, and its GameObject tag decides which movement flag a
 * press sets and a release clears. Every frame, Update applies the flags this instance holds: it
 * pitches rotateObject, slides Box, yaws MainObwerVagan and raises or lowers ForkLift, each within
 * fixed limits. Angles are read from localEulerAngles in the 0 to 360 range and converted to
 * signed values before the limits are tested.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TeleScopeRotation : MonoBehaviour,IPointerDownHandler ,IPointerUpHandler {
   
    /// <summary>
    /// Each flag stays true from pointer down to pointer up on this object.
    /// </summary>
    bool down,HeightUp,HeightDown, Left, Right, Up,ForkUp,ForkDown;
	public Transform rotateObject,Box,MainObwerVagan,ForkLift;
  
	
	// Use this for initialization
	void Start () {
        
	}
	



    /// <summary>
    /// An object whose tag matches none of these strings sets no flag.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (gameObject.tag == "Up")
        {
            Up = true;
        }
        if (gameObject.tag == "HeightUp")
        {
            HeightUp = true;
        }
        if (gameObject.tag == "HeightDown")
        {
            HeightDown = true;
        }
        if (gameObject.tag == "Down")
        {
            down = true;
        }
        if (gameObject.tag == "Left")
        {
            Left = true;
        }
        if (gameObject.tag == "Right")
        {
            Right = true;
        }

        if (gameObject.tag == "ForkUp")
        {
            ForkUp = true;
        }
        if (gameObject.tag == "ForkDown")
        {
            ForkDown = true;
        }
    }

    /// <summary>
    /// The EventSystem sends pointer up to the object that received the press, so a flag is cleared
    /// even if the finger slides off the button.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        if (gameObject.tag == "Up")
        {
            Up = false;
        }
        if (gameObject.tag == "HeightUp")
        {
            HeightUp = false;
        }
        if (gameObject.tag == "HeightDown")
        {
            HeightDown = false;
        }
        if (gameObject.tag == "Down")
        {
            down = false;
        }
        if (gameObject.tag == "Left")
        {
            Left = false;
        }
        if (gameObject.tag == "Right")
        {
            Right = false;
        }
        if (gameObject.tag == "ForkUp")
        {
            ForkUp = false;
        }
        if (gameObject.tag == "ForkDown")
        {
            ForkDown = false;
        }
    }

    void Update ()
    {
        float pitch = rotateObject.transform.localEulerAngles.x;
        // For example, a raw pitch of 350 becomes -10, which is still above -50, so Up may keep
        // tilting.
        pitch = (pitch > 180) ? pitch - 360 : pitch;
        if (Up)
        {
            if (pitch > -50)
            {
                // Steps 0.15 degrees per frame without deltaTime, so the turn speed follows the
                // frame rate.
                rotateObject.transform.localEulerAngles = new Vector3(rotateObject.transform.localEulerAngles.x - 0.15f, rotateObject.transform.localEulerAngles.y, rotateObject.transform.localEulerAngles.z);
            }
        }
        if (down)
        {
            // Tested on the signed value like the other limits; -5 is 355 on the raw scale.
            if (pitch <= -5)
            {
                rotateObject.transform.localEulerAngles = new Vector3(rotateObject.transform.localEulerAngles.x + 0.15f, rotateObject.transform.localEulerAngles.y, rotateObject.transform.localEulerAngles.z);
            }
        }
        if (HeightUp)
        {
            
            // Moves Box 1 unit per second along its own forward axis while its local x stays above
            // -3.5.
            if (Box.transform.localPosition.x > -3.5)
            {
                Box.transform.Translate(Vector3.forward * 1 * Time.deltaTime, Space.Self);
            }
        }
        if (HeightDown)
        {
            // Moves back while local x is below -1.52.
            if (Box.transform.localPosition.x < -1.52)
            {
                Box.transform.Translate(-Vector3.forward * 1 * Time.deltaTime);
            }
        }
        float yaw = MainObwerVagan.transform.localEulerAngles.y;
        // Yaw is converted the same way, so the limits work as roughly -70 to 67 degrees.
        yaw = (yaw > 180) ? yaw - 360 : yaw;
        if (Right)
        {
            
            if (yaw < 67)
            {
            

                MainObwerVagan.transform.localEulerAngles = new Vector3(MainObwerVagan.transform.localEulerAngles.x, MainObwerVagan.transform.localEulerAngles.y + 0.15f, MainObwerVagan.transform.localEulerAngles.z);
            }
        }
        if (Left)
        {
            if (yaw > -70)
            {
        
                MainObwerVagan.transform.localEulerAngles = new Vector3(MainObwerVagan.transform.localEulerAngles.x, MainObwerVagan.transform.localEulerAngles.y - 0.15f, MainObwerVagan.transform.localEulerAngles.z);
            }
        }
        if (ForkUp)
        {
            // Rises 1 unit per second along world up while local y is below 255.
            if (ForkLift.transform.localPosition.y < 255f)
            {
                ForkLift.transform.Translate(Vector3.up * 1 * Time.deltaTime, Space.World);
                // Logs the world y on every frame of motion.
                print("come  " + ForkLift.transform.position.y);
            }
        }
        if (ForkDown)
        {
            // Lowers along world down and stops once local y reaches 18.11031.
            if (ForkLift.transform.localPosition.y > 18.11031f)
            {
                ForkLift.transform.Translate(-Vector3.up * 1 * Time.deltaTime, Space.World);
            }
        }
    }
}
