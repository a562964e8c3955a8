using UnityEngine;

public partial class ResolutionFixer
{
    // Screen size read in Start.
    public int HeightStore;
    public int WidthStore;

    // The aspect ratio the scene was laid out for, e.g. 16 (x) by 9 (y).
    public float WorkingXorRatio;
    public float WorkingYorRatio;

    // Screen.width * WorkingYorRatio and Screen.height * WorkingXorRatio.
    public float ratiox;
    public float ratioy;

    // Which corrections Start applies to this object.
    public bool ChangeX;
    public bool ChangeY;
    public bool ChangeXRotated;
    public bool ChangeYRotated;

    // Distances are measured from this camera.
    public Transform MainCamera;
    public float xdistance;
    public float newxdistance;
}
