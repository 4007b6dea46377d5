/*
 * Drives the Animator's hands towards the optional rightHand and leftHand transforms on each IK
 * pass, using the shared weight handValue (0 ignores the goal, 1 reaches it), and forwards OnThrow
 * to GetGun.
 */
using UnityEngine;

public class EnamyIK : MonoBehaviour
{
    public Animator amin;
    public float handValue;
    public Transform rightHand, leftHand;
    private void Awake()
    {
        // Keeps an Inspector-assigned amin when this object has no Animator of its own.
        if (GetComponent<Animator>())
        {
            amin = GetComponent<Animator>();
        }
    }

    private void OnAnimatorIK(int layerIndex)
    {
        if (rightHand != null)
        {
            amin.SetIKPositionWeight(AvatarIKGoal.RightHand, handValue);
            amin.SetIKPosition(AvatarIKGoal.RightHand, rightHand.position);
        }
        if (leftHand != null)
        {
            amin.SetIKPositionWeight(AvatarIKGoal.LeftHand, handValue);
            amin.SetIKPosition(AvatarIKGoal.LeftHand, leftHand.position);
        }
    }
    private void OnThrow()
    {
        GetGun.instance.OnThrowGun();
    }
}
