/*
 * Reacts to collisions by the other object's tag. Grass ends the game. Road and Finish first swap
 * the character for a ragdoll, then end the game, and Finish also plays a sound and spawns an
 * effect at height 0.71. Axe sets IsAxeForce.
 */
using UnityEngine;

public class HeadCollision : MonoBehaviour {
	public GameObject Char;
	public GameObject Ragdol;

	public int i;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	 void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "Grass")
		{
			Game_Manager.GMInstance.GameOver ();
		}

		if(other.gameObject.tag == "Road")
		{
			// i and IsRag both guard the swap, so repeated hits spawn only one ragdoll.
			if(i==0 && Game_Manager.GMInstance.IsRag == false)
			{
				Instantiate (Ragdol, Char.transform.position, Char.transform.rotation);
				Char.gameObject.SetActive(false);
				Game_Manager.GMInstance.IsRag = true;
				i =1;
			}
			Game_Manager.GMInstance.GameOver ();
		}

		if(other.gameObject.tag == "Finish")
		{
			if(i==0 && Game_Manager.GMInstance.IsRag == false)
			{
				Game_Manager.GMInstance.a1.PlayOneShot(Game_Manager.GMInstance.WaterSplashSnd );
				Instantiate (Ragdol, Char.transform.position, Char.transform.rotation);
				Char.gameObject.SetActive(false);
				Game_Manager.GMInstance.IsRag = true;
				Instantiate(Game_Manager.GMInstance.WaterSpalashEffect ,new Vector3(transform.position.x,0.71f,transform.position.z),Quaternion.Euler(0,0,0)); 
				i =1;
			}
			Game_Manager.GMInstance.GameOver ();
		}

		if(other.gameObject.tag == "Axe")
		{
			Game_Manager.GMInstance.IsAxeForce = true;
		}
	}
}
