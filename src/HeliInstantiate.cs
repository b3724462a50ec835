/*
 * Spawns one helicopter at a random start point once game time passes instantiateTime, first at 5
 * seconds. When no object named Apache(Clone) remains, the next spawn is set 180 seconds later; a
 * loss at 250 s gives a new one after 430 s.
 */
using UnityEngine;

public class HeliInstantiate : MonoBehaviour {

    public Transform heli;
    int instantiateTime=5;
	public Transform[] heliStartPosition;
    int NUMBER_OF_HELI_POSITION=7;

    bool isHeliInstantiate;

		public virtual void Start()
	{

    }
    
    // Update is called once per frame
	public virtual void Update() {

        // Integer Range excludes the top value, giving 0 to 6, so heliStartPosition needs at least
        // seven entries.
        int randomHeliPosition= Random.Range(0,NUMBER_OF_HELI_POSITION);
    if(Time.time>instantiateTime)
    {
        if(isHeliInstantiate==false)
        {
            isHeliInstantiate=true;
            Instantiate(heli,heliStartPosition[randomHeliPosition].transform.position,Quaternion.identity);
           
        }
    }

    if((GameObject.Find("Apache(Clone)")==null)&&isHeliInstantiate==true)
    {
        isHeliInstantiate=false;
        instantiateTime=(int)(Time.time+180);
	}
	
		}
}
