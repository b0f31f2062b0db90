/*
 * Drives a figure that walks toward the Player-tagged object each physics step and ends the game
 * if it is shot to zero hitPoints. Player contact plays a thank-you clip and removes it through
 * the Die coroutine, which counts it like a removed enemy. A shot that leaves hitPoints above zero
 * only shakes it. The shot that empties them knocks it over, then zeroes
 * PlayerDamage.playerHitPoints and raises PlayerDamage.gameSetFlag. Once that flag is up,
 * FixedUpdate starts Die for each instance not already dead or thanked.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]

public class Peoplebehavier : MonoBehaviour
{
    private  Transform target;      // ターゲット

    public   int       attackDamage = 1;         // 攻撃力
    public   float     moveSpeed    = 1.0f;      // 移動速度
    private  bool      deathFlag;                // 自分の死亡フラグ
    public   int       hitPoints    = 3;         // 体力

    private  CameraRect       cameraRect;
    public Rigidbody rigidB;
    public BoxCollider  boxCollider;
    /// <summary>
    /// FixedUpdate sets this just before starting Die, and the death sequence sets it at its end;
    /// it keeps FixedUpdate from starting Die twice.
    /// </summary>
    private bool dead;
    public AudioClip hit0;
    public AudioClip hit1;
    public AudioClip spawn;
    public AudioClip gyaa;
    public AudioClip thankyou;
    private bool taoreFlag;
    private int random;
    private float distantToPlayer;
    /// <summary>
    /// Set on player contact; it blocks a second thank-you and keeps the game-over check in
    /// FixedUpdate from starting another Die.
    /// </summary>
    private bool thankyouFlag;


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
        }

        // taoreFlag and random are set only in ApplyDamage's handgun death path; random 9 turns
        // the figure about its local x axis the other way, at 90 degrees per second.
        if (taoreFlag){
            if (random != 9){
                transform.Rotate(Vector3.left*Time.deltaTime*90);
            }else{
                transform.Rotate(Vector3.right*Time.deltaTime*90);
            }
        }

        // プレイヤの体力がゼロになったら消える
        if(PlayerDamage.gameSetFlag && !dead && !thankyouFlag){
            // dead is set before starting Die because Die has no guard of its own, so the next
            // step must not start a second one.
            dead = true;
            StartCoroutine(Die());
        }
    }


    // 衝突時
    public virtual void OnTriggerEnter(Collider other){

        // 衝突先のタグがプレイヤなら
        if (other.tag == "Player" && !deathFlag && !thankyouFlag){
            // The deathFlag test keeps a figure that has been shot down from thanking the player.
            GetComponent<AudioSource>().PlayOneShot(thankyou);
            thankyouFlag = true;
            StartCoroutine(Die());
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
        // シューティングのダメージ。弾の種類に応じて与えるダメージ値が変わる
        switch (shootNo){
            // ハンドガン
            case 0     : GetComponent<AudioSource>().PlayOneShot(hit0); break;
            // ガトリング
            case 1     : GetComponent<AudioSource>().PlayOneShot(hit1); break;
        }

        // 体力が0以下だったら何もしない
        if (hitPoints <= 0) yield break;

        // 引かれる前の体力から与えられたダメージの値を引いて代入する
        hitPoints -= damage;

        // もし自分が死亡状態ではなく、
        // かつダメージを与えられた後の体力が0以下だったら
        if (!dead && hitPoints <= 0){
            // Example with hitPoints 3 and damage 1: the first two hits leave 2 and 1 and shake
            // it, and the third reaches 0 and lands here. Later hits still play a hit sound, since
            // that comes before the hitPoints check, then stop at that check.
            GetComponent<AudioSource>().PlayOneShot(gyaa);
            deathFlag = true;
            rigidB.isKinematic = false;
            boxCollider.isTrigger = false;
            // ガトリング銃に当たった場合は、
            if (shootNo == 1){
                // Gatling hits push up 200 and back 310 in local space, then after a second add a
                // downward push and a further backward push.
                GetComponent<Rigidbody>().AddRelativeForce(0,200,-310);
                yield return new WaitForSeconds( 1.0f );
                GetComponent<Rigidbody>().AddForce(0, -100, 0);
                GetComponent<Rigidbody>().AddRelativeForce(0,0,-100);
                yield return new WaitForSeconds( 0.5f );
            }else{
                // Random.value covers 0 to 1 inclusive, so the result is 0 to 10, and only 9
                // reverses the fall direction in FixedUpdate.
                random = (int)(Random.value*10);
                taoreFlag = true;
                yield return new WaitForSeconds( 0.55f );
                yield return new WaitForSeconds( 0.5f );
            }
            GetComponent<Animation>().Stop();
            // Because dead is still false here, the next FixedUpdate that sees gameSetFlag starts
            // Die for this figure as well as for the others.
            PlayerDamage.playerHitPoints = 0;
            PlayerDamage.gameSetFlag = true;
            yield return new WaitForSeconds(1);
            dead = true;
        }else{
            // A hit that leaves hitPoints above zero only shakes the figure; it keeps walking
            // because deathFlag stays false.
            StartCoroutine(Vib());
        }
    }
    

    // ダメージされた時に振動する制御のメソッド
    public virtual IEnumerator Vib(){
        // The three tweens add +0.05, -0.1 and +0.05 on x. Each spans 0.5 s but starts 0.1 s after
        // the previous one, so they overlap and their offsets sum to zero.
        iTween.MoveAdd(gameObject, new Vector3(0.05f, 0, 0), .5f);
        yield return new WaitForSeconds(0.1f);

        iTween.MoveAdd(gameObject, new Vector3(-0.1f, 0, 0), .5f);
        yield return new WaitForSeconds(0.1f);

        iTween.MoveAdd(gameObject, new Vector3(0.05f, 0, 0), .5f);
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// This has no guard against repeat calls; callers gate it through dead and thankyouFlag. The
    /// camera report happens at once, while the counters and Destroy wait.
    /// </summary>
    public virtual IEnumerator Die (){
        if (cameraRect) {
            cameraRect.DestroyReport();
        }

        // The wait keeps the object and its AudioSource alive for 0.8 s after Die starts, so a
        // clip begun just before, such as thankyou, is not cut off at once.
        yield return new WaitForSeconds(0.8f);
        CameraControl.enemyNumber--;
        CameraControl.score++;
        Destroy(gameObject);
    }

}
