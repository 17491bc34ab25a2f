/*
 * Poses a humanoid rider on a bike in each IK pass. Unless hit is true, the head looks at
 * LookAtpoint, chest and spine copy the local rotations of marker transforms, and the elbows are
 * pulled halfway toward hint points. While Ride is true, both hands and feet are pinned to markers
 * on the bike. Start must cache the Animator before any IK pass uses anim.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerControllerScript : MonoBehaviour {

	public static int health=100;

	public Transform bike;
	[HideInInspector]
	public Animator anim;
	bool Attack;
	bool right;
	bool Ride=true;

	public Transform LookAtpoint;
	public Transform SpinePoint;
	public Transform ChestPoint;
	public Transform LeftElbowPoint;
	public Transform RightElbowPoint;
	public Transform LeftHandPos;
	public Transform RightHandPos;
	public Transform LeftFootPos;
	public Transform RightFootPos;

	bool left = true;
	float leftHandWeight = 1;
	float rightHandWeight = 1;

	bool hit;

	// Use this for initialization
	void Start () 
	{
		anim = GetComponent<Animator> ();
		Ride = true;
	}
		
	/// <summary>
	/// Unity calls this only for Animator layers with IK Pass enabled, after the animation pose is
	/// evaluated.
	/// </summary>
	void OnAnimatorIK()
	{	
		if (!hit) 
		{
			anim.SetLookAtPosition (LookAtpoint.position);
			anim.SetLookAtWeight (1f);


			anim.SetBoneLocalRotation (HumanBodyBones.Chest, ChestPoint.localRotation);
			anim.SetBoneLocalRotation (HumanBodyBones.Spine, SpinePoint.localRotation);


			anim.SetIKHintPosition (AvatarIKHint.LeftElbow, LeftElbowPoint.position);
			anim.SetIKHintPositionWeight (AvatarIKHint.LeftElbow, .5f);

			anim.SetIKHintPosition (AvatarIKHint.RightElbow, RightElbowPoint.position);
			anim.SetIKHintPositionWeight (AvatarIKHint.RightElbow, .5f);
		}

			if (Ride) 
			{
				LeftHandHold ();
				RightHandHold ();
				LeftFootHold ();
				RightFootHold ();
			}
	}

	/// <summary>
	/// The weight starts at 1 and grows by Time.deltaTime on every IK pass. The hand rotation goal
	/// is the bike's local rotation, not its world rotation.
	/// </summary>
	public void LeftHandHold()
	{
		leftHandWeight +=  Time.deltaTime;

		anim.SetIKPositionWeight (AvatarIKGoal.LeftHand, leftHandWeight);
		anim.SetIKPosition (AvatarIKGoal.LeftHand, LeftHandPos.position);
		anim.SetIKRotationWeight (AvatarIKGoal.LeftHand, leftHandWeight);
		anim.SetIKRotation (AvatarIKGoal.LeftHand, bike.localRotation);
	}

	public void RightHandHold()
	{
		rightHandWeight +=  Time.deltaTime;
		anim.SetIKPositionWeight (AvatarIKGoal.RightHand, rightHandWeight);
		anim.SetIKPosition (AvatarIKGoal.RightHand, RightHandPos.position);
		anim.SetIKRotationWeight (AvatarIKGoal.RightHand, rightHandWeight);
		anim.SetIKRotation (AvatarIKGoal.RightHand, bike.localRotation);
	}

	/// <summary>
	/// The feet get full position weight but no rotation goal, so their orientation comes from the
	/// animation.
	/// </summary>
	public void LeftFootHold()
	{
		anim.SetIKPositionWeight (AvatarIKGoal.LeftFoot,1);
		anim.SetIKPosition (AvatarIKGoal.LeftFoot, LeftFootPos.position);
	}

	public void RightFootHold()
	{
		anim.SetIKPositionWeight (AvatarIKGoal.RightFoot,1);
		anim.SetIKPosition (AvatarIKGoal.RightFoot, RightFootPos.position);
	}
}
