/*
 * Handles the bike's crashes, its win trigger and its heading toward the finish line, under either
 * of two race managers. When Game_Manager.GMInstance exists, grass, head and finish-trigger hits
 * replace the rider with a ragdoll stored on that manager and call its GameOver. Otherwise these
 * hits go through Crash and GameManager. Field i stops a second ragdoll from spawning.
 */
using UnityEngine;
using System;

public class BIkeCollisionScript : MonoBehaviour {
	public GameObject CameraInstaPoint,Char,CharRagdol,BackPoint,FrontPoint,WrongWayIndicator;
	public float direction;
	public Vector3 dir;
	public GameObject FinishObject,Cam;
	/// <summary>
	/// Stays 0 until the rider becomes a ragdoll and is never reset here.
	/// </summary>
	public int i;

	// Use this for initialization
	void Start () {
		// Update reads FinishObject every frame, so this must be set before the first Update. Where no
		// Game_Manager runs the race, GameManager.InstantiateBike has set it.
		if (Game_Manager.GMInstance)
			FinishObject = Game_Manager.GMInstance.SelectedFinishLine;
	}

	/// <summary>
	/// A crash where GameManager runs the race: the ragdoll once, then its game-over menu.
	/// </summary>
	void Crash () {
		if (i == 0) {
			Char.SetActive (false);
			Instantiate (CharRagdol, Char.transform.position, Char.transform.rotation);
			Cam.GetComponent<RMCSmoothFollow> ().enabled = false;
			i = 1;
		}
		GameManager.GMInstance.GameOverCode ();
	}
	
	void OnCollisionEnter (Collision other) {
		// Without Game_Manager only the grass and head tags crash, and axe hits are ignored.
		if (!Game_Manager.GMInstance) {
			if (other.gameObject.tag == "Grass" || other.gameObject.tag == "Head")
				Crash ();
			return;
		}

		if(other.gameObject.tag == "Grass"){
			// Both i and IsRag must be clear, so neither path can spawn a second ragdoll, while
			// GameOver below still runs on every hit.
			if (i == 0 && !Game_Manager.GMInstance.IsRag) {
				Char.SetActive (false);
				Game_Manager.GMInstance.Rag = Instantiate (CharRagdol, Char.transform.position, Char.transform.rotation);
				Game_Manager.GMInstance.IsRag = true;
				Cam.GetComponent<RMCSmoothFollow> ().enabled = false;
				i = 1;
			}
			Game_Manager.GMInstance.GameOver ();
		}

		if(other.gameObject.tag == "Head"){

			if (i == 0 && !Game_Manager.GMInstance.IsRag) {
				Char.SetActive (false);
				Game_Manager.GMInstance.Rag = Instantiate (CharRagdol, Char.transform.position, Char.transform.rotation);
				Game_Manager.GMInstance.IsRag = true;
				Cam.GetComponent<RMCSmoothFollow> ().enabled = false;
				i = 1;
			}
			Game_Manager.GMInstance.GameOver ();
		}
		// This only raises a flag, which makes Update stop forcing local x to 0.
		if(other.gameObject.tag == "Axe"){
			Game_Manager.GMInstance.IsAxeForce = true;
		}


	}
	void OnTriggerEnter(Collider other){

		if (other.gameObject.tag == "End") {
			if (Game_Manager.GMInstance)
				Game_Manager.GMInstance.IsWin = true;
			else
				GameManager.GMInstance.GameWinCode ();
			// Stops Update, so x pinning and the heading check end with the race.
			this.enabled = false;

		}





		if(other.gameObject.tag == "Finish"){
			if (!Game_Manager.GMInstance) {
				Crash ();
				return;
			}

			if (i == 0 && !Game_Manager.GMInstance.IsRag) {
				Game_Manager.GMInstance.a1.PlayOneShot (Game_Manager.GMInstance.WaterSplashSnd);
				Char.SetActive (false);
				Game_Manager.GMInstance.Rag = Instantiate (CharRagdol, Char.transform.position, Char.transform.rotation);
				Game_Manager.GMInstance.IsRag = true;
				// The splash goes at the bike's x and z but at a fixed height of 0.71.
				Instantiate (Game_Manager.GMInstance.WaterSpalashEffect, new Vector3(this.transform.position.x,.71f,this.transform.position.z),Quaternion.Euler(0f,0f,0f));
				Cam.GetComponent<RMCSmoothFollow> ().enabled = false;
				i = 1;
			}
			Game_Manager.GMInstance.GameOver ();
		}
	}

	void Update () {
		if(Game_Manager.GMInstance && !Game_Manager.GMInstance.IsLeft && !Game_Manager.GMInstance.IsSpeedBreakerFlip && !Game_Manager.GMInstance.IsAxeForce){
			// Pins local x to 0 and keeps height and forward position.
			this.transform.localPosition = new Vector3(0f,this.transform.localPosition.y,this.transform.localPosition.z);
		}

			dir = (FinishObject.transform.position - this.transform.position).normalized;
			// Dot of two unit vectors is the cosine between heading and the finish: 1 facing it, 0
			// side-on, -1 facing away.
			direction = Vector3.Dot (dir, transform.forward);

	}

}
