/*
 * Each frame, sets the UIRoot's manual height according to screen orientation.
 */
using UnityEngine;

[RequireComponent(typeof(UIRoot))]
public class UIRootAdjustment : MonoBehaviour
{
  private UIRoot mRoot;

  public int targetHeight = 720;

  private void Awake()
  {
    mRoot = GetComponent<UIRoot>();
  }

  private void Update()
  {
    if (Screen.width > Screen.height)
    {
      mRoot.manualHeight = targetHeight;
    }
    else
    {
      // In portrait, the height scales by height over width: for example, a 1080x1920 screen gives
      // 720*1920/1080 = 1280.
      mRoot.manualHeight = Mathf.RoundToInt(targetHeight * ((float)Screen.height / (float)Screen.width));
    }
  }
}
