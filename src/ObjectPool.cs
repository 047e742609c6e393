using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour
{
   /// <summary>
   /// Set by the last pool to wake; all callers share it.
   /// </summary>
   public static ObjectPool instance; // we just need one pool
   /// <summary>
   /// Keyed by PooledObject.pool; each stack holds inactive objects ready for reuse.
   /// </summary>
   public Dictionary<string, Stack<GameObject>> pool;

   void Awake()
   {
      instance = this;
      pool = new Dictionary<string, Stack<GameObject>>();
   }

   public GameObject Spawn(GameObject g)
   {
      PooledObject pooledObject = g.GetComponent<PooledObject>();

      // The prefab's pool name picks the stack, so prefab and its copies must share one name.
      if (pooledObject != null && pool.ContainsKey(pooledObject.pool) && pool[pooledObject.pool].Count > 0)
      {
         GameObject item = pool[pooledObject.pool].Pop();
         item.SetActive(true);
         // Reused items keep their last position otherwise; a fresh instance takes the prefab's.
         item.transform.position = g.transform.position;
         item.transform.rotation = g.transform.rotation;//use these so that item spawns where its prefab sits, as a fresh instance does
         return item;
      }

      // if no pooled object was found, or if it has an incorrect setup, just instantiate it as normal
      return Instantiate(g) as GameObject;
   }

   public GameObject Spawn(GameObject g, Vector3 pos, Quaternion rot)
   {
      GameObject item = Spawn(g);
      item.transform.position = pos;
      item.transform.rotation = rot;
      return item;
   }

   public void Despawn(GameObject g)
   {
      // The instance's own PooledObject decides the stack, so it lands where Spawn will look.
      PooledObject pooledObject = g.GetComponent<PooledObject>();

      if (pooledObject != null)
      {
         if (!pool.ContainsKey(pooledObject.pool))
         {
            pool.Add(pooledObject.pool, new Stack<GameObject>());
         }

         g.SetActive(false);
         pool[pooledObject.pool].Push(g);
      }
      else
      {
         Destroy(g); //if the object used for despawning has the wrong setup, just destroy it
      }
   }

   public void Despawn(GameObject g, float t)
   {
      StartCoroutine(DespawnAfterTimer(g, t));
   }

   IEnumerator DespawnAfterTimer(GameObject g, float t)
   {
      yield return new WaitForSeconds(t);
      // Skips objects destroyed or already despawned meanwhile, so none is pushed twice.
      if (g != null && g.activeSelf)
         Despawn(g);
   }
}
