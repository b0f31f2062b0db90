/*
 * Drives a numbered target that walks toward the Player-tagged object each physics step and reacts
 * to bullets by comparing its number with LevelControl4B.turnNumber. A correct hit plays out as a
 * coroutine against the shared LevelControl4B.numbersLife pool. If the pool would stay above zero,
 * it waits a second, spends the damage and ends the turn. If not, it runs a fall or knock-back
 * sequence, explodes and dies. A wrong hit, player contact or any death raises
 * LevelControl4B.turnEndFlag, and FixedUpdate's check on that flag then makes each instance still
 * alive call Die.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Number3Behavier : MonoBehaviour
{
    private  Transform target;
    public   int       attackDamage = 1;
    public   float     moveSpeed    = 1.0f;
    private  bool      deathFlag;
    public   int       hitPoints    = 1;
    /// <summary>
    /// Optional child component, null when no child carries one, which is why Die tests it before
    /// reporting.
    /// </summary>
    private  CameraRect       cameraRect;
    public Rigidbody rigidB;
    public BoxCollider  boxCollider;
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
    private float distantToPlayer;
    /// <summary>
    /// The turn this target answers to; only a hit while LevelControl4B.turnNumber equals it spends
    /// numbersLife.
    /// </summary>
    public int number = 1;


    public virtual void Start(){
        // FindWithTag returns null when no Player-tagged object exists, so the .transform access
        // would throw; a player must be in the scene first.
        target = GameObject.FindWithTag("Player").transform;
        cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));
        if (spawn) GetComponent<AudioSource>().PlayOneShot(spawn);
    }


    public virtual void FixedUpdate(){
        // このオブジェクトがdeathFlagがFalseの時は
        if (!deathFlag){
            // ターゲット（＝PlayerObject）の方へ向く
            transform.LookAt(new Vector3( target.position.x, transform.position.y, target.position.z ));
            // 前方へ進む
            transform.Translate(Vector3.forward*moveSpeed*Time.deltaTime);
            
            // ターゲットとの距離を代入する
            distantToPlayer = Vector3.Distance(transform.position, target.position);
            // The flag raised here is cleared again on player contact and at the start of the
            // death branch in ApplyDamage.
            if (distantToPlayer < 5){
                TextureChange.aseFlag = true;
            }
        }

        if (taoreFlag){
            // taoreFlag and random are set only in ApplyDamage's handgun death path; random 9
            // turns the object about its local x axis in the opposite direction, at 90 degrees per
            // second either way.
            if (random != 9){
                transform.Rotate(Vector3.left*Time.deltaTime*90);
            }else{
                transform.Rotate(Vector3.right*Time.deltaTime*90);
            }
        }

        // ターンエンドで消失
        if (LevelControl4B.turnEndFlag){
            // Die ignores repeat calls through its dead guard, so calling it on every step while
            // the flag stays set is harmless.
            Die();
        }

        // プレイヤの体力がゼロになったら消える
        if(PlayerDamage.gameSetFlag){
            Die();
        }

    }


    // 衝突時
    public virtual void OnTriggerEnter(Collider other){
        // 衝突先のタグがプレイヤなら
        if (other.tag == "Player" && !deathFlag){
            // Only a target not yet shot gets here; sound and particle use the current pose before
            // Die removes the object.
            GetComponent<AudioSource>().PlayOneShot(selfBomb);
            Instantiate(selfBombParticle, transform.position, transform.rotation);
            // プレイヤのダメージを起動してプレイヤに与えるダメージ値を送る
            other.GetComponent<PlayerDamage>().ApplyDamage(attackDamage);
            LevelControl4B.turnEndFlag = true;
            TextureChange.aseFlag = false;
            Die();
        }


        // 弾との衝突判定
        if (other.tag == "Shoot0"){
            // ApplyDamage is an iterator, so it must be passed to StartCoroutine; a plain call
            // would run none of its body.
            StartCoroutine(ApplyDamage(ShootMove0.shootDamage, 0));
        }
        if (other.tag == "Shoot1"){
            StartCoroutine(ApplyDamage(ShootMove1.shootDamage, 1));
        }
    } 



    // 相手が自分に衝突し続けている時
    public virtual void OnTriggerStay(Collider other){
        // 相手のタグがそのオブジェクトに衝突した時、
        if (other.tag == "Obstacle"){
            // 相手を取得する
            Transform obstacle = (Transform)other.GetComponent(typeof(Transform));
            // 自分のX座標から相手のx座標を引いて、offsetXに格納する
            float offsetX = transform.position.x - obstacle.position.x;
            // zに自分のz座標を格納する
            float z = transform.position.z;
            // もし障害物までの差がマイナスでしたら
            if (offsetX < 0 && z < 0 || (offsetX > 0 && z > 0)){
                transform.Translate(Vector3.left*moveSpeed*Time.deltaTime);
            }else{
                transform.Translate(Vector3.right*moveSpeed*Time.deltaTime);
            }
        }
    }


    // 衝突と数値応じて起動する関数
    public virtual IEnumerator ApplyDamage ( int damage, int shootNo  ){
        // turnNumber is not advanced here, so the same turn value stays current for the next
        // target checked.
        if (LevelControl4B.turnNumber == number){
            // シューティングのダメージ。弾の種類に応じて与えるダメージ値が変わる
            switch (shootNo){
                // ハンドガン
                case 0   : GetComponent<AudioSource>().PlayOneShot(hit0); break;
                // ガトリング
                case 1   : GetComponent<AudioSource>().PlayOneShot(hit1); break;
            }
            // このオブジェクトのDeathFlagをTrueにする
            deathFlag = true;
            // もし自分が死亡状態ではなく、
            // かつダメージを与えられた後の体力が0以下だったら
            if (!dead && LevelControl4B.numbersLife - damage <= 0){
                // Example: numbersLife 1 and damage 1 give 0 and take this death branch;
                // numbersLife 3 gives 2 and takes the surviving branch below.
                if (distantToPlayer < 5){
                    TextureChange.aseFlag = false;
                }
                // deathFlagをtrueにする
                deathFlag = true;
                // リジッドボディを動くように
                rigidB.isKinematic = false;
                // ボックスコライダもトリガ―から抜ける
                boxCollider.isTrigger = false;
                
                // ガトリング銃に当たった場合は、
                if (shootNo == 1){
                    if (distantToPlayer < 5){
                        TextureChange.laughFlag = true;
                        TextureChange.laughTimeStart = Time.time;
                    }
                    // Gatling hits push up 200 and back 310 in local space, then after a second
                    // add a downward push and a further backward push.
                    GetComponent<Rigidbody>().AddRelativeForce(0,200,-310);
                    // If turnEndFlag is raised elsewhere during these waits, FixedUpdate's Die
                    // destroys the object and this coroutine stops, so the later steps, including
                    // the numbersLife subtraction, do not run.
                    yield return new WaitForSeconds( 1.0f );
                    GetComponent<Rigidbody>().AddForce(0, -100, 0);
                    GetComponent<Rigidbody>().AddRelativeForce(0,0,-100);
                    yield return new WaitForSeconds( 0.5f );
                }else{
                    // Random.value covers 0 to 1 inclusive, so the result is 0 to 10, and only 9
                    // reverses the tilt direction.
                    random = (int)(Random.value*10);
                    taoreFlag = true;
                    yield return new WaitForSeconds( 0.55f );
                    // At 90 degrees per second, the 0.55 s wait lets the object tilt about 49.5
                    // degrees before this clip plays.
                    GetComponent<AudioSource>().PlayOneShot(goton);
                    yield return new WaitForSeconds( 0.5f );
                }

                Instantiate(fireParticle, transform.position, transform.rotation);
                GetComponent<AudioSource>().PlayOneShot(bomb);
                yield return new WaitForSeconds(1);
                // No yield follows and Destroy only takes effect at the end of the frame, so the
                // next two lines still run in this step and the pool is reduced.
                Die();
                dead = true;
                LevelControl4B.numbersLife -= damage;
            }else{
                // The pool is reduced only after this wait, so a hit arriving in between still
                // sees the old numbersLife.
                yield return new WaitForSeconds( 1.0f );
                // Raising the flag makes the next FixedUpdate call Die, so a surviving hit also
                // removes this target.
                LevelControl4B.turnEndFlag = true;
                LevelControl4B.numbersLife -= damage;
            }
        } else {
            // An out-of-turn hit plays no sound and spends no life; it only ends the turn and
            // records the miss.
            LevelControl4B.turnEndFlag = true;
            LevelControl4B.missShotFlag = true;
        }
    }


    public virtual IEnumerator Vib(){
        iTween.MoveAdd(gameObject, new Vector3(0.05f, 0, 0), .5f);
        yield return new WaitForSeconds(0.1f);
        iTween.MoveAdd(gameObject, new Vector3(-0.1f, 0, 0), .5f);
        yield return new WaitForSeconds(0.1f);
        iTween.MoveAdd(gameObject, new Vector3(0.05f, 0, 0), .5f);
        yield return new WaitForSeconds(0.1f);
    }


    /// <summary>
    /// Besides the once-only guard, this raises turnEndFlag, so removing one instance makes every
    /// other instance of this class call Die on its next physics step.
    /// </summary>
    public virtual void  Die (){
        if (dead) return;
        dead = true;
        // オブジェクトの消滅
        if (cameraRect) {
            cameraRect.DestroyReport();
        }

        CameraControl.enemyNumber--;
        CameraControl.score++;
        LevelControl4B.turnEndFlag = true;
        Destroy(gameObject);
    }


}
