using UnityEngine;

public class collideWithEnemy : MonoBehaviour {
	
	GameObject rag;
		void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Any colliding object tagged "Stone" is destroyed. All other tags are ignored.
	/// </summary>
	void OnCollisionEnter (Collision col)
{
	if(col.gameObject.tag == "Stone")
	{
		Destroy(col.gameObject);
		Debug.Log("hjgfajdsg");
	}
	
}	
	
}
