/*
 * Runs a SliderJoint2D motor back and forth. Whenever the body's speed drops under 0.1, such as
 * when the joint holds it at a limit, the motor speed's sign is flipped and reapplied.
 */
using UnityEngine;

public class SlidingPlatformController : MonoBehaviour
{
    [SerializeField]float speed;
    SliderJoint2D slider;
    Rigidbody2D rb;
    private void Start()
    {
       slider=GetComponent<SliderJoint2D>();
       rb=GetComponent<Rigidbody2D>();
        slider.useMotor = true;


    }

    private void Update()
    {
        if (rb.linearVelocity.magnitude < 0.1 ) 
        {
            speed *=-1;
            Movement();
            
        }

        
        
    }
    private void Movement()
    {
        // JointMotor2D is a struct, so it is copied, edited and assigned back for the new speed to
        // take effect.
        JointMotor2D motor=slider.motor;
        motor.motorSpeed = speed;
        slider.motor = motor;

    }
}
