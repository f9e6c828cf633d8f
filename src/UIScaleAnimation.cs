/*
 * Gives a UI object a pop-in scale. Awake and close/OnDisable set it to zero scale and inactive.
 * Each enable starts a TweenScale to full size, 0.2 s long after a 0.2 s delay, on a curve that
 * overshoots to 1.2 at 70%.
 */
using UnityEngine;

public class UIScaleAnimation : MonoBehaviour{
	private float duration = .2f;
	private float startDelay = .2f;
	private Vector3 scaleTo = new Vector3(1f, 1f, 1f);
	private AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(.7f, 1.2f, 1f, 1f), new Keyframe(1f, 1f, 1f, 0f));
	
	private void Awake () {
		setDisable ();
	}

	void OnEnable(){
		open ();
	}

	void OnDisable(){
		close ();
	}

	void open(){
		init ();
	}

	void init(){
		TweenScale tween = TweenScale.Begin (this.gameObject, duration, scaleTo);
		tween.duration = duration;
		tween.delay = startDelay;
		tween.animationCurve = animationCurve;
	}

	public void close(){
		setDisable ();
	}

	private void setDisable(){
		this.gameObject.transform.localScale = new Vector3(0, 0, 0);
		this.gameObject.SetActive (false);
	}
}
