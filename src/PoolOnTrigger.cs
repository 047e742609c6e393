using UnityEngine;

// For objects that fall off the screen.
public class PoolOnTrigger : MonoBehaviour
{
   /// <summary>
   /// Anything entering this trigger is pooled, or destroyed if it lacks PooledObject.
   /// </summary>
   void OnTriggerEnter(Collider c)
   {
      ObjectPool.instance.Despawn(c.gameObject); //destroys the object if it has the wrong setup
   }
}
