/*
 * Drives a rider's Animator: each frame it sets moveAlong to 1, and in the IK pass it pins each
 * assigned hand to its target at full weight and turns the head partway toward camPoint.
 */
using UnityEngine;

public class FrontPlayer : MonoBehaviour
{
    public Transform IK_rightHandTarget;
    public Transform IK_leftHandTarget;
    private Transform lookPoint;
    public Transform camPoint;
    private Animator myAnimator;
    private int IK_rightWeight = 1, IK_leftWeight = 1;


    void Start ()
    {
        myAnimator = GetComponent<Animator>();
        // The look target is copied once, so reassigning camPoint later has no effect.
        lookPoint = camPoint;
    }
    
    void Update ()
    {
        myAnimator.SetFloat("moveAlong", 1f);
    }

    void OnAnimatorIK(int layerIndex)
    {
        // A null target skips that hand, leaving its animated pose.
        if(IK_rightHandTarget != null)
        {
            myAnimator.SetIKPositionWeight(AvatarIKGoal.RightHand, IK_rightWeight);
            myAnimator.SetIKRotationWeight(AvatarIKGoal.RightHand, IK_rightWeight);

            myAnimator.SetIKPosition(AvatarIKGoal.RightHand, IK_rightHandTarget.position);
            myAnimator.SetIKRotation(AvatarIKGoal.RightHand, IK_rightHandTarget.rotation);

        }

        if(IK_leftHandTarget != null)
        {
            myAnimator.SetIKPositionWeight(AvatarIKGoal.LeftHand, IK_leftWeight);
            myAnimator.SetIKRotationWeight(AvatarIKGoal.LeftHand, IK_leftWeight);

            myAnimator.SetIKPosition(AvatarIKGoal.LeftHand, IK_leftHandTarget.position);
            myAnimator.SetIKRotation(AvatarIKGoal.LeftHand, IK_leftHandTarget.rotation);
        }

        myAnimator.SetLookAtPosition(lookPoint.transform.position);
        // A weight of 0.5 blends the head halfway between the animated pose and the look target.
        myAnimator.SetLookAtWeight(.5f);
    }
}
