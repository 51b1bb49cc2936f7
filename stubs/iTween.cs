// Stand-in for the iTween tween library: each tween is a component that takes its object from the start
// value to the end value over the given time, linearly, then removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInExpo, easeOutExpo }

	public static class Defaults
	{
		/// <summary>
		/// Every tween in this stub runs linearly and this default is never read, whereas iTween
		/// eases each tween, by default with easeOutExpo.
		/// </summary>
		public static EaseType easeType = EaseType.linear;
	}

	Action<Vector3> apply;
	Vector3 from, to, punch;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	/// <summary>
	/// Only position, time and islocal are read here; keys iTween accepts such as delay or easetype
	/// are ignored.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		if (args.ContainsKey("islocal") && (bool)args["islocal"]) Tween(target, v => t.localPosition = v, t.localPosition, (Vector3)args["position"], Convert.ToSingle(args["time"]));
		else Tween(target, v => t.position = v, t.position, (Vector3)args["position"], Convert.ToSingle(args["time"]));
	}
	public static void MoveFrom(GameObject target, Vector3 position, float time) { Transform t = target.transform; Tween(target, v => t.position = v, position, t.position, time); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Transform t = target.transform; Tween(target, v => t.localScale = v, t.localScale, scale, time); }
	public static void ScaleFrom(GameObject target, Vector3 scale, float time) { Transform t = target.transform; Tween(target, v => t.localScale = v, scale, t.localScale, time); }
	public static void RotateFrom(GameObject target, Vector3 rotation, float time) { Transform t = target.transform; Tween(target, v => t.localEulerAngles = v, rotation, t.localEulerAngles, time); }
	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		Transform t = target.transform;
		Tween(target, v => t.localScale = v, t.localScale, t.localScale, time).punch = amount;
	}

	static iTween Tween(GameObject target, Action<Vector3> apply, Vector3 from, Vector3 to, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.apply = apply;
		tween.from = from;
		tween.to = to;
		tween.time = time;
		apply(from);
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float done = Math.Min(1f, elapsed / time);
		apply(from + (to - from) * done + punch * (float)Math.Sin(Math.PI * done));
		if (done < 1f) return;
		apply(to);
		Destroy(this);
	}
}
