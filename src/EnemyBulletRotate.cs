/*
 * Drives an enemy that walks to point1 and then fights from there. While it is farther than
 * attackDist, it turns and moves toward point1 with the move clip looping and its Flame and Sparks
 * children hidden. In range, it stops, turns toward the object named EnemyFirePos, loops the
 * attack clip and freezes its rigidbody. The static PlayerRotation.isPause flag stops both clips
 * instead.
 */
using UnityEngine;

public class EnemyBulletRotate : MonoBehaviour {

	
	public GameObject target;
	public float speed=10f;
	
	public Transform point1;
	public float attackDist = 1;
	
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip idleAnim;
	
	public float interval = 10.0f;
	
	public PlayerRotation EBRPlayerRotation;
	
	public Transform model;	// Set in the editor
	
	private Transform me;
	private float tempspeed;
    public int localSpeed = 9;
    
    public virtual void Start()
    {
      target=GameObject.Find("EnemyFirePos");
		
		
		// tempspeed keeps the walking speed set in the inspector, because the attack branch sets
		// localSpeed to zero.
		tempspeed = localSpeed;
		if (!me)
			me = transform;
		
		
		model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		// make the attack on repeat
		model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
	
    }

    // Update is called once per frame
	public virtual void Update () {
		
		if(PlayerRotation.isPause)
		{
			model.animation.Stop(attackAnim.name);
			model.animation.Stop(moveAnim.name);	
		}
		else{	
		
		if(Vector3.Distance(me.position, point1.position) > attackDist)
		{
			
			stopeffects();
			
			// Slerp with 9 times deltaTime eases the facing toward point1, and the next line drops
			// pitch and roll so it turns only about Y.
			me.rotation = Quaternion.Slerp(me.rotation, Quaternion.LookRotation(point1.position  - me.position), Time.deltaTime*9);
            me.eulerAngles = new Vector3(0, me.eulerAngles.y, 0);
			
		    // Move me in our facing direction, based on our speed and time
		    Vector3 velocity = me.TransformDirection(0, 0, localSpeed);
			rigidbody.MovePosition(rigidbody.position + velocity * Time.deltaTime);
			
			model.animation.Play(moveAnim.name);
		}
		
		else if(Vector3.Distance(me.position, point1.position) <= attackDist )
        {
            localSpeed = 0;
			
			Vector3 dir=target.transform.position-transform.position;
			float step=speed*Time.deltaTime;
			
			// Turns at most speed radians per second toward the target; with speed 10 at 60 frames
			// per second that is about 0.17 radians a frame.
			Vector3 newDir=Vector3.RotateTowards(transform.forward,dir,step,0.5f);
			
			transform.rotation=Quaternion.LookRotation(newDir);
			
			if(!PlayerRotation.isPause)
			Attack();
			
		    // Freezing all position and rotation stops physics from pushing it off its post.
		    rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
		else
		{
			model.animation.Play(moveAnim.name);
			localSpeed = (int)tempspeed;
		}
		
		}
		
    }
	
	
	
	public virtual void Attack()
	{
		// Hit-reaction clips take priority and stop the attack; otherwise the attack goes on layer
		// 1 so it overrides base-layer clips.
		if(model.animation.IsPlaying("StandingGetHit") || model.animation.IsPlaying("Recovery_knocked_backward"))
		{
			model.animation.Stop(attackAnim.name);
		}
		
		else if(!model.animation.IsPlaying(attackAnim.name) || !model.animation.IsPlaying("Default") || !model.animation.IsPlaying("Running"))
		{
			model.animation[attackAnim.name].layer = 1;
			model.animation.Play(attackAnim.name);
		}
		
		
    }
	
	public virtual void stopeffects()
	{
		// Both children must exist under model, or the SetActive calls fail on null.
		Transform Flame = model.transform.Find("Flame");
		Transform Sparks = model.transform.Find("Sparks");
		Flame.gameObject.SetActive(false);
		Sparks.gameObject.SetActive(false);
	}
}
