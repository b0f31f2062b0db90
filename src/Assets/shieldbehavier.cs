/*
 * A shield that stays up, flickers, drops away, recharges and comes back, in a loop driven from
 * Update. All times are whole seconds taken from Time.time, and shieldFlag and chargeFlag choose
 * which phase's clock is running. ShieldOff hands over from the up phase to the charge phase, and
 * shieldDown tells the ShieldAction on shieldBody whether the shield is down.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class shieldbehavier : MonoBehaviour
{
    public AudioClip shield;

    int shieldTime1;
    int shieldTime2;
    int chargeTime1;
    int chargeTime2;

    bool shieldFlag = true;
    bool chargeFlag = true;

    public float shieldKeepTime = 8;
    public float shieldChargeTime = 2;

    public MeshRenderer meshR;

    public Transform shieldBody;

    object shieldAct;

    public void Start () {
        shieldTime1 = (int)Time.time;
        shieldAct = shieldBody.GetComponent(typeof(ShieldAction));
    }

    public void Update () {
        if(shieldFlag){
            shieldTime2 = (int)Time.time;
        }

        // With whole seconds, a keep time of 8 needs a gap of 9: a shield raised at second 3
        // starts going off at second 12.
        if(shieldTime2 - shieldTime1 > shieldKeepTime && shieldFlag){
            shieldFlag = false;
            StartCoroutine(ShieldOff());
        }

        if(chargeFlag){
            chargeTime2 = (int)Time.time;
        }

        // chargeFlag starts true and chargeTime1 starts at 0, so this branch also runs once early,
        // as soon as the truncated time passes 2, and that restarts the up clock.
        if(chargeTime2 - chargeTime1 > shieldChargeTime && chargeFlag){
            transform.localPosition = new Vector3(0,0,1);
            ((ShieldAction)shieldAct).shieldDown = false;
            shieldFlag = true;
            chargeFlag = false;
            shieldTime1 = (int)Time.time;
        }

    }

    public void OnTriggerEnter (Collider shootCol){
        if(shootCol.tag == "Shoot0"){
            audio.PlayOneShot(shield);
        }
        
        if(shootCol.tag == "Shoot1"){
            audio.PlayOneShot(shield);
        }

    }

    /// <summary>
    /// Flickers the mesh for 2.7 seconds in all, then moves the shield 500 units down and starts
    /// the charge clock; the restore in Update later sets localPosition back to (0,0,1).
    /// </summary>
    public IEnumerator ShieldOff () {
        meshR.enabled = false;
        yield return new WaitForSeconds(0.2f);
        meshR.enabled = true;
        yield return new WaitForSeconds(1);
        meshR.enabled = false;
        yield return new WaitForSeconds(0.2f);
        meshR.enabled = true;
        yield return new WaitForSeconds(0.7f);
        meshR.enabled = false;
        yield return new WaitForSeconds(0.2f);
        meshR.enabled = true;
        yield return new WaitForSeconds(0.4f);
        transform.Translate(new Vector3(0,-500,0));
        ((ShieldAction)shieldAct).shieldDown = true;
        chargeFlag = true;
        chargeTime1 = (int)Time.time;
    }

    public void Die () {
        Destroy(gameObject);
    }

}
