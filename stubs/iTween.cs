// Replacement for the iTween tweening library: MoveAdd, MoveTo and ScaleAdd move or scale a GameObject
// evenly over the given seconds, one step each frame.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 moveLeft;
	Vector3 scaleLeft;
	Vector3? target;
	float timeLeft;

	static iTween Begin(GameObject target, float time)
	{
		iTween tween = (iTween)target.AddComponent(typeof(iTween));
		tween.timeLeft = time;
		return tween;
	}

	public static void MoveAdd(GameObject target, Vector3 amount, float time)
	{
		Begin(target, time).moveLeft = amount;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Begin(target, time).target = position;
	}

	public static void ScaleAdd(GameObject target, Vector3 amount, float time)
	{
		Begin(target, time).scaleLeft = amount;
	}

	void Update()
	{
		float share = timeLeft <= Time.deltaTime ? 1 : Time.deltaTime / timeLeft;
		timeLeft -= Time.deltaTime;
		if (target.HasValue)
			moveLeft = target.Value - transform.position;
		Vector3 move = moveLeft * share;
		Vector3 grow = scaleLeft * share;
		transform.Translate(move, target.HasValue ? Space.World : Space.Self);
		transform.localScale = transform.localScale + grow;
		moveLeft = moveLeft - move;
		scaleLeft = scaleLeft - grow;
		if (share >= 1)
			Destroy(this);
	}
}
