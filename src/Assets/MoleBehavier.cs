/*
 * A Unity enemy that rises out of the ground and then walks toward the object tagged Player on
 * each physics step. Trigger contacts decide what happens next: touching the player hurts the
 * player and removes the mole at once, while a shot starts the ApplyDamage coroutine, and a
 * killing shot runs a death sequence that ends in Die. deathFlag stops the walking, taoreFlag
 * makes FixedUpdate tip the body over, and hitPoints at or below zero blocks any further damage
 * run.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MoleBehavier : MonoBehaviour
{

    Transform target;       //移動目標（プレイヤー）
    
    public int attackDamage = 1;    //攻撃力
    public float moveSpeed = 1f;    //移動速度
    bool deathFlag;            //死亡フラグ


    public  int hitPoints = 3;
    CameraRect cameraRect;
    SphereColor sphereColor;
    public Rigidbody rigidB;
    public BoxCollider boxCollider;

    bool dead;

    public Transform fireParticle;
    public AudioClip bomb, goton, hit0, hit1;

    bool taoreFlag = false;

    /// <summary>
    /// Roll from ApplyDamage that picks which way the body falls.
    /// </summary>
    int random;

    public object cam;
    bool upFlag = true;

    public void Start () {
        target = GameObject.FindWithTag("Player").transform;

        cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));
        sphereColor = (SphereColor)GetComponentInChildren(typeof(SphereColor));

        cam = GetComponentInChildren(typeof(Camera));
        transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
    }
    
    public void FixedUpdate () {
        if(upFlag){
            // Rises 0.02 per fixed step, so climbing from y = 0 to the cap of 1 takes about 50
            // steps; the child camera is switched on partway up, once y passes 0.45.
            float up = transform.position.y + 0.02f;
            Vector3 upPosition = transform.position;
            upPosition.y = up;
            transform.position = upPosition;
            if(transform.position.y > 0.45f){
                ((Camera)cam).enabled = true;
            }
            if(transform.position.y > 1){
                Vector3 topPosition = transform.position;
                topPosition.y = 1;
                transform.position = topPosition;
                upFlag = false;
            }
        }else{
        if(!deathFlag){
            transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
            transform.Translate(Vector3.forward*moveSpeed*Time.deltaTime);
        }
        }

        if(taoreFlag){
            // Random.value*10 truncates to 0 through 10, so the roll is 9 only for values from 0.9
            // to just under 1, about one time in ten; only then does the fall turn the opposite
            // way, at 90 degrees per second.
            if(random != 9){
                transform.Rotate(Vector3.left*Time.deltaTime*90);
            }else{
                transform.Rotate(Vector3.right*Time.deltaTime*90);
            }
        }
    }

    public void OnTriggerEnter (Collider other) {
        if(other.tag == "Player"){

                // Touching the player deals attackDamage and removes the mole straight away, with
                // no death sequence.
                other.GetComponent<PlayerDamage>().ApplyDamage(attackDamage);

            Die();
        }
        if(other.tag == "Shoot0"){
            StartCoroutine(ApplyDamage(ShootMove0.shootDamage,0));
        }

        if(other.tag == "Shoot1"){
            StartCoroutine(ApplyDamage(ShootMove1.shootDamage,1));
        }
    }
    
    public IEnumerator ApplyDamage (int damage, int shootNo) {
        if(shootNo == 0){
            audio.PlayOneShot(hit0);
        }else if(shootNo == 1){
            audio.PlayOneShot(hit1);
        }

        // Once hitPoints is zero or less, later hits only play their sound, so the death sequence
        // runs once; with 3 HP and a damage of 2, the first hit leaves 1 and the second hit starts
        // the sequence.
        if (hitPoints <= 0)
            yield break;

        hitPoints -= damage;

        if(dead == false && hitPoints <= 0){
                deathFlag = true;
            // Physics on and a solid collider let the body tumble under the forces below.
            rigidB.isKinematic = false;
                boxCollider.isTrigger = false;
            sphereColor.Die();
                if(shootNo == 1){
            rigidbody.AddRelativeForce(0,200,-310);
                    yield return new WaitForSeconds(1);
                    rigidbody.AddForce(0,-100,0);
                    rigidbody.AddRelativeForce(0,0,-100);
                    yield return new WaitForSeconds(0.5f);
                }else{
                    random = (int)(Random.value*10);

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

    /// <summary>
    /// BodyDie and the counters run only when a SphereColor child was found; Destroy takes effect
    /// at the end of the frame, so the caller's next line still runs.
    /// </summary>
    public void Die () {
            if(cameraRect){
                cameraRect.DestroyReport();
            }
            if(sphereColor){
            sphereColor.BodyDie();
            CameraControl.enemyNumber--;
            CameraControl.score++;
            }
            Destroy(gameObject);
    }
}
