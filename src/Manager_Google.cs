/*
 * Connects the app to Google Play Games, Unity Ads, AdMob interstitials and the in-app purchase
 * calls of INABManager, and turns their results into star changes through Manager_Star. A purchase
 * goes from BuyItems to INABManager.buyProduct; the buy-intent event calls getPurchases, and
 * purchaseSucceed credits or debits stars for each returned purchase before consuming it. When
 * is_vip is false, Awake shows panel 13 and PlayAdmob may request interstitials. Purchase handlers
 * are attached in OnEnable and detached in OnDisable, so a disabled object receives none of those
 * events.
 */
using UnityEngine;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.Advertisements;

public class Manager_Google : Manager_Instance<Manager_Google> {

    public string App_ID = "YOUR_UNITY_ADS_GAME_ID";
    string Admob_ID = "YOUR_ADMOB_INTERSTITIAL_ID";

    /// <summary>
    /// Indexed by the n passed to GoogleAcheieve and the t passed to GoogleLeader.
    /// </summary>
    public string[] achievementid = new string[5];
    public string[] leaderboardid = new string[2];

    List<INABPurchase> purchaseList;
    List<INABSkuDetail> skuList;

    public string publicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
    /// <summary>
    /// products and star are parallel arrays: the star amount for a SKU sits at the same index as
    /// that SKU in products.
    /// </summary>
    public string[] products;
    public string[] subscritions;
    public int[] star;
    public bool is_vip;

    static System.Action<ShowResult> adResultCallback;

    void Awake()
    {
        if (!is_vip) Manager_Instance<Manager_Panel>.instance.SetPanel(13, true);

        GPGSUnityPlugin.EnableDebugLog(true);
        GPGSUnityPlugin.StartPlay(true);
    }

    void Start()
    {
        INABManager.initialize(publicKey);
        Advertisement.Initialize(App_ID);
        GPGSUnityPlugin.StartConnections();
    }

    void OnEnable()
    {
        INABSListener.consumePurchaseEvent += consumeProduct;
        INABSListener.consumePurchaseFailEvent += consumeProductFail;
        INABSListener.getBuyIntentEvent += buyProduct;
        INABSListener.getBuyIntentFailEvent += buyProductFail;
        INABSListener.getPurchasesEvent += purchaseSucceed;
        INABSListener.getPurchasesFailEvent += purchaseFail;
    }

    void OnDisable()
    {
        INABSListener.consumePurchaseEvent -= consumeProduct;
        INABSListener.consumePurchaseFailEvent -= consumeProductFail;
        INABSListener.getBuyIntentEvent -= buyProduct;
        INABSListener.getBuyIntentFailEvent -= buyProductFail;
        INABSListener.getPurchasesEvent -= purchaseSucceed;
        INABSListener.getPurchasesFailEvent -= purchaseFail;
    }

    private void buyProduct(INABPurchase product) {
        INABManager.getPurchases();
    }
    
    private void buyProductFail(INABResult message) {
    }

    private void consumeProduct(INABPurchase msg) {
    }
    
    private void consumeProductFail(INABResult msg) {
    }

    public void PlayUnityVideoAd()
    {
        if (Advertisement.isReady())
        {
            // The reward depends on how the video ended: 20 stars when finished, 5 when skipped,
            // none on failure.
            adResultCallback = delegate(ShowResult result) {
                if (result == ShowResult.Finished)
                {
                    Manager_Instance<Manager_Star>.instance.AddStar(20);
                }
                else if (result == ShowResult.Failed)
                {
                }
                else if (result == ShowResult.Skipped)
                {
                    Manager_Instance<Manager_Star>.instance.AddStar(5);
                }
            };

            ShowOptions options = new ShowOptions();
            options.pause = true;
            options.resultCallback = adResultCallback;

            // pause is set in the options so the game is paused while the ad plays.
            Advertisement.Show(null, options);
        }
    }

    public void LoginPlayCenter()
    {
        GPGSUnityPlugin.BeginUserInitiatedSignIn();
    }

    public void GoogleAcheieve(int n)
    {
        GPGSUnityPlugin.UnlockAchievement(achievementid[n]);
    }

    public void GoogleLeader(int t, int n)
    {
        GPGSUnityPlugin.SubmitScore(leaderboardid[t], n);
    }

    public void ShowAcheieve()
    {
        GPGSUnityPlugin.ShowAchievements();
    }

    public void ShowLeader()
    {
        GPGSUnityPlugin.ShowLeaderboards();
    }

    public void PlayAdmob(float prob)
    {
        if (!is_vip)
        {
            // Integer Random.Range excludes 100, so t runs 0 to 99 and a whole-number prob
            // requests the ad in prob+1 of 100 draws; for example prob 30 gives 31 percent, and
            // prob 0 still gives 1 percent.
            int t = Random.Range(0, 100);
            if (t <= prob)
            {
                AdMobPlugin.CreateInterstitialsAD(Admob_ID);
            }
        }
    }

    public void BuyItems(int n)
    {
        INABManager.buyProduct(products[n]);
    }

    void OnPurchase()
    {
    }

    private void purchaseFail(INABResult msg) {
    }
    
    private void purchaseSucceed(List<INABPurchase> list) 
    {
        purchaseList = list;
        string[] ids = new string[list.Count];
        
        for (int i = 0; i < ids.Length; i++)
        {
            ids[i] = list[i].sku;
            // p is the index of this SKU in products, used to look up its star amount.
            int p = System.Array.IndexOf(products, ids[i]);
            if (list[i].purchaseState == INABPurchase.PurchaseState.PURCHASED)
            {
                // A purchased item adds its star amount, and a refunded one takes the same amount
                // back.
                Manager_Instance<Manager_Star>.instance.AddStar(star[p]);
            }
            if (list[i].purchaseState == INABPurchase.PurchaseState.REFUNDED)
            {
                Manager_Instance<Manager_Star>.instance.AddStar(-star[p]);
            }
        }
        // Every returned purchase is then consumed, whatever its state.
        foreach (INABPurchase purchase in purchaseList)
        {
            INABManager.consumePurchase(purchase);
        }
    }

}
