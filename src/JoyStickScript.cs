/*
 * InputX (steering) and InputZ (throttle and brake) are static, shared axis values. The press
 * methods add deltaTime times the given value to an axis while it is inside (-1, 1); on release,
 * Update eases the axis back toward 0.
 */
using UnityEngine;

public class JoyStickScript : MonoBehaviour
{

    //For control Object    
    public static float InputX = 0;
    public static float InputZ;
    public bool sidePress;
    public bool movePress;

    public void Update()
    {

        //for side control
        if (!sidePress)
        {
            InputX = Mathf.Lerp(InputX, 0, Time.deltaTime * 3);
        }

        //for  acceleration and brake
        if (!movePress)
        {
            InputZ = Mathf.Lerp(InputZ, 0, Time.deltaTime * 3);
        }
    }

    public void LeftRightPress(float i)
    {

        //for side control
        sidePress = true;
        // The bound is checked before adding, so 0.99 plus a 60 fps step of about 0.0167 ends near
        // 1.007 and then stops.
        if (InputX < 1.0 && InputX > -1.0)
        {
            InputX += Time.deltaTime * i;
        }
    }
    public void LeftRightUp()
    {
        sidePress = false;
    }

    public void AccBreakPress(float i)
    {

        //for  acceleration and brake
        movePress = true;
        if (InputZ < 1.0 && InputZ > -1.0)
        {
            InputZ += Time.deltaTime * i;
        }

    }
    public void AccBreakUp()
    {
        movePress = false;
    }


}
