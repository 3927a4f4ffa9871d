/*
 * Moves this object forward one unit per second and flips its yaw by 180 degrees when a forward
 * ray hits a collider named "movepoint".
 */
using UnityEngine;
public class Movesoldier : MonoBehaviour {

	Ray ray;
	 RaycastHit hit;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position, forward, Color.red); 
		transform.Translate(Vector3.forward * Time.deltaTime * 1f);
		
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		
        // Subtracting (0,-1,0) raises the ray origin one unit; it reaches 3 units ahead.
        if (Physics.Raycast(transform.position-new Vector3(0,-1,0), fwd,out hit,3f))
		{
			
			
			
			if(hit.collider.name =="movepoint")
			{
				transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y-180,transform.localEulerAngles.z); 
				
			}
			Debug.DrawLine(transform.position-new Vector3(0,-1,0), hit.point, Color.red);
		}
	}
}
