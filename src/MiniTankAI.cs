/*
 * Turns a turret toward the object named EnemyFirePos and fires bullet bursts while the game is
 * not paused and a PlayerSpawn object exists. BulletFire spaces shots fireRate apart. After
 * fifteen shots it sets a pause time and clears isMachineFire, the flag Update uses to replay the
 * firing sound when SoundOn is True.
 */
using UnityEngine;

public class MiniTankAI : MonoBehaviour {
	public Transform bullet;
	public Transform bulletPosition;
	public AudioClip enemyAudio;
	
	float nextFire=0;

	float fireRate=0.2f;
	float bulletSpeed=70f;
	
	int stopMiniTankFireing=0;
	int countBullets;
	
	bool isMachineFire;
	public PlayerRotation SPlayerRotation;

	// Update is called once per frame
	public virtual void Update () {
		
		if(!PlayerRotation.isPause)
		{
		if(isMachineFire==true && (audio.isPlaying==false) && (PlayerPrefs.GetString("SoundOn")=="True"))
		{
			audio.clip=enemyAudio;
			audio.Play();
			isMachineFire=true;
		}
		
		GameObject player=GameObject.Find("PlayerSpawn");
		if(player==null)
		return;
		
		Vector3 targetPosition=GameObject.Find("EnemyFirePos").transform.position;
		// The look rotation points from the target back toward this object, and X is then pinned
		// at 270 with Z zeroed.
		Vector3 eulerAngles = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(transform.position - targetPosition) , 2 * Time.deltaTime).eulerAngles;
		
		eulerAngles.x = 270;
		eulerAngles.z = 0;
		
		
		transform.rotation = Quaternion.Euler(eulerAngles);
		
		if(Time.time > stopMiniTankFireing)
		{
			Invoke("BulletFire",0);
		}
		}
    }
	
	public virtual void BulletFire()
	{
		if(Time.time > nextFire ){
			isMachineFire=true;
			Transform instantiatedBullet = Instantiate(bullet,bulletPosition.position,bulletPosition.rotation) as Transform;
			// Bullets move along local Y at 70 units per second and are destroyed after 0.5
			// seconds, so they reach about 35 units.
			instantiatedBullet.rigidbody.velocity = transform.TransformDirection(new Vector3 (0, bulletSpeed,0));
			Physics.IgnoreCollision(instantiatedBullet.collider, collider);
			Object.Destroy(instantiatedBullet.gameObject,0.5f);
			nextFire= Time.time+fireRate;
			countBullets++;
			if(countBullets>14)
			{
				countBullets=0;
				
				// The int cast truncates, so at Time.time 10.7 firing resumes after 13, a pause of
				// 2.3 seconds.
				stopMiniTankFireing=(int)(3+Time.time);
				
				isMachineFire=false;
			}
		}    
		
    }
}
