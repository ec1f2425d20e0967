// Stand-in for the NGUI package, which is not here: a label's text, a sprite's name and colour,
// and the scale and position tweens, with only the members the game's scripts call.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour {
    public string text = "";
}

public class UISprite : MonoBehaviour {
    public string spriteName = "";
    public Color color = Color.white;
}

/// <summary>Moves its factor from 0 to 1 (Play) or back (PlayReverse) over duration seconds.</summary>
public abstract class UITweener : MonoBehaviour {
    public float duration = 1f;
    float factor;
    int direction;

    public void ResetToBeginning() { factor = 0; sample(0); }
    public void Play() { direction = 1; }
    public void PlayReverse() { direction = -1; }
    public void Update() {
        if (direction == 0) return;
        factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0f, 1f);
        sample(factor);
    }
    protected abstract void sample(float f);
}

public class TweenScale : UITweener {
    public Vector3 from, to;
    protected override void sample(float f) { transform.localScale = from + (to - from) * f; }
}

public class TweenPosition : UITweener {
    public Vector3 from, to;
    protected override void sample(float f) { transform.localPosition = from + (to - from) * f; }
}
