/*
 * An enemy steers toward the object tagged Player on each physics step, explodes on contact to
 * damage it, and loses hit points to Shoot0 and Shoot1 triggers. Trigger handlers pass damage to
 * the ApplyDamage coroutine, which either shakes the enemy with Vib or runs a timed death sequence
 * that ends in Die. deathFlag, taoreFlag and dead are shared by FixedUpdate, the coroutine and
 * Die: deathFlag stops movement, taoreFlag starts the tipping rotation, and dead lets Die run only
 * once. Being within 5 units of the player sets static flags on TextureChange.
 */
using System;
using UnityEngine;

[Serializable]
public class enemybehavier : MonoBehaviour
{
    private Transform target;
    public int attackDamage = 1;
    public float moveSpeed = 1f;
    public float extraSpeed;
    private bool deathFlag;
    public int hitPoints = 3;
    private CameraRect cameraRect;
    public Rigidbody rigidB;
    public BoxCollider boxCollider;
    private bool dead;
    public Transform fireParticle;
    public Transform selfBombParticle;
    public AudioClip selfBomb;
    public AudioClip bomb;
    public AudioClip goton;
    public AudioClip hit0;
    public AudioClip hit1;
    public AudioClip spawn;
    private bool taoreFlag;
    private int random;
    private object distantToPlayer;

    public virtual void Start()
    {
        target = GameObject.FindWithTag("Player").transform;
        cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));
        if (spawn) audio.PlayOneShot(spawn);
        // extraSpeed is added once, at start, and only when StageSelect.buttonOnFlag is 2.
        if (StageSelect.buttonOnFlag == 2) moveSpeed = moveSpeed + extraSpeed;
    }

    public virtual void FixedUpdate()
    {
        if (!deathFlag)
        {
            // The look point uses the enemy's own height, so it turns only about the vertical
            // axis.
            transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
            transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
            // The distance is stored boxed and stops updating once deathFlag is set, so the death
            // code reads the last value measured while moving.
            distantToPlayer = Vector3.Distance(transform.position, target.position);
            if ((Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))) TextureChange.aseFlag = true;
        }
        if (taoreFlag) {
            // random comes from ApplyDamage; a value of 9 tips the enemy one way, and every other
            // value tips it the opposite way.
            if (random != 9) transform.Rotate(Vector3.left * Time.deltaTime * 90);
            else transform.Rotate(Vector3.right * Time.deltaTime * 90);
        }
        // When gameSetFlag is set, each enemy goes through Die, which also counts toward the
        // score.
        if (PlayerDamage.gameSetFlag) Die();
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // The deathFlag check keeps an enemy that is already dying from exploding on the player.
        if (other.tag == "Player" && !deathFlag)
        {
            audio.PlayOneShot(selfBomb);
            Instantiate(selfBombParticle, transform.position, transform.rotation);
            UnityScript.Lang.UnityRuntimeServices.Invoke(other.GetComponent(typeof(PlayerDamage)), "ApplyDamage", new System.Object[] { attackDamage }, typeof(MonoBehaviour));
            TextureChange.aseFlag = false;
            Die();
        }
        if (other.tag == "Shoot0") StartCoroutine_Auto(ApplyDamage(ShootMove0.shootDamage, 0));
        if (other.tag == "Shoot1") StartCoroutine_Auto(ApplyDamage(ShootMove1.shootDamage, 1));
    }

    public virtual void OnTriggerStay(Collider other)
    {
        if (other.tag == "Obstacle")
        {
            object obstacle = other.GetComponent(typeof(Transform));
            // offsetX is positive when the enemy is at a larger x than the obstacle.
            object offsetX = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", transform.position.x, UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(obstacle, "position"), "x"));
            float z = transform.position.z;
            // Moves along its own left when offsetX and z are both negative or both positive, and
            // along its own right otherwise; for example, offsetX -1 and z 2 go right.
            if ((Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", offsetX, 0)) && (z < 0) ||
                 (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", offsetX, 0))) && (!(z <= 0))))
                transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
            else transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
        }
    }

    public virtual System.Collections.IEnumerator ApplyDamage(int damage, int shootNo)
    {
        switch (shootNo)
        {
            case 0: audio.PlayOneShot(hit0); break;
            case 1: audio.PlayOneShot(hit1); break;
        }
        // Once hit points reach zero, later hits only play their sound and end here, so the death
        // sequence is not started again.
        if (hitPoints > 0) {
            // Example: 3 hit points and damage 1 leave 2, so Vib runs instead of the death branch.
            hitPoints = checked(hitPoints - damage);
            if (!dead && hitPoints <= 0)
            {
                if ((Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))) TextureChange.aseFlag = false;
                deathFlag = true;
                // Turning kinematic off and the trigger into a solid collider lets the forces and
                // rotation below act physically.
                rigidB.isKinematic = false;
                boxCollider.isTrigger = false;
                if (shootNo == 1)
                {
                    if ((Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))) {
                        TextureChange.laughFlag = true;
                        TextureChange.laughTimeStart = Time.time;
                    }
                    // Shot 1 launches the body up and backward, then pushes it down and back; this
                    // path waits 2.5 s before Die, against 2.05 s for the other path.
                    rigidbody.AddRelativeForce(0, 200, -310);
                    yield return new WaitForSeconds(1);
                    rigidbody.AddForce(0, -100, 0);
                    rigidbody.AddRelativeForce(0, 0, -100);
                    yield return new WaitForSeconds(.5f);
                }
                else
                {
                    // Random.value is scaled and truncated, so 0.93 gives 9.
                    random = (int)(UnityEngine.Random.value * 10);
                    taoreFlag = true;
                    yield return new WaitForSeconds(.55f);
                    audio.PlayOneShot(goton);
                    yield return new WaitForSeconds(.5f);
                }
                Instantiate(fireParticle, transform.position, transform.rotation);
                audio.PlayOneShot(bomb);
                yield return new WaitForSeconds(1);
                Die();
                dead = true;
            }
            else StartCoroutine_Auto(Vib());
        } else {
            yield break;
        }
    }

    public virtual System.Collections.IEnumerator Vib()
    {
        // The three moves add up to zero, so the shake leaves the enemy where it started.
        iTween.MoveAdd(gameObject, new Vector3(0.05f, 0, 0), 0.5f);
        yield return new WaitForSeconds(0.1f);
        iTween.MoveAdd(gameObject, new Vector3(-0.1f, 0, 0), 0.5f);
        yield return new WaitForSeconds(0.1f);
        iTween.MoveAdd(gameObject, new Vector3(0.05f, 0, 0), 0.5f);
        yield return new WaitForSeconds(0.1f);
    }

    public virtual void Die()
    {
        // The guard makes the enemy count and score change only once per enemy.
        if (dead) return;
        dead = true;
        if (cameraRect) cameraRect.DestroyReport();
        --CameraControl.enemyNumber;
        ++CameraControl.score;
        Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
