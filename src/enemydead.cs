/*
 * Spawns a ragdoll when an enemy dies, reports the kill to GamePlay on the NGUICamera object and
 * raises a static flag; StartAttack faces the player and plays Fire.
 */
using UnityEngine;

public class enemydead : MonoBehaviour {

	public GameObject Ragdolll;
	GameObject rag;
	public static bool Animatetogather;
    public Transform Player;
	public AnimationClip Fire;

	void Start ()
	{
		Animatetogather= false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	public void Enemydeadafun()
	{
		rag = Instantiate(Ragdolll,transform.position,transform.rotation) as GameObject;	
		Debug.Log("insragdolllll");
		GameObject.Find("NGUICamera").GetComponent<GamePlay>().EnemyesDeadIncrement();
		Animatetogather= true;
		// The ragdoll copy lives 7 seconds.
		Destroy(rag,7);
	}
	
	public void StartAttack()
	{
		transform.LookAt(Player);
		gameObject.GetComponent<Animation>().Play(Fire.name);
	}
}
