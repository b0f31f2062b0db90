/*
 * Drives a boss enemy that faces the player, strafes sideways and keeps itself between 7 and 15
 * units away, while firing two kinds of projectile on randomized timers. FixedUpdate moves it and
 * starts the Shot1Spawn and Shot2Spawn coroutines, which reset their own timers. Hits from tagged
 * shots run ApplyDamage, which either warps the boss to a mirrored position or plays a
 * fall-and-explode sequence that ends in Die. The static hitPoints drives both the death check and
 * the one-time guard spawn below 12 points.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LastBossbehavier : MonoBehaviour
{
    public int attackDamage = 1;
    public float moveSpeed = 1f;
    public float sideSpeed = 1f;
    private bool deathFlag;
    /// <summary>
    /// Static, so every instance and other scripts share one health value that starts at 40;
    /// ApplyDamage subtracts from it and FixedUpdate reads it for the guard spawn.
    /// </summary>
    public static int hitPoints = 40;
    private Transform target;
    private CameraRect cameraRect;
    public Rigidbody rigidB;
    public BoxCollider boxCollider;
    private bool dead;
    public Transform fireParticle;
    public AudioSource audioS;
    public AudioClip bomb;
    public AudioClip goton;
    public AudioClip hit0;
    public AudioClip hit1;
    public AudioClip spawn;
    public AudioClip warp;
    public AudioClip shot1Sound;
    public AudioClip shot2Sound;
    public AudioClip shot2ReadySound;
    private bool taoreFlag;
    private int random;
    private object distantToPlayer;
    public Transform shot1;
    public Transform shot2;
    public static int shot1No;
    public static int shot2No;
    public Transform shot2Ready;
    private Vector3 spawnPoint;
    private int shot1Time = 5;
    private int shot1Timea;
    private object shot1TimeStart;
    /// <summary>
    /// Base seconds between shot2 attacks; Shot2Spawn raises it by one after every attempt, so the
    /// gap grows 8, 9, 10 and so on, plus shot2Timea.
    /// </summary>
    private int shot2Time = 8;
    private int shot2Timea;
    private object shot2TimeStart;
    private object timeNow;
    /// <summary>
    /// Either 1 or -1; it multiplies the strafe speed and picks which side shot1 spawns on, and
    /// each non-fatal hit flips it.
    /// </summary>
    private int sideDirection = 1;
    public Transform beamGuard;
    private bool ifiFlag;
    public Transform missileGuard;
    private bool mfiFlag;

    public virtual void Start()
    {
        target = GameObject.FindWithTag("Player").transform;
        cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));
        if (spawn) audio.PlayOneShot(spawn);
        shot1TimeStart = Time.time;
        shot2TimeStart = Time.time;
    }

    public virtual void FixedUpdate()
    {
        if (!deathFlag)
        {
            transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
            transform.Translate(Vector3.right * sideSpeed * sideDirection * Time.deltaTime);
            distantToPlayer = Vector3.Distance(transform.position, target.position);
            // Backing off under 7 units and closing in over 15 keeps the boss in a band between
            // them; inside the band only the sideways strafe applies.
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 7))) transform.Translate(Vector3.forward * -moveSpeed * Time.deltaTime);
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", distantToPlayer, 15))) transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
        }
        if (taoreFlag)
        {
            // Once the fall starts, the boss tips one way at 90 degrees per second, or the other
            // way only when random is 9, a 1-in-10 case since random is 0 to 9.
            if (random != 9) transform.Rotate(Vector3.left * Time.deltaTime * 90);
            else transform.Rotate(Vector3.right * Time.deltaTime * 90);
        }
        timeNow = Time.time;
        // Fires once elapsed time exceeds shot1Time plus the random extra, e.g. 5 + 2 = 7 seconds;
        // Shot1Spawn resets shot1TimeStart before its first yield, so the next step does not start
        // it again.
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.InvokeBinaryOperator("op_Subtraction", timeNow, shot1TimeStart), checked(shot1Time + shot1Timea)))) StartCoroutine_Auto(Shot1Spawn());
        // shot2TimeStart is reset only after Shot2Spawn's 3-second wind-up, so the shot2No check
        // is what stops a new coroutine starting every step meanwhile; this class only increments
        // shot2No.
        if (shot2No < 1 && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.InvokeBinaryOperator("op_Subtraction", timeNow, shot2TimeStart), checked(shot2Time + shot2Timea)))) StartCoroutine_Auto(Shot2Spawn());
        // ifiFlag makes the guard spawn once, on the first step with health below 12.
        if (hitPoints < 12 && !ifiFlag) IfiSpawn();
        if (PlayerDamage.gameSetFlag) Die();
    }

    public virtual void IfiSpawn()
    {
        // The guard appears at height 1, two units in front of the boss, and is parented to it, so
        // it moves and turns with the boss afterwards.
        object guard = UnityEngine.Object.Instantiate(beamGuard, new Vector3(transform.position.x, 1, transform.position.z), transform.rotation);
        UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(guard, "transform"), "Translate", new object[] {Vector3.forward * 2}, typeof(MonoBehaviour));
        object guardTransform = UnityRuntimeServices.GetProperty(guard, "transform");
        RuntimeServices.SetProperty(guardTransform, "parent", transform);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] {new UnityRuntimeServices.MemberValueTypeChange(guard, "transform", guardTransform)});
        ifiFlag = true;
    }

    public virtual IEnumerator Shot1Spawn()
    {
        audioS.pitch = 0.5f;
        audio.PlayOneShot(shot1Sound);
        object posi = UnityEngine.Object.Instantiate(shot1, new Vector3(transform.position.x, 1, transform.position.z), transform.rotation);
        UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(posi, "transform"), "Translate", new object[] {Vector3.forward * 1}, typeof(MonoBehaviour));
        // Spawns one unit ahead and half a unit to the left while strafing right (sideDirection
        // 1), otherwise half a unit to the right.
        if (sideDirection == 1)
        {
            UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(posi, "transform"), "Translate", new object[] {Vector3.left * 0.5f}, typeof(MonoBehaviour));
        }
        else
        {
            UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(posi, "transform"), "Translate", new object[] {Vector3.right * 0.5f}, typeof(MonoBehaviour));
        }
        shot1TimeStart = Time.time;
        // Random.value lies between 0 and 1 inclusive, so the truncated extra delay is 0, 1 or 2
        // seconds, and 3 only when it returns exactly 1.
        shot1Timea = checked((int)(UnityEngine.Random.value * 3));
        yield return new WaitForSeconds(0.5f);
        audioS.pitch = 1;
    }

    public virtual IEnumerator Shot2Spawn()
    {
        // While CatcherBehavier.catcherFlag is set, both the wind-up and the shot are skipped, but
        // the timer is still reset and shot2Time still grows; the flag is checked again after the
        // wait, so setting it during the wind-up cancels the shot.
        if (!CatcherBehavier.catcherFlag)
        {
            shot2No = checked(shot2No + 1);
            audio.PlayOneShot(shot2ReadySound);
            spawnPoint = new Vector3(transform.position.x, 1, transform.position.z);
            object posi = UnityEngine.Object.Instantiate(shot2Ready, spawnPoint, transform.rotation);
            UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(posi, "transform"), "Translate", new object[] {Vector3.forward * 1}, typeof(MonoBehaviour));
            object readyTransform = UnityRuntimeServices.GetProperty(posi, "transform");
            RuntimeServices.SetProperty(readyTransform, "parent", transform);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] {new UnityRuntimeServices.MemberValueTypeChange(posi, "transform", readyTransform)});
            yield return new WaitForSeconds(3);
        }
        if (!CatcherBehavier.catcherFlag)
        {
            audio.PlayOneShot(shot2Sound);
            object posi = UnityEngine.Object.Instantiate(shot2, new Vector3(transform.position.x, 1, transform.position.z), transform.rotation);
            UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(posi, "transform"), "Translate", new object[] {Vector3.forward * 1}, typeof(MonoBehaviour));
        }
        shot2TimeStart = Time.time;
        shot2Timea = checked((int)(UnityEngine.Random.value * 5));
        shot2Time = checked(shot2Time + 1);
        yield return new WaitForSeconds(1);
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && !deathFlag)
        {
        }
        if (other.tag == "Shoot0") StartCoroutine_Auto(ApplyDamage(ShootMove0.shootDamage, 0));
        if (other.tag == "Shoot1") StartCoroutine_Auto(ApplyDamage(ShootMove1.shootDamage, 1));
    }

    public virtual void OnTriggerStay(Collider other)
    {
        if (other.tag == "Obstacle")
        {
            object obstacle = other.GetComponent(typeof(Transform));
            // offsetX is the boss's x minus the obstacle's x; for example, a boss at x 2 against
            // an obstacle at x 3 gives -1, and with z below 0 the boss steps to its local left,
            // otherwise to its right, on each step while overlapping.
            object offsetX = RuntimeServices.InvokeBinaryOperator("op_Subtraction", transform.position.x, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(obstacle, "position"), "x"));
            float z = transform.position.z;
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", offsetX, 0)) && z < 0 || RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", offsetX, 0)) && !(z <= 0)) transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
            else transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
        }
    }

    public virtual IEnumerator ApplyDamage(int damage, int shootNo)
    {
        if (shootNo == 0) audio.PlayOneShot(hit0);
        else if (shootNo == 1) audio.PlayOneShot(hit1);
        if (hitPoints <= 0 || deathFlag)
        {
            yield break;
        }
        if (!dead && checked(hitPoints - damage) <= 0)
        {
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5))) TextureChange.aseFlag = false;
            deathFlag = true;
            // deathFlag set above stops the steering in FixedUpdate; here physics is turned on and
            // the collider made solid, so the body can be knocked about and fall.
            rigidB.isKinematic = false;
            boxCollider.isTrigger = false;
            if (shootNo == 1)
            {
                if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))
                {
                    TextureChange.laughFlag = true;
                    TextureChange.laughTimeStart = Time.time;
                }
                // A kill by shot type 1 throws the boss up and backward relative to its facing,
                // then a second later pushes it down and further back.
                rigidbody.AddRelativeForce(0, 200, -310);
                yield return new WaitForSeconds(1f);
                rigidbody.AddForce(0, -100, 0);
                rigidbody.AddRelativeForce(0, 0, -100);
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                random = checked((int)(UnityEngine.Random.value * 10));
                taoreFlag = true;
                yield return new WaitForSeconds(0.55f);
                audio.PlayOneShot(goton);
                yield return new WaitForSeconds(0.5f);
            }
            UnityEngine.Object.Instantiate(fireParticle, transform.position, transform.rotation);
            audio.PlayOneShot(bomb);
            yield return new WaitForSeconds(1);
            Die();
            dead = true;
            hitPoints = checked(hitPoints - damage);
        }
        else
        {
            hitPoints = checked(hitPoints - damage);
            // ran lies between 0 and 10: above 3 mirrors x and below 6 mirrors z, so between them
            // both flip; e.g. ran 4.5 moves (2, 0, 5) to (-2, 0, -5), while ran 8 gives (-2, 0,
            // 5).
            float ran = UnityEngine.Random.value * 10;
            if (!(ran <= 3))
            {
                Vector3 position = transform.position;
                position.x = -transform.position.x;
                transform.position = position;
            }
            if (!(ran >= 6))
            {
                Vector3 position = transform.position;
                position.z = -transform.position.z;
                transform.position = position;
            }
            audio.PlayOneShot(warp);
            sideDirection = checked(sideDirection * -1);
        }
    }

    public virtual IEnumerator Vib()
    {
        // Three relative moves of +0.05, -0.1 and +0.05 on x, started 0.1 seconds apart, shake the
        // boss and add up to no net offset.
        iTween.MoveAdd(gameObject, new Vector3(0.05f, 0, 0), 0.5f);
        yield return new WaitForSeconds(0.1f);
        iTween.MoveAdd(gameObject, new Vector3(-0.1f, 0, 0), 0.5f);
        yield return new WaitForSeconds(0.1f);
        iTween.MoveAdd(gameObject, new Vector3(0.05f, 0, 0), 0.5f);
        yield return new WaitForSeconds(0.1f);
    }

    public virtual void Die()
    {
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
