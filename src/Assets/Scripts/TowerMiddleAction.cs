/*
 * Drops the middle tower segment when UnderDie runs: physics takes over for one second, then it is
 * made kinematic, set to y 1 and unfrozen.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TowerMiddleAction : MonoBehaviour
{
	public Rigidbody rigidB;	//Rigitbody
	public BoxCollider boxCollider;

	public virtual void Update(){
	}

	public virtual IEnumerator UnderDie(){
		rigidB.isKinematic = false;	//Rigitbody
		boxCollider.isTrigger = false;	//コライダー非表示

		yield return new WaitForSeconds(1);
		rigidB.isKinematic = true;	//Rigitbody
		boxCollider.isTrigger = true;
		yield return new WaitForSeconds(0.1f);
		Vector3 v = transform.position;
		v.y = 1;
		transform.position = v;
		rigidB.freezeRotation = false;
	}
}
