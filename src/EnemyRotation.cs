/*
 * While the menu's static isPlay flag is set, eases this object's heading toward the object named
 * Main Camera at 2 times deltaTime per frame, zeroing pitch and roll so it turns only about Y.
 */
using UnityEngine;



public class EnemyRotation : MonoBehaviour {
	
	Vector3 targetDir;
	
	

	// Update is called once per frame
	
	public virtual void Update()
	{
		EnemyRotate();
	}
	
	public virtual void EnemyRotate()
	{
		if(Menu2.isPlay)
		{
			Vector3 eulerAngles = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(GameObject.Find("Main Camera").transform.position - transform.position) , 2 * Time.deltaTime).eulerAngles;

			eulerAngles.x = 0;
			eulerAngles.z = 0;
		
			transform.rotation = Quaternion.Euler(eulerAngles);
			
			targetDir = GameObject.Find("Main Camera").transform.position - transform.position;
		}
			
    
    }
}
