/*
 * Drives one ranged enemy every frame from its distance to the player. Beyond activationDistance
 * it idles. Between attackDist and activationDistance it turns toward the player, and it also runs
 * at the player if runTowrdsPlayer is set. Within attackDist it fires, but only when a linecast
 * reaches the player. Firing goes through a magazine, a fire-rate cooldown, a reload timer and a
 * random pause after every fifteen volleys, with all of this state kept in private fields between
 * frames. Nothing runs once Status hp reaches zero, and a pause or a dead player forces the idle
 * clip.
 */
using UnityEngine;
  
public class EnemyController : MonoBehaviour {

	public AnimationClip idleAnim;
	public AnimationClip attackAnim;
	public AnimationClip reloadAnim;
	public AnimationClip runAnim;

	public Transform bullet;
	public Transform bulletPosition;
	public Transform flamePos;
	public Transform player;
	public Transform seePlayerFrom;
	 
	public Status status;

    float tempspeed;

    
	public bool runTowrdsPlayer;
	public  int   activationDistance = 40;
	public  float attackDist = 30;
	public  float runSpeed = 2;
	public  float bulletSpeed = 100;
	public  int   totalBulletsFireInSingleShoot = 1;
	public  int   currentBulletsInMagazine			= 30;
	public  int  maximumBulletsInMagazine			= 30;
	public  int   totalBullets						= 900000;
	public  float fireRate							= 0.2f;
	public  float reloadTime							= 2f;
	/// <summary>
	/// Absolute game time at which the current reload ends; BulletFire clears isReloading only
	/// after Time.time passes it.
	/// </summary>
	float reloadEndTime								= 2;
	public  float distance							= 20f;
	public  float fireRatio							= 5f;
	float turnSpeed								= 5f;
	float time;

	/// <summary>
	/// Both are absolute times: the earliest moment of the next volley, and the end of the random
	/// rest pause.
	/// </summary>
	float nextFire, stopFiringForSomeTime;
	/// <summary>
	/// Counts volleys rather than single bullets.
	/// </summary>
	int countBullets;
	public GameObject flame;
	bool isReloading;
	float fireTime;
	public PatrolBehavior patrolBehavior;
	float localSpeed = 5f;
	void Start () {
		if(player==null)
		{
			player = GameObject.Find("Player").transform;
		}


        // Keeps the starting speed so that it can be restored after Attack sets localSpeed to
        // zero.
        tempspeed = localSpeed;
	}

