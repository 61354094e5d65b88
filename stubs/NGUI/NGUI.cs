// A small working replacement of the NGUI add-on: the widgets the scripts read and write, and the
// position and scale tweens, which move their object frame by frame.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIButton : MonoBehaviour
{
}

public class UIImageButton : MonoBehaviour
{
	public string normalSprite, pressedSprite, hoverSprite;
}

public class UIPopupList : MonoBehaviour
{
}

public class UIAnchor : MonoBehaviour
{
}

// Plays while enabled, from the start to the end over its duration, then disables itself.
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	float factor;
	bool forward = true;

	public void Reset()
	{
		factor = forward ? 0 : 1;
	}

	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	void Update()
	{
		factor = Mathf.Clamp(factor + (forward ? 1 : -1) * Time.deltaTime / duration, 0, 1);
		Sample(factor);
		if (factor == (forward ? 1 : 0))
			enabled = false;
	}

	protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float factor)
	{
		transform.localPosition = from + (to - from) * factor;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to;

	public void Play()
	{
		Play(true);
	}

	protected override void Sample(float factor)
	{
		transform.localScale = from + (to - from) * factor;
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}
