/*
 * Slides this object from one named scene marker to another after its on-screen button is pressed.
 * Start reads both marker positions and their distance, the button records the start time, and
 * Update interpolates by the time elapsed since then.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {
	
	public Vector3[] waypoint;
	bool isTrigger;
	public float speed=1.0f;
	float startTime;
	float journeyLength;
	
	public virtual void Start()
	{
        waypoint=new Vector3[2];
        waypoint[0]=GameObject.Find ("CameraWaypoint1").transform.position;
        waypoint[1]=GameObject.Find ("CameraWaypoint2").transform.position;
		// With a distance of 10 and speed 1, the trip takes 10 seconds.
		journeyLength=Vector3.Distance(waypoint[0],waypoint[1]);
	}
	
	public virtual void Update()
	{
		if(isTrigger)
		{
			// Goes from the first waypoint to the second at speed units per second and stops there.
			transform.position=Vector3.Lerp(waypoint[0],waypoint[1],(Time.time-startTime)*speed/journeyLength);
		}
	}
	
	public virtual void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.1f,Screen.width*0.1f,Screen.height*0.05f),"Move Camera"))
		{
			isTrigger=true;
			startTime=Time.time;
		}
    }
}
