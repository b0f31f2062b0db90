/*
 * Drives a numbered enemy that walks straight at the player and must be shot in the order of its
 * number field, which is tracked through the static LevelControl4B.turnNumber. A hit either
 * advances the turn or flags a miss that ends it, and touching the player damages them and ends
 * the turn. Once LevelControl4B.turnEndFlag is set, each instance still in the scene calls Die on
 * its next FixedUpdate.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Number1Behavier : MonoBehaviour
{
    public int attackDamage = 1;
    public float moveSpeed = 1f;
    private bool deathFlag;
    public int hitPoints = 1;
    private Transform target;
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
    public int number;
    public AudioClip seikai;

    public virtual void Start()
    {
        target = GameObject.FindWithTag("Player").transform;
        cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));
        if (spawn) audio.PlayOneShot(spawn);
    }

    public virtual void FixedUpdate()
    {
        if (!deathFlag)
        {
            transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
            transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
            distantToPlayer = Vector3.Distance(transform.position, target.position);
            // Coming closer than 5 units raises the shared TextureChange.aseFlag; this class
            // clears it only when it touches the player.
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5))) TextureChange.aseFlag = true;
        }
        if (taoreFlag)
        {
            if (random != 9) transform.Rotate(Vector3.left * Time.deltaTime * 90);
            else transform.Rotate(Vector3.right * Time.deltaTime * 90);
        }
        // turnEndFlag is static, so one instance ending the turn removes all the others on their
        // next step.
        if (LevelControl4B.turnEndFlag) Die();
        if (PlayerDamage.gameSetFlag) Die();
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && !deathFlag)
        {
            audio.PlayOneShot(selfBomb);
            UnityEngine.Object.Instantiate(selfBombParticle, transform.position, transform.rotation);
            // Calls the player's ApplyDamage by name at runtime, passing attackDamage.
            UnityRuntimeServices.Invoke(other.GetComponent(typeof(PlayerDamage)), "ApplyDamage", new object[] {attackDamage}, typeof(MonoBehaviour));
            LevelControl4B.turnEndFlag = true;
            TextureChange.aseFlag = false;
            Die();
        }
        // The shot type makes no difference here, since ApplyDamage ignores both damage and
        // shootNo.
        if (other.tag == "Shoot0") ApplyDamage(ShootMove0.shootDamage, 0);
        if (other.tag == "Shoot1") ApplyDamage(ShootMove1.shootDamage, 1);
    }

    public virtual void OnTriggerStay(Collider other)
    {
        if (other.tag == "Obstacle")
        {
            object obstacle = other.GetComponent(typeof(Transform));
            object offsetX = RuntimeServices.InvokeBinaryOperator("op_Subtraction", transform.position.x, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(obstacle, "position"), "x"));
            float z = transform.position.z;
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", offsetX, 0)) && z < 0 || RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", offsetX, 0)) && !(z <= 0)) transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
            else transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
        }
    }

    public virtual void ApplyDamage(int damage, int shootNo)
    {
        // Example: with number 3, a hit at turnNumber 3 advances it to 4 and plays the correct
        // sound; at turnNumber 2 the second test sees 2 < 3 and flags a miss; at 4 or more neither
        // branch runs. Because the equality test runs first, a correct hit can never also count as
        // a miss.
        if (LevelControl4B.turnNumber == number)
        {
            LevelControl4B.turnNumber = checked(LevelControl4B.turnNumber + 1);
            audio.PlayOneShot(seikai);
        }
        if (LevelControl4B.turnNumber < number)
        {
            LevelControl4B.turnEndFlag = true;
            LevelControl4B.missShotFlag = true;
        }
        // Any hit stops the movement in FixedUpdate, but the enemy stays until the turn or the
        // game ends and Die is called.
        deathFlag = true;
    }

    public virtual System.Collections.IEnumerator Vib()
    {
        // Shakes the enemy by +0.05, -0.1 and +0.05 on x, started 0.1 seconds apart, with no net
        // offset.
        iTween.MoveAdd(gameObject, new UnityEngine.Vector3(0.05f, 0, 0), 0.5f);
        yield return new UnityEngine.WaitForSeconds(0.1f);
        iTween.MoveAdd(gameObject, new UnityEngine.Vector3(-0.1f, 0, 0), 0.5f);
        yield return new UnityEngine.WaitForSeconds(0.1f);
        iTween.MoveAdd(gameObject, new UnityEngine.Vector3(0.05f, 0, 0), 0.5f);
        yield return new UnityEngine.WaitForSeconds(0.1f);
    }

    public virtual void Die()
    {
        // The dead check keeps enemyNumber and score from changing twice when several triggers
        // call Die.
        if (dead) return;
        dead = true;
        if (cameraRect) cameraRect.DestroyReport();
        CameraControl.enemyNumber = checked(CameraControl.enemyNumber - 1);
        CameraControl.score = checked(CameraControl.score + 1);
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
