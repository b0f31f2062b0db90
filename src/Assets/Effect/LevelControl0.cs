/*
 * Runs one stage of the game. Start picks a spawn schedule from StageSelect.buttonOnFlag, Update
 * walks through it and calls EnemyInstant to place each enemy, and OnGUI draws the status bar and
 * decides between game over, stage clear and the missile-count end of stage 1. Those outcomes
 * start coroutines that wait, play a sound and load another scene, with endFlag, bgmFlag and
 * retryFlag making sure each one starts only once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelControl0 : MonoBehaviour {

		public Transform player;
		/// <summary>
		/// Spawn coordinates for the next enemy, boxed as numbers and read back with
		/// Convert.ToSingle; EnemyInstant, Tutorial1 and Tutorial2 all write them.
		/// </summary>
		public object x;
		public object z;
		private object cameraIns;
		private object enemyIns;
		private CameraControl cameraControl; 
		
		private float kihonTime;
		private float keikaTime;
		/// <summary>
		/// nextTime and nextEnemy are parallel schedules indexed by enemyNo: the seconds to wait
		/// after the previous spawn, and the prefab number to spawn.
		/// </summary>
		public UnityScript.Lang.Array nextTime = new UnityScript.Lang.Array(10);
		public UnityScript.Lang.Array nextEnemy = new UnityScript.Lang.Array(10);
		/// <summary>
		/// Schedule length, which is also the number of kills needed to clear the stage.
		/// </summary>
		private int enemyKazu;
		private int enemyNo = 0;
		/// <summary>
		/// Whole-second time at which the live enemy count fell to 0, or 0 while no such wait is
		/// running.
		/// </summary>
		private int enemy0KihonTime;
		private int enemy0KeikaTime;
		
		public GUISkin guiSkin;
	    public GUISkin guiSkinSS;
		
		public Transform enemy1;
		public Transform enemy2;
		public Transform enemy3;
		public Transform enemy4;
		public Transform enemy5;
		public Transform enemy6;
		public Transform enemy7;
		public Transform enemy8;
		public Transform enemy9;
		public Transform enemy10;


		public AudioClip kansei;
		public AudioClip go;
		public AudioClip back;
		public AudioClip win;
		public AudioClip lose;

		private bool bgmFlag = false;
	    private bool endFlag = false;
	    private int rest;
	    private bool retryFlag = false;
	    private float startTime;
	    private float clearTime;
	    
	    /// <summary>
	    /// Counts the targets placed in stage 1 and is static, so it is not reset when the scene
	    /// reloads.
	    /// </summary>
	    public static int targetNo = 0;
	    private int tuto2Result = 0;
	    private bool highScoreFlag = false;


		public void Start () {
	        cameraControl = (CameraControl)FindObjectOfType(typeof(CameraControl));
			kihonTime = Time.time;
			
			// A stage number with no matching branch keeps the ten-slot default arrays and leaves
			// enemyKazu at 0.
			if(StageSelect.buttonOnFlag==0){
		    nextTime = new int[]{1,50,1, 50,1 ,2 ,50,1, 3 ,5 };
		    nextEnemy= new int[]{1,1, 1, 1, 1, 2, 1 ,2, 1, 1 };
			
			enemyKazu = nextTime.length;
		    }
		    else if(StageSelect.buttonOnFlag==1){
		    nextTime =  new int[]{0,3,2, 99,  2, 2, 91,  2,3, 44, 3,3, 55, 3,3};
		    nextEnemy = new int[]{3,3,3, 3,   3, 3, 3,   3,3, 3,  3,3, 3,  3,3};
		    
		    enemyKazu = nextTime.length;
		    }
		    else if(StageSelect.buttonOnFlag==2){
		    nextTime = new int[]{0,5,2, 5,  5,  4,  1,  5,4, 4, 5,  4,  8,  1,  3};
		    nextEnemy =new int[]{5,1,2, 2,  3,  4,  5,  4,2, 3, 2,  4,  5,  5,  3};
		    
		    enemyKazu = nextTime.length;
		    }
		    else if(StageSelect.buttonOnFlag==9){
		    nextTime = new int[]{0,1,1,1,13, 7,  3,  5,  6,3, 5, 4,  8,  3,  4};
		    nextEnemy =new int[]{2,2,1,1,  6,  4,  6,  3,6, 6, 5,  2,  6,  6,  6};
		    
		    enemyKazu = nextTime.length;
		    }
		    else if(StageSelect.buttonOnFlag==10){
		    nextTime = new int[]{0,3,6,5, 1,  6,  4, 9,5, 2, 6,  5,  6,  4, 7, 3,  7,  5, 3,5};
		    nextEnemy =new int[]{6,2,4,5, 3,  4,  2, 7,1, 3, 2,  5,  7,  4, 6, 7,  3,  5, 4,7};
		    
		    enemyKazu = nextTime.length;
		    }

			startTime = Time.time;
			
		}

		public void OnGUI () {
	        GUI.skin = guiSkin;
	        GUI.Box (new Rect(0,0,Screen.width,30),string.Empty);
			// REST is refreshed only while the player is alive, so after death it stays at the
			// last value.
			if(PlayerDamage.playerHitPoints>0) rest = enemyKazu-CameraControl.score;
	        GUI.Label (new Rect(5,-8,200,50),"LIFE : "+PlayerDamage.playerHitPoints.ToString());
	        GUI.Label (new Rect(180,-8,200,50),"BEAM : "+PlayerAction.ammo0.ToString());
	        GUI.Label (new Rect(370,-8,250,50),"MISSILE : "+PlayerAction.ammo1.ToString());
	        GUI.Label (new Rect(610,-8,200,50),"REST : "+rest.ToString());

	        if(PlayerDamage.playerHitPoints<=0) {
	        	// bgmFlag stops the loss sound and the RetryWait coroutine from being started
	        	// again on every OnGUI call.
	        	if(!bgmFlag){
	        		bgmFlag = true;
	        		audio.Stop();
				    audio.PlayOneShot (lose);
				    StartCoroutine(RetryWait());
				}
	            GUI.skin = guiSkinSS;
		    	GUI.Box (new Rect(0,200,Screen.width,240), string.Empty);
		        GUI.Label (new Rect (255,210,350,150),"GAMEOVER");
		        GUI.Label (new Rect (230,300,350,150),"Retry : Z Key");
		        GUI.Label (new Rect (230,350,350,150),"Menu : X Key");
		        // Retry and menu keys are ignored until RetryWait has run for 2 seconds. endFlag
		        // prevents a second press from starting another scene load.
		        if(retryFlag){
		        if (Input.GetButtonDown("Fire")&&!endFlag)StartCoroutine(Retry());
		        if (Input.GetButtonDown("Reload")&&!endFlag)StartCoroutine(Menu());
		        }
	       }                           
	        else if(rest==0)   {
		        if(!bgmFlag){
		        	bgmFlag = true;
		        	audio.Stop();
				    audio.PlayOneShot (win);
		        }
	            GUI.skin = guiSkinSS;
		    	GUI.Box (new Rect(0,250,800,100), string.Empty);
	            GUI.Label (new Rect(200,270,400,70),"STAGE CLEAR !!");
	            if(!endFlag){
	            	// Unlock progress only moves forward. For example, clearing stage 2 while
	            	// clearFlag is 1 sets it to 3. Clearing stage 0 sets it to 6.
	            	if(StageSelect.clearFlag<StageSelect.buttonOnFlag+1){
	            		StageSelect.clearFlag = StageSelect.buttonOnFlag+1;
	            		if(StageSelect.buttonOnFlag==0) StageSelect.clearFlag = 6;
	            	}
	            	StartCoroutine(End());
	            	}
	       }

		   else if(StageSelect.buttonOnFlag==1 &&System.Convert.ToDouble(PlayerAction.ammo1)==0 && tuto2Result==0)  StartCoroutine(Tuto2ResultWait());

	       if(tuto2Result==2){
	            GUI.skin = guiSkinSS;
		    	GUI.Box (new Rect(0,250,800,180), string.Empty);
	            GUI.Label (new Rect(240,270,400,70),"GAME SET !!");
	            // Stage 1 has 15 scheduled targets, so 15 minus rest is the number of kills. With
	            // rest at 4 the score is 11.
	            GUI.Label (new Rect(255,350,400,70),"SCORE : "+((15-rest)).ToString());
	            if(StageSelect.highScore1<15-rest){
	            	StageSelect.highScore1 = (15-rest);
	            	highScoreFlag = true;
	            }
		    	if(!endFlag)StartCoroutine(End());
	       }
	       

		   if(StageSelect.buttonOnFlag==0  && enemyNo<=2)  {
	        GUI.skin = guiSkin;
	        GUI.Label (new Rect(420,70,400,70),"ARROW : ROTATE");
	        GUI.Label (new Rect(420,100,400,70),"Z : BEAM");
	        GUI.Label (new Rect(420,130,400,70),"X : MISSILE");
	        GUI.Label (new Rect(420,180,400,70),"CAMERA = ENEMY !");
		   }
			
		}
		
		public void Update() {
		    // Spawning stops once the schedule is used up or PlayerDamage.gameSetFlag is set.
		    if (enemyNo < enemyKazu &&!PlayerDamage.gameSetFlag){
		    keikaTime = Time.time;
		    
		    // The cast to int truncates the time. If the field empties at 12.7 s, the base is 12.
		    // At 13.0 s the difference becomes 1, which is over 0.1, so the next enemy appears at
		    // the next whole-second tick instead of waiting for nextTime.
		    if(CameraControl.enemyNumber==0 && enemy0KihonTime==0 ) enemy0KihonTime = (int)Time.time;
			if(enemy0KihonTime!=0) enemy0KeikaTime = (int)Time.time;
		    
		        if(keikaTime-kihonTime > System.Convert.ToSingle(nextTime[enemyNo]) || enemy0KeikaTime-enemy0KihonTime>0.1f ){
		            // No more than 4 live enemies are allowed. While the cap holds, the timers
		            // keep running, so the spawn happens on the first frame the count drops below
		            // 4.
		            if(CameraControl.enemyNumber<4)  {
				    EnemyInstant();
				    enemyNo +=1;
				    kihonTime = Time.time;
					// Both timers restart after every spawn, so each nextTime entry is measured
					// from the previous spawn.
					enemy0KihonTime =0;
					enemy0KeikaTime =0;
				    }
		        }
		    }
		}

		public void EnemyInstant () {
		   
		    if(StageSelect.buttonOnFlag==1) Tutorial2();
		    else {
		    	// Draws a random point in [-15, 15) on both axes and keeps it only if it lies more
		    	// than 10 units from the player. In stage 0, Tutorial1 replaces the point for the
		    	// first six enemies.
		    	while(true){
		    	    x = Random.value*30-15;
		            z = Random.value*30-15;
		    		if(StageSelect.buttonOnFlag==0) Tutorial1();
		    		float distance = Vector3.Distance(new Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)),player.position);
		    		if(distance>10) break;
		    	}
		    }

		    // Type 0 places nothing but still increases enemyNumber. Type 7 is placed at height 3
		    // and the others at height 1.
		    switch(System.Convert.ToInt32(nextEnemy[enemyNo])){
		    case 0:
		    break;

		    case 1:
		    enemyIns = Instantiate(enemy1, new Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)),transform.rotation);
		    break;

		    case 2:
		    enemyIns = Instantiate(enemy2, new Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)),transform.rotation);
		    break;

		    case 3:
		    enemyIns = Instantiate(enemy3, new Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)),transform.rotation);
		    break;

		    case 4:
		    enemyIns = Instantiate(enemy4, new Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)),transform.rotation);
		    break;

		    case 5:
		    enemyIns = Instantiate(enemy5, new Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)),transform.rotation);
		    break;

		    case 6:
		    enemyIns = Instantiate(enemy6, new Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)),transform.rotation);
		    break;

		    case 7:
		    enemyIns = Instantiate(enemy7, new Vector3(System.Convert.ToSingle(x),3,System.Convert.ToSingle(z)),transform.rotation);
		    break;

		    case 8:
		    enemyIns = Instantiate(enemy8, new Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)),transform.rotation);
		    break;

		    case 9:
		    enemyIns = Instantiate(enemy9, new Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)),transform.rotation);
		    break;

		    case 10:
		    enemyIns = Instantiate(enemy10, new Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)),transform.rotation);
		    break;
		    }
		    // The live count that Update checks. Other code is expected to lower it when an enemy
		    // dies.
		    CameraControl.enemyNumber+=1;
		}

		public void Tutorial1(){
		    // Fixed positions for schedule slots 0 to 5. Later slots keep the random point already
		    // drawn.
		    switch(enemyNo){
		        case 0:
		            x = 8; z = -8;
		        break;
		        case 1:
		            x = -8; z = -8;
		        break;
		        case 2:
		            x = 0; z = 11;
		        break;
		        case 3:
		            x = -10; z = -8;
		        break;
		        case 4:
		            x = 10; z = -10;
		        break;
		        case 5:
		            x = 12; z = 9;
		        break;
		    }
		}
		
		public void Tutorial2(){
		    // Stage 1 samples in [-20, 20) until the point falls in a ring around the player: 12
		    // to 15 units for the first ten targets, 17 to 20 units after that.
		    while(true){
		    x = Random.value*40-20;
        	z = Random.value*40-20;
        	float distance = Vector3.Distance(new Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)),player.position);
		    	if(enemyNo<10) {
		            if(distance>12 && distance<15) break;
		        }
		        else {
		            if(distance>17 && distance<20) break;
		        }
		    }
		    targetNo +=1;
		}


		/// <summary>
		/// While the value is 1, the OnGUI check does not start this coroutine again. After 4
		/// seconds the value becomes 2 and the GAME SET panel appears.
		/// </summary>
		public IEnumerator Tuto2ResultWait () {
			tuto2Result = 1;
			yield return new WaitForSeconds(4);
			tuto2Result = 2;
		}
       public IEnumerator RetryWait () {
			yield return new WaitForSeconds(2);
			retryFlag = true;
       }


		public IEnumerator End () {
			// Set before the wait so that OnGUI, which runs every frame, does not start End again.
			endFlag = true;
        	yield return new WaitForSeconds(3);

        	// In stage 1 the fanfare plays only when the score set a new high score. In every
        	// other stage it always plays.
        	if(StageSelect.buttonOnFlag==1){
        		if(highScoreFlag) audio.PlayOneShot (kansei);
        	}
        	else audio.PlayOneShot (kansei);

        	yield return new WaitForSeconds(2);
        	Application.LoadLevel("GameMenu");
		}

       public IEnumerator Retry () {
       		endFlag = true;
			audio.PlayOneShot (go);
        	yield return new WaitForSeconds(0.4f);
        	// The static StageSelect.retryFlag carries the retry request into the GMRetry scene.
        	StageSelect.retryFlag =true;
        	Application.LoadLevel("GMRetry");
       }

       public IEnumerator Menu () {
       		endFlag = true;
			// The 0.4-second wait lets the back sound start before the scene changes.
			audio.PlayOneShot (back);
        	yield return new WaitForSeconds(0.4f);
        	Application.LoadLevel("GameMenu");
       }
}
