/*
 * Spins the tail fan about X and the top fan about Z at wingsSpeed degrees per second.
 */
using UnityEngine;

public class HeliMainWingSpin : MonoBehaviour
{
	
    public GameObject backFan;
    public GameObject topfan;
	
    public float wingsSpeed=1000;
	
	// Update is called once per frame
	
	public virtual void Update()
	{
        backFan.transform.Rotate(wingsSpeed*Time.deltaTime,0,0);
        topfan.transform.Rotate(0,0,wingsSpeed*Time.deltaTime);
    }
}
