/*
 * In Awake, optionally zeroes the RectTransform offsets so the rect matches its anchors, then
 * deactivates the object when disable is set.
 */
using UnityEngine;

public class UIStartHelper : MonoBehaviour
{
   public bool resetPosition = true;
   public bool disable = true;

   void Awake()
   {
      if (resetPosition)
      {
         RectTransform trans = GetComponent<RectTransform>();
         trans.offsetMin = trans.offsetMax = new Vector2(0, 0);
      }

      gameObject.SetActive(!disable);
   }
}
