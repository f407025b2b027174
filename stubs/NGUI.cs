// Stand-in for NGUI's tweens: only what the scripts call. A tween plays on unscaled time, so a panel
// still opens while the game is paused; at its end it applies the end value, runs onFinished and
// disables itself.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;
	float direction = 1;

	public void PlayForward() { Play(1); }

	public void PlayReverse() { Play(-1); }

	void Play(float direction)
	{
		this.direction = direction;
		enabled = true;
	}

	void Update()
	{
		factor = Mathf.Lerp(0, 1, factor + direction * Time.unscaledDeltaTime / duration);
		Apply(factor);
		if (factor == (direction > 0 ? 1 : 0))
		{
			enabled = false;
			foreach (EventDelegate finished in onFinished.ToArray())
				finished.Execute();
		}
	}

	protected abstract void Apply(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Apply(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
	public Vector3 from, to = new Vector3(1, 1, 1);

	protected override void Apply(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class EventDelegate
{
	MonoBehaviour target;
	string method;

	public EventDelegate(MonoBehaviour target, string method)
	{
		this.target = target;
		this.method = method;
	}

	internal void Execute() { Host.Call(target, method); }
}
