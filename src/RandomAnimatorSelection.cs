/*
 * At Awake, assigns one of two controllers to this object's Animator. Random.Range(0, 10) is even
 * for 0, 2, 4, 6 and 8, which picks the first controller; odd values pick the second, so each has
 * an equal chance.
 */
using System;
using UnityEngine;

public class RandomAnimatorSelection : MonoBehaviour
{
    public RuntimeAnimatorController animatorNo1;
    public RuntimeAnimatorController animatorNo2;
    Animator animator;
    void Awake()
    {
        animator = gameObject.GetComponent<Animator>();
        if(UnityEngine.Random.Range(0,10)%2 == 0)
        {
            animator.runtimeAnimatorController = animatorNo1;
        }
        else
        {
            animator.runtimeAnimatorController = animatorNo2;
        }
    }
}
