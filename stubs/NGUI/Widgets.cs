// A small working replacement for the NGUI 2 UI library (not NGUI itself): widgets, panels,
// buttons, slider, checkbox, table and drag cameras, with the members the game's scripts use.
// Nothing is drawn; the host's `show` command lists what would be visible.
using System.Linq;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
	public virtual void MarkAsChanged() { }

	/// <summary>Its alpha times the alpha of every panel above it.</summary>
	public float finalAlpha { get { return alpha * PanelAlpha(transform); } }

	/// <summary>The alpha of every panel on t and above it multiplied (a disabled panel draws nothing).</summary>
	public static float PanelAlpha(Transform t)
	{
		float a = 1;
		for (; t != null; t = t.parent)
			foreach (UIPanel p in t.gameObject.GetComponents<UIPanel>()) a *= p.enabled ? p.alpha : 0;
		return a;
	}
}

public class UILabel : UIWidget
{
	string mText = "";
	/// <summary>A null text is kept as "".</summary>
	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

/// <summary>Switches its target sprite between normal, pressed and disabled; isEnabled switches its collider.</summary>
public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite = "", pressedSprite = "", disabledSprite = "";

	public bool isEnabled
	{
		get { Collider c = collider; return c != null && c.enabled; }
		set
		{
			Collider c = collider;
			if (c != null) c.enabled = value;
			UpdateImage();
		}
	}

	void OnEnable() { UpdateImage(); }

	void UpdateImage()
	{
		if (target == null) return;
		target.spriteName = isEnabled ? normalSprite : (string.IsNullOrEmpty(disabledSprite) ? normalSprite : disabledSprite);
	}

	void OnPress(bool pressed)
	{
		if (target != null && isEnabled) target.spriteName = pressed ? pressedSprite : normalSprite;
	}
}

/// <summary>sliderValue from 0 to 1; a change sends functionName (the value) to eventReceiver.</summary>
public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	public UISprite foreground;
	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			if (foreground != null) foreground.fillAmount = v;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName, v, SendMessageOptions.DontRequireReceiver);
		}
	}
}

/// <summary>A click toggles it; a change sends functionName (the state) to eventReceiver.</summary>
public class UICheckbox : MonoBehaviour
{
	public UISprite checkSprite;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	public bool startsChecked;
	/// <summary>The checkboxes under it with the same root are one choice: checking one unchecks the others, and a click does not uncheck.</summary>
	public Transform radioButtonRoot;
	bool mChecked;

	void Awake() { mChecked = startsChecked; Show(); }

	public bool isChecked
	{
		get { return mChecked; }
		set { if (value || radioButtonRoot == null) Set(value); }
	}

	void Set(bool value)
	{
		if (mChecked == value) return;
		if (value && radioButtonRoot != null)
			foreach (UICheckbox c in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
				if (c != this && c.radioButtonRoot == radioButtonRoot) c.Set(false);
		mChecked = value;
		Show();
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			eventReceiver.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
	}

	void Show() { if (checkSprite != null) checkSprite.alpha = mChecked ? 1 : 0; }

	void OnClick() { if (enabled) isChecked = !isChecked; }
}

/// <summary>Lays its active children out in a grid of columns, cellWidth by cellHeight.</summary>
public class UITable : MonoBehaviour
{
	public int columns;
	public float cellWidth = 100f, cellHeight = 100f;

	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform.Cast<Transform>().Where(t => t.gameObject.activeSelf))
		{
			int col = columns > 0 ? i % columns : i, row = columns > 0 ? i / columns : 0;
			child.localPosition = new Vector3(col * cellWidth, -row * cellHeight, 0);
			i++;
		}
	}
}

/// <summary>The camera of a scroll view; a drag moves it by the drag.</summary>
public class UIDraggableCamera : MonoBehaviour
{
	public Vector2 scale = Vector2.one;
	public void Drag(Vector2 delta) { transform.localPosition -= new Vector3(delta.x * scale.x, delta.y * scale.y, 0); }
}

/// <summary>Hands drags on its object to the draggable camera.</summary>
public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
	void OnDrag(Vector2 delta) { if (enabled && draggableCamera != null) draggableCamera.Drag(delta); }
}
