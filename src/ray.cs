/*
 * Casts a 5-unit ray forward each frame; while it hits a collider named "Enemy", that enemy
 * attacks and the player's health drains by that frame's time.
 */
using UnityEngine;

public class ray : MonoBehaviour {
	
	RaycastHit hit;
	public GameObject UIScriptcalling;
	
	
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position, forward, Color.red); 
		
		
		if (Physics.Raycast(transform.position, forward, out hit, 5f))
		{
            
			if(hit.collider.name =="Enemy")
			{
			hit.collider.gameObject.GetComponent<enemydead>().StartAttack();
			UIScriptcalling.GetComponent<GamePlay>().Playerhealth();
			
			}
           
        }
	}
}
