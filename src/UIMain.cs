using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIMain : MonoBehaviour // script for the title screen
{
   public Button freeMoneyButton; // show a rewarded ad if this button is clicked. The reward is 50 coins.

   void Awake()
   {
   }

   IEnumerator Start()
   {
      Time.timeScale = 1; // prevent game from freezing when returning from an ad

      //disable the button if no rewarded ads are ready
      freeMoneyButton.interactable = Utility.instance.IsRewardedUnityAdReady();

      yield return new WaitForSeconds(.5f);
      //check again after a short delay whether rewarded ads are ready
      freeMoneyButton.interactable = Utility.instance.IsRewardedUnityAdReady();
   }

   void OnEnable()
   {
      freeMoneyButton.interactable = Utility.instance.IsRewardedUnityAdReady(); // check for rewarded ads when you return to the mains screen
   }


   public void FreeMoney() // the callback for the freeMoneyButton 
   {
      // Disabled first so a second tap can't start another ad while this one shows.
      freeMoneyButton.interactable = false;
      Utility.instance.ShowRewardedUnityAd(() =>
      {
         // The 50 coins are added to the saved "Coins" value, so the store's count is saved before
         // and reloaded after to keep both in step; 120 coins becomes 170.
         Store.instance.SaveCoins();
         PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 50);
         Store.instance.LoadCoins();

         // FindObjectOfType skips inactive objects; a hidden store refreshes its text in its own
         // OnEnable.
         if (FindObjectOfType<UIStore>() != null)
         {
            FindObjectOfType<UIStore>().SetCoins();
         }
      });
   }
}
