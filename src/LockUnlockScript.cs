/*
 * Gathers the child objects of a lock group and an unlock group into per-level lists. At Start it
 * shows the unlocked variant for every index up to the saved "UnlockLevel" and the locked variant
 * for the rest.
 */
using UnityEngine;
using System.Collections.Generic;

public class LockUnlockScript : MonoBehaviour {

	public GameObject Lock;

	public GameObject Unlock;

	private List <GameObject> LockObject = new List<GameObject> ();
	private List <GameObject> UnlockObject = new List<GameObject> ();
	Transform [] array1;
	Transform [] array2;

	public static int LevelNumber;

	void Awake ()
	{
		// GetComponentInChildren checks the object itself first, so the loops walk the roots'
		// direct children in order.
		Transform lockParent = Lock.GetComponentInChildren<Transform> ();
		Transform unlockParent = Unlock.GetComponentInChildren<Transform> ();

		foreach(Transform child in lockParent)
		{
			if(this.transform != child)
			{
				LockObject.Add (child.gameObject);
			}

		}

		foreach(Transform child in unlockParent)
		{
			if(this.transform != child)
			{
				UnlockObject.Add (child.gameObject);
			}
		}
	}

	// Use this for initialization
	void Start () {


		PlayerPrefs.SetInt ("UnlockLevel", PlayerPrefs.GetInt ("UnlockLevel"));

		for (int j = 0; j < LockObject.Count ; j++) {
			// E.g. UnlockLevel 2 unlocks indices 0, 1 and 2; UnlockObject needs at least as many
			// entries as LockObject.
			if(PlayerPrefs.GetInt ("UnlockLevel") >= j)
			{
				LockObject [j].SetActive (false);
				UnlockObject [j].SetActive (true);
			}
			else
			{
				LockObject [j].SetActive (true);
				UnlockObject [j].SetActive (false);
			}
		}

	}
}
