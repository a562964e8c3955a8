using UnityEngine;

public class ZoomButton : MonoBehaviour
{

  public UISprite sprite;
  public bool Zoom; // is it zoomed in or not
  // Use this for initialization
  void Start()
  {
    PlayerPrefs.SetInt("ZoomInOut", 0);
  }

  void OnClick()
  {

    // The toggle is ignored unless ViewSelect has marked the current view zoomable.
    if (PlayerPrefs.GetInt("Zoom") == 1) // only if it is said to be "zoomable"
    {
      Zoom = !Zoom;
      if (!Zoom) //if it is zoomed in, zoom out
      {
        PlayerPrefs.SetInt("ZoomInOut", 0);
      }
      else
      {
        PlayerPrefs.SetInt("ZoomInOut", 1);
      }

    }
  }


  /// <summary>
  /// The icon follows ZoomInOut every frame, so it also reflects changes made by ViewSelect.
  /// </summary>
  void Update()
  {
    if (PlayerPrefs.GetInt("ZoomInOut") == 0)
    {
      sprite.spriteName = "magnifier+";
    }
    else
    {
      sprite.spriteName = "magnifier-";
    }
  }
}
