using System;
using UnityEngine;

[Serializable]
public partial class ResolutionFixer : MonoBehaviour
{
    /// <summary>
    /// Runs once when the scene starts. Each enabled flag applies in turn, so enabling several of
    /// them compounds their scale and position changes.
    /// </summary>
    public void Start()
    {
        // -1 is Unity's never-sleep value.
        Screen.sleepTimeout = -1;
        HeightStore = Screen.height;
        WidthStore = Screen.width;
        // Example: 2400x1080 with WorkingYorRatio 9 and WorkingXorRatio 16 gives 21600/17280 =
        // 1.25. A zero ratio field makes these divisions produce infinity or NaN.
        ratiox = Screen.width * WorkingYorRatio;
        ratioy = Screen.height * WorkingXorRatio;
        if (ChangeX)
        {
            float x = transform.localScale.x * ratiox / ratioy;
            Vector3 _vector3 = transform.localScale;
            _vector3.x = x;
            transform.localScale = _vector3;
            // Distance is measured from the camera, so objects spread apart or close in around it.
            // Example: a distance of 4 becomes 5, moving the object by +1.
            this.xdistance = transform.position.x - this.MainCamera.position.x;
            this.newxdistance = this.xdistance * (this.ratiox / this.ratioy);
            float x_1 = transform.position.x + (this.newxdistance - this.xdistance);
            Vector3 _vector3_1 = transform.position;
            _vector3_1.x = x_1;
            transform.position = _vector3_1;
        }

        if (ChangeY)
        {
            float y = transform.localScale.y * ratioy / ratiox;
            Vector3 _vector3 = transform.localScale;
            _vector3.y = y;
            transform.localScale = _vector3;
            // Reuses the x fields to hold the y distance.
            this.xdistance = transform.position.y - this.MainCamera.position.y;
            this.newxdistance = this.xdistance * (this.ratioy / this.ratiox);
            float y_1 = transform.position.y + (this.newxdistance - this.xdistance);
            Vector3 _vector3_1 = transform.position;
            _vector3_1.y = y_1;
            transform.position = _vector3_1;
        }

        if (ChangeXRotated)
        {
            // On a sideways object the local y axis lies along world x, so y is scaled.
            float y = transform.localScale.y * ratiox / ratioy;
            Vector3 _vector3 = transform.localScale;
            _vector3.y = y;
            transform.localScale = _vector3;
            this.xdistance = transform.position.x - this.MainCamera.position.x;
            this.newxdistance = this.xdistance * (this.ratiox / this.ratioy);
            float x = transform.position.x + (this.newxdistance - this.xdistance);
            Vector3 _vector3_1 = transform.position;
            _vector3_1.x = x;
            transform.position = _vector3_1;
        }

        if (ChangeYRotated)
        {
            float x = transform.localScale.x * ratioy / ratiox;
            Vector3 _vector3 = transform.localScale;
            _vector3.x = x;
            transform.localScale = _vector3;
            this.xdistance = transform.position.y - this.MainCamera.position.y;
            this.newxdistance = this.xdistance * (this.ratioy / this.ratiox);
            float y = transform.position.y + (this.newxdistance - this.xdistance);
            Vector3 _vector3_1 = transform.position;
            _vector3_1.y = y;
            transform.position = _vector3_1;
        }
    }

    public void Main()
    {
    }

    public ResolutionFixer()
    {
    }
}
