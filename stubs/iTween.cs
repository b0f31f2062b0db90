// Replacement for the iTween tweening library: MoveAdd, MoveTo and ScaleAdd move or scale a GameObject
// evenly over the given seconds, one step each frame. A call that repeats a tween still running on the
// same object (same kind, same amount) does not start it again.
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Vector3 amount;
	Vector3 left;
	float timeLeft;

	static void Begin(GameObject target, string kind, Vector3 amount, float time)
	{
		foreach (Component c in target.components)
		{
			iTween running = c as iTween;
			if (running && running.kind == kind && running.amount == amount)
				return;
		}
		iTween tween = (iTween)target.AddComponent(typeof(iTween));
		tween.kind = kind;
		tween.amount = amount;
		tween.left = amount;
		tween.timeLeft = time;
	}

	public static void MoveAdd(GameObject target, Vector3 amount, float time)
	{
		Begin(target, "MoveAdd", amount, time);
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Begin(target, "MoveTo", position, time);
	}

	public static void ScaleAdd(GameObject target, Vector3 amount, float time)
	{
		Begin(target, "ScaleAdd", amount, time);
	}

	void Update()
	{
		float share = timeLeft <= Time.deltaTime ? 1 : Time.deltaTime / timeLeft;
		timeLeft -= Time.deltaTime;
		if (kind == "MoveTo")
			left = amount - transform.position;
		Vector3 step = left * share;
		left = left - step;
		if (kind == "ScaleAdd")
			transform.localScale = transform.localScale + step;
		else
			transform.Translate(step, kind == "MoveTo" ? Space.World : Space.Self);
		if (share >= 1)
			Destroy(this);
	}
}
