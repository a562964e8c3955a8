using System;
using UnityEngine;

[Serializable]
public partial class ResolutionFixer : MonoBehaviour
{
    public void Start()
    {
        // Stops the device screen from dimming or sleeping for the whole app, not just this
        // object.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        HeightStore = Screen.height;
        WidthStore = Screen.width;
        // Cross-multiplies to compare the screen's aspect with the working one: for 16 by 9 on
        // 1920 by 1080, both products are 17280, so ratiox / ratioy is 1 and nothing changes.
        ratiox = Screen.width * WorkingYorRatio;
        ratioy = Screen.height * WorkingXorRatio;
        if (ChangeX)
        {
            // Stretches width by the aspect factor, then moves the object so its horizontal offset
            // from the camera scales too: offset 2 with factor 1.2 becomes 2.4, a shift of 0.4.
            Vector3 scale = transform.localScale;
            scale.x = scale.x * ratiox / ratioy;
            transform.localScale = scale;
            this.xdistance = transform.position.x - this.MainCamera.position.x;
            this.newxdistance = this.xdistance * (this.ratiox / this.ratioy);
            Vector3 position = transform.position;
            position.x += this.newxdistance - this.xdistance;
            transform.position = position;
        }

        if (ChangeY)
        {
            // Vertical counterpart using the inverse factor; the xdistance fields are reused for
            // the y offset.
            Vector3 scale = transform.localScale;
            scale.y = scale.y * ratioy / ratiox;
            transform.localScale = scale;
            this.xdistance = transform.position.y - this.MainCamera.position.y;
            this.newxdistance = this.xdistance * (this.ratioy / this.ratiox);
            Vector3 position = transform.position;
            position.y += this.newxdistance - this.xdistance;
            transform.position = position;
        }

        // For sideways objects, local y scale follows the horizontal factor while the offset moves
        // along world x.
        if (ChangeXRotated)
        {
            Vector3 scale = transform.localScale;
            scale.y = scale.y * ratiox / ratioy;
            transform.localScale = scale;
            this.xdistance = transform.position.x - this.MainCamera.position.x;
            this.newxdistance = this.xdistance * (this.ratiox / this.ratioy);
            Vector3 position = transform.position;
            position.x += this.newxdistance - this.xdistance;
            transform.position = position;
        }

        // Flags are checked independently, so several can stack, each reading the transform the
        // previous one left.
        if (ChangeYRotated)
        {
            Vector3 scale = transform.localScale;
            scale.x = scale.x * ratioy / ratiox;
            transform.localScale = scale;
            this.xdistance = transform.position.y - this.MainCamera.position.y;
            this.newxdistance = this.xdistance * (this.ratioy / this.ratiox);
            Vector3 position = transform.position;
            position.y += this.newxdistance - this.xdistance;
            transform.position = position;
        }
    }
}