	void Update () {

		if (status.hp <= 0)
			return;

		
		if(Global.isPause|| HealthBar.curHealth<=0)
		{
            animation.Play(idleAnim.name, PlayMode.StopAll);
			return;
		}


		if (Vector3.Distance (player.position, transform.position) <= activationDistance) {

			float distanceOfplayer = Vector3.Distance (transform.position, player.position);
			
			// With the defaults (activation 40, attack 30), a player 35 units away makes the enemy
			// turn or run, and one 25 units away makes it attack.
			if (distanceOfplayer > attackDist) {
				
                if(runTowrdsPlayer)
				RunTowardsPlayer ();


                localSpeed = tempspeed;


                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(player.position - transform.position), Time.deltaTime * 9);
                // Zeroing pitch and roll keeps the enemy upright and turning on yaw only.
                transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
				
			} else if (distanceOfplayer <= attackDist) {
				
				localSpeed = 0;

				Attack ();
				
			}
			else
				animation.Play(idleAnim.name, PlayMode.StopAll);
            
		} else {
            animation.Play(idleAnim.name, PlayMode.StopAll);
		}
	}

	void RunTowardsPlayer(){
        animation.Play(runAnim.name, PlayMode.StopAll);
		transform.forward =  player.position - transform.position;
		// Translate moves in local space, so after facing the player the enemy closes in at
		// runSpeed units per second.
		transform.Translate(Vector3.forward *runSpeed * Time.deltaTime);
	}

	void Attack(){

		// When the enemy cannot fire, it switches to idle unless it is reloading, so the reload
		// clip is not cut off.
		if (Time.time > stopFiringForSomeTime  && IsPlayerInFront ()) {
			BulletFire ();
		} else if (!isReloading) {
            animation.Play(idleAnim.name, PlayMode.StopAll);
		}
		

		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(player.position - transform.position), Time.deltaTime * 9);
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);

	}

	/// <summary>
	/// Once called, this re-invokes itself every 25 seconds, spawning the flame and destroying it
	/// almost at once.
	/// </summary>
	void Spark(){
		GameObject spark = Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation) as GameObject ;
		Destroy (spark, .000000067f);
		print ("Spark");
		Invoke ("Spark", 25);
	}


	void BulletFire(){

		// A reload only finishes on a BulletFire call made after reloadEndTime has passed.
		if (isReloading && reloadEndTime < Time.time) {
			isReloading = false;
		}

		if (Time.time > nextFire && !isReloading) {

			if (currentBulletsInMagazine > 0) {

                animation.Play(attackAnim.name, PlayMode.StopAll);

				for(int i= 1; i <= totalBulletsFireInSingleShoot; i++){
					Transform b = Instantiate (bullet, bulletPosition.position, player.rotation)as Transform;
					// Each bullet is aimed from the muzzle at the player's position at bulletSpeed
					// and despawns after 2.5 seconds.
					Vector3 dirWithSpeed= ((player.position - bulletPosition.position).normalized) * bulletSpeed;
					b.rigidbody.velocity = dirWithSpeed;	
					Destroy (b.gameObject, 2.5f);
					currentBulletsInMagazine --; 
				}
				// With fireRate 0.2, this allows at most five volleys per second.
				nextFire = Time.time + fireRate;
				countBullets++;
			
				// On the fifteenth volley the counter resets and a rest of 2 to 5 seconds begins,
				// which Attack checks.
				if (countBullets > 14) {
					countBullets = 0;
					stopFiringForSomeTime =  Random.Range (2f, 5f)+Time.time;
	
				}

			} else {

				ReloadGun ();
			
			}
		}

	}

	/// <summary>
	/// If the reserve is empty, isReloading is still set, but reloadEndTime keeps its past value,
	/// so the next BulletFire clears the flag again.
	/// </summary>
	void ReloadGun(){
			isReloading = true;
			if (totalBullets > 0) {
                animation.Play(reloadAnim.name, PlayMode.StopAll);
				reloadEndTime = Time.time + reloadTime;
				
				// Example: a reserve of 900000 and a maximum of 30 leave 899970 in reserve and a
				// full magazine; a reserve of 12 gives a magazine of 12 and an empty reserve.
				if(totalBullets >= maximumBulletsInMagazine){

					totalBullets -= maximumBulletsInMagazine;
					currentBulletsInMagazine = maximumBulletsInMagazine;

				}else{
					
					currentBulletsInMagazine = totalBullets;
					totalBullets = 0;
				}
			}
	}

	bool IsPlayerInFront(){
		
		RaycastHit hitInfo;
		// Only layers in mask are tested. The result is true only if the first collider hit is
		// tagged "Player", and the debug lines show in the Scene view for half a second.
		bool isHit = Physics.Linecast (seePlayerFrom.position, player.position, out hitInfo, mask.value);
		if (isHit) {
			if (hitInfo.collider.tag == "Player") {
				Debug.DrawLine (seePlayerFrom.position, player.position, Color.green, 0.5f);
					return true;
			}
		}else
			Debug.DrawLine (seePlayerFrom.position, player.position, Color.red, 0.5f);
		
		return false;
	}

	public LayerMask mask; 

	public AnimationClip animIdle;
	public AnimationClip animFire;

	/// <summary>
	/// When the object is selected, draws the activation radius in blue and the attack radius in
	/// red.
	/// </summary>
	void OnDrawGizmosSelected(){
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere (transform.position, activationDistance);
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere (transform.position, attackDist);
	}

}
