/*
 * At Start, applies the inspector-set speed to every state of the attached Animation.
 */
using UnityEngine;

public class SetAnimationSpeed : MonoBehaviour
{
   public float speed;

   void Start()
   {
      Animation anim = GetComponent<Animation>();
      foreach (AnimationState state in anim)
      {
         state.speed = speed;
      }
   }
}
