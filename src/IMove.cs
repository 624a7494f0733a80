/*
 * Moves this object in a loop through three waypoint objects while BirdScript.BirdMovement is
 * true. One of P1, P2 and P3 at a time selects the target, which the object turns toward and
 * approaches each frame. Arriving near a waypoint selects the next one, wrapping from the third
 * back to the first.
 */
using UnityEngine;

public class IMove : MonoBehaviour {
	public GameObject position1;
	public GameObject position2;
	public GameObject position3;
	
	/// <summary>
	/// Units per second, scaled by Time.deltaTime in MoveTowards.
	/// </summary>
	public int speed = 50;
	private bool P1;
	private bool P2;
	private bool P3;
	// Use this for initialization
	void Start () {
		P1 = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(BirdScript.BirdMovement)
		{
		
		if(P1)
		{
		// Only the first leg snaps to face its target with LookAt before the Slerp, so the turn on
		// that leg is immediate.
		transform.LookAt(position1.transform);
		Vector3 targetDir = position1.transform.position - transform.position;
       	Quaternion rotation = Quaternion.LookRotation(targetDir,Vector3.up);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);
		
		transform.position = Vector3.MoveTowards(transform.position, position1.transform.position, Time.deltaTime * speed);
		}
		
		else if(P2)
		{
		
		Vector3 targetDir = position2.transform.position - transform.position;
       	Quaternion rotation = Quaternion.LookRotation(targetDir,Vector3.up);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);
		
		transform.position = Vector3.MoveTowards(transform.position, position2.transform.position, Time.deltaTime * speed);
		}
		
		else if(P3)
		{
		
		Vector3 targetDir = position3.transform.position - transform.position;
       	Quaternion rotation = Quaternion.LookRotation(targetDir,Vector3.up);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);
		
		transform.position = Vector3.MoveTowards(transform.position, position3.transform.position, Time.deltaTime * speed);
		}
		
		
		// The arrival tests compare only x and z, within 3 units, and run in this order whatever
		// the current target is, so being inside any waypoint's square selects the next one.
		if ( (transform.position.x <= position1.transform.position.x + 3.0f) && (transform.position.x >= position1.transform.position.x - 3.0f) && (transform.position.z <= position1.transform.position.z + 3.0f)&&(transform.position.z >= position1.transform.position.z - 3.0f) )  
		{
			
		
		
		
		P2 = true;
		P1 = false;
		P3 = false;
		
			
			
		}
		
		
		if ( (transform.position.x <= position2.transform.position.x + 3.0f) && (transform.position.x >= position2.transform.position.x - 3.0f) && (transform.position.z <= position2.transform.position.z + 3.0f)&&(transform.position.z >= position2.transform.position.z - 3.0f) )
		{
		
		P2 = false;
		P1 = false;
		P3 = true;
		
		}
		
		
		if ( (transform.position.x <= position3.transform.position.x + 3.0f) && (transform.position.x >= position3.transform.position.x - 3.0f) && (transform.position.z <= position3.transform.position.z + 3.0f)&&(transform.position.z >= position3.transform.position.z - 3.0f) )
		{
		
		
			
		P2 = false;
		P1 = true;
		P3 = false;
		
		}
		
		}
	}
}
