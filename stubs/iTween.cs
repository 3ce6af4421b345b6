// Replacement for the iTween animation library: the calls the game makes. Each adds an iTween component
// that changes its target over `time` seconds of game time, by the change of its curve each frame,
// so tweens on one object add up. A kind the target is already running is not started twice.
using System;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	string kind;
	Vector3 amount;
	float time, done;

	public static void Init(GameObject target) { }
	public static void MoveBy(GameObject target, Vector3 amount, float time) => Add(target, "move", amount, time);
	public static void PunchScale(GameObject target, Vector3 amount, float time) => Add(target, "scale", amount, time);
	public static void PunchPosition(GameObject target, Vector3 amount, float time) => Add(target, "position", amount, time);
	public static void PunchRotation(GameObject target, Vector3 amount, float time) => Add(target, "rotation", amount, time);

	static void Add(GameObject target, string kind, Vector3 amount, float time) {
		if (target.GetComponentsInChildren<iTween>().Any(t => t.kind == kind)) return;
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.amount = amount;
		tween.time = time;
	}

	void Update() {
		var last = Curve();
		done = Math.Min(done + Time.deltaTime, time);
		var change = amount * (Curve() - last);
		if (kind == "scale") transform.localScale += change;
		else if (kind == "rotation") transform.rotation.eulerAngles += change;
		else transform.position += change;
		if (done >= time) Destroy(this);
	}

	// MoveBy goes straight to its end; a punch swings back and forth, dying away to where it began.
	float Curve() {
		var t = done / time;
		return kind == "move" ? t : MathF.Sin(t * MathF.PI * 4) * (1 - t);
	}
}
