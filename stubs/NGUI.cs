// Stand-in for the NGUI interface kit: widgets (labels, sprites, progress and scroll bars),
// position and rotation tweens, event delegates, NGUITools and Localization.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100, height = 100;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
}

public class UIProgressBar : MonoBehaviour
{
    public float value;
}

public class UIScrollBar : UIProgressBar
{
}

/// <summary>
/// Moves from `from` to `to` over duration seconds, after delay seconds, frame by frame, then
/// disables itself.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public float delay;
    public float duration = 1;
    float factor, startTime;
    bool begun;
    bool forward = true;

    public void PlayForward() => Play(true);
    public void Play(bool forward)
    {
        this.forward = forward;
        enabled = true;
    }
    public void ResetToBeginning()
    {
        begun = false;
        factor = forward ? 0 : 1;
        Sample(factor);
    }
    void Update()
    {
        if (!begun) { begun = true; startTime = Time.time + delay; }
        if (Time.time < startTime) return;
        factor = System.Math.Clamp(factor + (forward ? 1 : -1) * Time.deltaTime / duration, 0, 1);
        Sample(factor);
        if (factor == (forward ? 1 : 0)) enabled = false;
    }
    protected abstract void Sample(float f);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float f) => transform.localPosition = Vector3.Lerp(from, to, f);
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float f) => transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f));
}

/// <summary>One callback of a list set on a button.</summary>
public class EventDelegate
{
    public delegate void Callback();
    readonly Callback call;
    public EventDelegate(Callback call) { this.call = call; }
    public static void Execute(List<EventDelegate> list)
    {
        foreach (var d in list.ToList()) d.call();
    }
}

public static class NGUITools
{
    public static Camera FindCameraForLayer(int layer) => Engine.Live<Camera>().FirstOrDefault(c => (c.cullingMask & (1 << layer)) != 0);
}

/// <summary>No language data ships: a key is its own text.</summary>
public static class Localization
{
    public static string Get(string key) => key;
}
