// Stand-in for NGUI (Tasharen's "Next-Gen UI" kit for Unity), not NGUI itself:
// only the members this project calls, written from their callers. Widgets hold their state; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public int width = 100;
	public int height = 100;

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public UIAtlas atlas;
}

public class UI2DSprite : UIWidget { }

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIPanel : MonoBehaviour
{
	[SerializeField] float mAlpha = 1f;
	public int depth;
	public Vector2 clipOffset;

	// Kept between 0 and 1, as NGUI does.
	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = value < 0f ? 0f : value > 1f ? 1f : value; }
	}
}

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;

	// Every line added so far, oldest first (for the host to read; nothing is rendered).
	public List<string> lines = new List<string>();

	public void Add(string text) { lines.Add(text); }
}

public class UIGrid : MonoBehaviour
{
	const float CellHeight = 200f;

	// Lays the active children out in order, one under the other.
	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf)
				continue;
			child.localPosition = new Vector3(0f, -CellHeight * i, child.localPosition.z);
			i++;
		}
	}
}

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] float mValue = 1f;

	// Kept between 0 and 1, as NGUI does.
	public float value
	{
		get { return mValue; }
		set { mValue = value < 0f ? 0f : value > 1f ? 1f : value; }
	}
}

public class UISlider : UIProgressBar { }

public class UIAtlas : MonoBehaviour { }

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}

public class UIDragObject : MonoBehaviour
{
	public enum DragEffect { None, Momentum, MomentumAndSpring }

	public Transform target;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
}

public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = "";
}

public class UI2DSpriteAnimation : MonoBehaviour { }

public class UIToggle : MonoBehaviour { }

public class UIScrollView : MonoBehaviour { }

public class TweenScale : MonoBehaviour
{
	// The tween ends at once: the object gets its end scale now.
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = go.GetComponent<TweenScale>();
		if (comp == null)
			comp = go.AddComponent<TweenScale>();
		go.transform.localScale = scale;
		return comp;
	}
}

public static class NGUITools
{
	// A copy of the prefab under the parent, at the parent's origin with no rotation and unit scale.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = new Vector3(0f, 0f, 0f);
			t.localEulerAngles = new Vector3(0f, 0f, 0f);
			t.localScale = new Vector3(1f, 1f, 1f);
		}
		return go;
	}

	// A GameObject leaves its parent at once (so a grid repositioned right after skips it);
	// the object itself goes at the end of the frame, as with Object.Destroy.
	public static void Destroy(Object obj)
	{
		if (obj == null)
			return;
		GameObject go = obj as GameObject;
		if (go != null)
			go.transform.Detach();
		Object.Destroy(obj);
	}
}

// No localization text is loaded here: Get answers the key itself.
public static class Localization
{
	public static string language { get; set; } = "English";

	public static string Get(string key) { return key; }
}
