/*
 * Drives the store screen from the shared Store instance: it shows coins, cycles through balls
 * with wraparound, switches tabs and refreshes the upgrade and ball buy buttons. OnEnable runs
 * before Start, fetching and initializing Store only when none is held yet, and Start then fetches
 * and initializes it as well. After each purchase the class rereads Store state, relabels the
 * affected upgrade, redraws coins and rechecks affordability.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStore : MonoBehaviour
{
   public Text curCoinsText;
   public Button buyBallButton;
   public Text buyBallButtonText;
   public Image ballImage;
   public Text ballBonusText;
   public Text ballLockedText;
   public int curBall;
   public int curStoreTab;
   public GameObject[] storeTabs;
   public GameObject[] storeTabButtons;
   public UpgradeUI[] storeUpgradeUIs;

   [System.Serializable]
   public struct UpgradeUI
   {
      public Text amountText;
      public Button buyButton;
      public Text buyButtonText;
   }

   Store store;

   void Start()
   {
      store = Store.instance;
      store.Initialize();

      for (int i = 0; i < storeUpgradeUIs.Length; i++)
      {
         LoadUpgrade(i);
      }
      for (int i = 0; i < storeTabs.Length; i++)
      {
         storeTabs[i].SetActive(false);
      }
      storeTabs[curStoreTab].SetActive(true);
      // Setting offsetMax.y to 10 raises the selected tab button, and ActivateStoreTab sets the
      // previous one back to 0.
      storeTabButtons[curStoreTab].GetComponent<RectTransform>().offsetMax = new Vector2(0, 10);

      SwitchBall(0);
      SetCoins();
      CheckBuyButtons();
   }

   public void ActivateStoreTab(int i)
   {
      // Returning early here also skips the CheckBuyButtons call below.
      if (curStoreTab == i) return;// no need to switch if already activated

      storeTabs[curStoreTab].SetActive(false);
      storeTabButtons[curStoreTab].GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
      curStoreTab = i;
      storeTabs[curStoreTab].SetActive(true);
      storeTabButtons[curStoreTab].GetComponent<RectTransform>().offsetMax = new Vector2(0, 10);

      CheckBuyButtons();
   }

   /// <summary>
   /// dir is added to curBall, so -1 and 1 step through the balls and 0 only redraws; out-of-range
   /// results wrap, e.g. with 4 balls 0 + -1 gives 3 and 3 + 1 gives 0.
   /// </summary>
   public void SwitchBall(int dir)
   {
      curBall += dir;
      if (curBall < 0)
      {
         curBall = store.balls.Length - 1;
      }
      if (curBall >= store.balls.Length)
      {
         curBall = 0;
      }

      ballImage.sprite = store.balls[curBall].sprite;
      ballBonusText.text = "Bonus:\n" + store.balls[curBall].bonusText;
      buyBallButtonText.text = store.balls[curBall].cost + " C";
      buyBallButton.gameObject.SetActive(store.balls[curBall].locked);
      ballLockedText.gameObject.SetActive(store.balls[curBall].locked);
      buyBallButton.interactable = (store.balls[curBall].cost <= store.curCoins);
   }

   public void UnlockBall()
   {
      store.UnlockBall(curBall);
      SetCoins();
      SwitchBall(0);
      CheckBuyButtons();
   }

   public void SetCoins()
   {
      // Appending an empty string turns the coin count into text.
      curCoinsText.text = store.curCoins + "";
   }

   void LoadUpgrade(int id)
   {
      // With amountMax 0 and amountCur 2 the label reads 2, and with amountMax 5 it reads 2/5.
      storeUpgradeUIs[id].amountText.text = store.upgrades[id].amountMax <= 0 ? store.upgrades[id].amountCur + "" : store.upgrades[id].amountCur + "/" + store.upgrades[id].amountMax; // put max after amount, if no max was defined just put the amount
      storeUpgradeUIs[id].buyButtonText.text = store.GetUpgradeCost(id) + " C";
      // An amountMax below 1 means no cap, so the button is never hidden for that upgrade.
      if (store.upgrades[id].amountMax >= 1 && store.upgrades[id].amountCur >= store.upgrades[id].amountMax) // if maxxed out, hide the buy button
      {
         storeUpgradeUIs[id].buyButton.gameObject.SetActive(false);
      }
      else if (store.GetUpgradeCost(id) > store.curCoins) // if not enough coins to buy
      {
         // This only disables the button; CheckBuyButtons, which runs after every LoadUpgrade call
         // here, sets interactable both ways.
         storeUpgradeUIs[id].buyButton.interactable = false;
      }
   }

   void CheckBuyButtons()
   {
      for (int i = 0; i < storeUpgradeUIs.Length; i++)
      {
         if (store.upgrades[i].amountMax >= 1 && store.upgrades[i].amountCur >= store.upgrades[i].amountMax) // if maxxed out, hide the buy button
         {
            // No code in this class shows a hidden upgrade button again.
            storeUpgradeUIs[i].buyButton.gameObject.SetActive(false);
         }
         else
         {
            storeUpgradeUIs[i].buyButton.interactable = store.GetUpgradeCost(i) <= store.curCoins; // check if you can afford the upgrade
         }
      }

      // The ball buy button is shown only while the selected ball is locked.
      buyBallButton.gameObject.SetActive(store.balls[curBall].locked);
      buyBallButton.interactable = store.balls[curBall].cost <= store.curCoins; // check if you can afford the selected ball
   }

   public void BuyUpgrade(int id)
   {
      // The refresh calls below read Store state after this purchase call has returned.
      store.BuyUpgrade(id);
      LoadUpgrade(id);
      SetCoins();
      CheckBuyButtons();
   }

   void OnEnable()
   {
      // store can still be null here because OnEnable runs before Start.
      if (store == null)
      {
         store = Store.instance;
         store.Initialize();
      }
      SetCoins();
      CheckBuyButtons();
   }
}
