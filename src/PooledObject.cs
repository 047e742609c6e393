using UnityEngine;

public class PooledObject : MonoBehaviour
{
   /// <summary>
   /// Objects sharing this name are treated as interchangeable by ObjectPool.
   /// </summary>
   public string pool; // must fill in a pool name before spawning
}
