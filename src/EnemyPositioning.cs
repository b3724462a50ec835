/*
 * Makes an enemy chase the object named Player and attack when close. Each frame it turns toward
 * the player about Y only and moves forward at localSpeed. Inside attackDist the speed drops to
 * zero and the one-shot attack clip plays on layer 1; outside it, the speed saved in tempspeed
 * comes back.
 */
using UnityEngine;

public class EnemyPositioning : MonoBehaviour {

	public float attackDist = 5;
	
	public Transform player;
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip idleAnim;

	public Transform model;	// Set in the editor
	
	float damage=0.5f;

	private Transform me;
	
	private float tempspeed;
    public int localSpeed = 9;

    

    public virtual void Start()
    {
	player=GameObject.Find("Player").transform;
	
	
	tempspeed = localSpeed;
        if(!me)
            me = transform;

	    model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		
		model.animation[attackAnim.name].wrapMode = WrapMode.Once;
    }

    // Update is called once per frame
	public virtual void Update() {
		
        me.rotation = Quaternion.Slerp(me.rotation, Quaternion.LookRotation(player.position  - me.position), Time.deltaTime*9);
		me.eulerAngles = new Vector3(0, me.eulerAngles.y, 0);
		
		
        // Move me in our facing direction, based on our speed and time
        Vector3 velocity = me.TransformDirection(0, 0, localSpeed);
		// localSpeed 9 at 60 frames per second moves it 0.15 units a frame.
		rigidbody.MovePosition(rigidbody.position + velocity * Time.deltaTime);
		model.animation.Play(moveAnim.name);
		
		
		if(Vector3.Distance(me.position, player.position) <= attackDist)
        {
            localSpeed = 0;
		
			Attack();
		}
		else
		{
			model.animation.Play(moveAnim.name);
			localSpeed = (int)tempspeed;
		}
	
    }
	
	
	public virtual void Attack()
	{
				// Only the layer assignment depends on this check, and Play runs on every call.
				if(!model.animation.IsPlaying(attackAnim.name))
				model.animation[attackAnim.name].layer = 1;
				
		model.animation.Play(attackAnim.name);
    }
}
