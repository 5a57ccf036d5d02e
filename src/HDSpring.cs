/*
 * Moves a GameObject's local position toward a target each frame with NGUI's spring interpolation,
 * then snaps to it and disables itself. Begin sets up and enables the component, Update drives it,
 * and onFinished runs with the static current pointing at the finishing spring.
 */
using UnityEngine;
[AddComponentMenu("HDSpring")]
public class HDSpring : MonoBehaviour
{
	public static HDSpring current;
	public delegate void OnFinished ();
	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public HDSpring.OnFinished onFinished;
	private Transform mTrans;
	private void Start ()
	{
		this.mTrans = base.transform;
	}
	private void Update ()
	{
		this.AdvanceTowardsPosition ();
	}
	protected virtual void AdvanceTowardsPosition ()
	{
		float deltaTime = RealTime.deltaTime;
		bool finished = false;
		Vector3 pos = NGUIMath.SpringLerp (this.mTrans.localPosition, this.target, this.strength, deltaTime);
		// A squared distance below 0.01 means within 0.1 units. The position then snaps exactly
		// onto the target.
		if ((pos - this.target).sqrMagnitude < 0.01f) {
			pos = this.target;
			base.enabled = false;
			finished = true;
		}
		this.mTrans.localPosition = pos;
		if (finished && this.onFinished != null) {
			HDSpring.current = this;
			this.onFinished ();
			HDSpring.current = null;
		}
	}
	public static HDSpring Begin (GameObject go, Vector3 pos, float strength)
	{ 
		HDSpring sp = go.GetComponent<HDSpring> ();
		if (sp == null) {
			sp = go.AddComponent<HDSpring> ();
		}
		sp.target = pos;
		sp.strength = strength;
		// Begin clears any earlier callback, so callers must assign onFinished after it returns.
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
