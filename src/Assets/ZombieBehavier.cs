/*
 * A Unity enemy that starts lying on the ground, stands up after fakeDieTime seconds, and then
 * walks toward the object tagged Player on each physics step. With the default fakeDieFlag, its
 * first kill is only a fake death followed by a faster stand-up, and only a later kill runs the
 * real death sequence that ends in Die. Touching the player makes it explode and damage the
 * player. Coroutines set the flags that FixedUpdate acts on: deathFlag stops walking, taoreFlag
 * tips the body, and okiagariFlag drives the stand-up. Die checks dead, so the counters change
 * only once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZombieBehavier : MonoBehaviour
{

    Transform target;       //移動目標（プレイヤー）
    
    public int attackDamage = 1;    //攻撃力
    public float moveSpeed = 1f;    //移動速度
    bool deathFlag;            //死亡フラグ


    public  int hitPoints = 3;     //ゾンビの体力
    CameraRect cameraRect;
    public Rigidbody rigidB;
    public BoxCollider boxCollider;

    bool dead;

    public Transform fireParticle;
    public Transform selfBombParticle;
    public AudioClip selfBomb, bomb, goton, hit0, hit1, uboa;
    public AudioSource audioS;

    bool taoreFlag = false;

    /// <summary>
    /// Goes down by one after each finished stand-up; starting from 2, the stand-up in Start leaves
    /// 1, the first kill then fakes a death, and the stand-up after that adds 1.5 to moveSpeed and
    /// leaves 0, so the second kill is real.
    /// </summary>
    public int fakeDieFlag = 2;
    public int fakeDieTime = 5;

    bool okiagariFlag = false;
    int okiagariAngle;
    float okiagariPosY;

    float distantToPlayer;

    public IEnumerator Start () {
        target = GameObject.FindWithTag("Player").transform;

        cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));

        Vector3 startPosition = transform.position;
        startPosition.y = 0.53f;
        transform.position = startPosition;
        transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));

        // Turning 270 degrees about the local right axis lays the body flat; deathFlag keeps it
        // from walking or hurting the player until it stands.
        transform.Rotate(Vector3.right*270);
        deathFlag = true; 

        yield return new WaitForSeconds(fakeDieTime);
        okiagariAngle = (int)transform.eulerAngles.x;
        okiagariPosY = transform.position.y;
        okiagariFlag = true;

        audioS.pitch = 0.4f;
        audio.PlayOneShot(uboa);
    }
    
    public void FixedUpdate () {
        if(!deathFlag){
            transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
            transform.Translate(Vector3.forward*moveSpeed*Time.deltaTime);

            distantToPlayer = Vector3.Distance(transform.position, target.position);
            // distantToPlayer keeps its last value while the zombie is not walking, and
            // ApplyDamage reads that value.
            if(distantToPlayer < 5){
                TextureChange.aseFlag = true;
            }
        }

        if(taoreFlag){
            transform.Rotate(Vector3.left*Time.deltaTime*90);
        }

        if(okiagariFlag){
            // Each step turns the body 1 degree and raises it 0.005; if eulerAngles.x read 270
            // when the stand-up began, passing 360 takes 91 steps and lifts it from 0.53 to about
            // 0.985, and then it is snapped to 1.
            okiagariAngle += 1;
            okiagariPosY += 0.005f;
            Vector3 risePosition = transform.position;
            risePosition.y = okiagariPosY;
            transform.position = risePosition;
            Vector3 riseAngles = transform.eulerAngles;
            riseAngles.x = okiagariAngle;
            transform.eulerAngles = riseAngles;
            if(okiagariAngle > 360){
                okiagariFlag = false;
                okiagariAngle = 0;
                // Restoring 3 hit points lets the next kill get past the guard in ApplyDamage
                // again.
                hitPoints = 3;
                Vector3 standPosition = transform.position;
                standPosition.y = 1;
                transform.position = standPosition;
                if(fakeDieFlag == 1){
                    moveSpeed += 1.5f;
                }
                deathFlag = false;
                fakeDieFlag--;
                audioS.pitch = 1;
            }
        }

        // While the game is over, Die is called on every step, and its dead check keeps the
        // counters from changing more than once.
        if(PlayerDamage.gameSetFlag){
            Die();
        }
    }

    public void OnTriggerEnter (Collider other) {
        if(other.tag == "Player"){

            if(deathFlag == false){
                audio.PlayOneShot(selfBomb);
                Instantiate(selfBombParticle, transform.position, transform.rotation);
                other.GetComponent<PlayerDamage>().ApplyDamage(attackDamage);
                TextureChange.aseFlag = false;
                Die();
            }
        }
        if(other.tag == "Shoot0"){
            StartCoroutine(ApplyDamage(ShootMove0.shootDamage,0));
        }

        if(other.tag == "Shoot1"){
            StartCoroutine(ApplyDamage(ShootMove1.shootDamage,1));
        }
    }

    public void OnTriggerStay(Collider other){

        if(other.tag == "Obstacle"){
            Transform obstacle = other.GetComponent<Transform>();
            // Sidesteps along its own x axis while it is inside an obstacle: left when it is on
            // the lower-x side with negative z or on the higher-x side with positive z, and right
            // in every other case, including z of 0.
            if(transform.position.x - obstacle.position.x < 0 && transform.position.z < 0 || transform.position.x - obstacle.position.x > 0 && transform.position.z > 0){
                transform.Translate(Vector3.left*moveSpeed*Time.deltaTime);
            }else{
                transform.Translate(Vector3.right*moveSpeed*Time.deltaTime);
            }
        }

    }
    
    public IEnumerator ApplyDamage (int damage, int shootNo) {
        if(shootNo == 0){
            audio.PlayOneShot(hit0);
        }else if(shootNo == 1){
            audio.PlayOneShot(hit1);
        }

        if (hitPoints <= 0)
            yield break;

        hitPoints -= damage;

        if(dead == false && hitPoints <= 0){
            // While hitPoints stays at or below zero during the fake death, new hits only play
            // their sound, until the stand-up restores 3.
            if(fakeDieFlag == 1){
                StartCoroutine(FakeDie());
            }else{
            
            if(distantToPlayer < 5){
                TextureChange.aseFlag = false;
            }
            deathFlag = true;
            rigidB.isKinematic = false;
                boxCollider.isTrigger = false;
                if(shootNo == 1){
            if(distantToPlayer < 5){
                TextureChange.laughFlag = true;
                TextureChange.laughTimeStart = Time.time;    
            }
            rigidbody.AddRelativeForce(0,200,-310);
                    yield return new WaitForSeconds(1);
                    rigidbody.AddForce(0,-100,0);
                    rigidbody.AddRelativeForce(0,0,-100);
                    yield return new WaitForSeconds(0.5f);
                }else{
                    taoreFlag = true;
                    yield return new WaitForSeconds(0.55f);
                    audio.PlayOneShot(goton);
                    yield return new WaitForSeconds(0.5f);
                }
                Instantiate(fireParticle, transform.position, transform.rotation);
                audio.PlayOneShot(bomb);
                yield return new WaitForSeconds(1);
                
                
            Die();
            dead = true;
            }
        }
    }

    /// <summary>
    /// Three overlapping half-second tweens, started 0.1 s apart, shake the body along x by +0.05,
    /// -0.1 and +0.05, which adds up to no net shift.
    /// </summary>
    public IEnumerator Vib () {

            iTween.MoveAdd(gameObject, new Vector3(0.05f, 0, 0), 0.5f);
            yield return new WaitForSeconds(0.1f);
            iTween.MoveAdd(gameObject, new Vector3(-0.1f, 0, 0), 0.5f);
            yield return new WaitForSeconds(0.1f);
            iTween.MoveAdd(gameObject, new Vector3(0.05f, 0, 0), 0.5f);
            yield return new WaitForSeconds(0.1f);
        
    }

    public IEnumerator FakeDie () {
        deathFlag = true;
            taoreFlag = true;
            rigidB.isKinematic = false;
                boxCollider.isTrigger = false;
        yield return new WaitForSeconds(0.55f);
        audio.PlayOneShot(goton);
            taoreFlag = false;

        yield return new WaitForSeconds(fakeDieTime);

        okiagariAngle = (int)transform.eulerAngles.x;
        okiagariPosY = transform.position.y;
        okiagariFlag = true;
        // Kinematic and a trigger again, so the scripted stand-up moves the body and player
        // contact can cause the explosion once deathFlag clears.
        rigidB.isKinematic = true;
        boxCollider.isTrigger = true;
        audioS.pitch = 0.6f;
        audio.PlayOneShot(uboa);
    }

    public void Die () {
            if(dead) return;
            dead = true;
            if(cameraRect){
                cameraRect.DestroyReport();
            }
            CameraControl.enemyNumber--;
            CameraControl.score++;
            Destroy(gameObject);
    }
}
