// Stand-in for EasyMobile 1.x (ads, in-app purchases, game services, sharing): a plain stand-in, no ad network,
// store or game service behind it. A rewarded ad is always ready and completes when shown. A purchase always answers
// unpaid (PurchaseFailed); only a test's own call to CompleteNextPurchase makes the next one complete. Game services
// are signed out: sign-in attempts fail, and only a test's own call to SignInForTest signs in. Calls are recorded.
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing.Security;

namespace EasyMobile
{
    public enum RewardedAdNetwork { None, UnityAds }

    public class AdLocation
    {
        public static readonly AdLocation Default = new AdLocation();
    }

    public static class Advertising
    {
        public static Action<RewardedAdNetwork, AdLocation> RewardedAdCompleted;
        public static readonly List<string> calls = new List<string>();

        /// <summary>
        /// Always true in this stub, whereas EasyMobile reports whether the ad network has a
        /// rewarded ad loaded.
        /// </summary>
        public static bool IsRewardedAdReady() { return true; }

        public static void ShowRewardedAd()
        {
            calls.Add("ShowRewardedAd");
            // The completion event fires at once, inside this call, always naming UnityAds. With
            // EasyMobile it comes later, after the player has watched the ad.
            RewardedAdCompleted?.Invoke(RewardedAdNetwork.UnityAds, AdLocation.Default);
        }

        public static void HideBannerAd() { calls.Add("HideBannerAd"); }
        public static void RemoveAds() { calls.Add("RemoveAds"); }
    }

    public class IAPProduct
    {
        public string Name { get; private set; }
        public IAPProduct(string name) { Name = name; }
    }

    public static class InAppPurchasing
    {
        public static Action<IAPProduct> PurchaseCompleted;
        public static Action<IAPProduct> PurchaseFailed;
        public static readonly List<string> calls = new List<string>();
        static bool completeNext;

        /// <summary>For tests only: the next purchase completes (the store stand-in otherwise answers unpaid).</summary>
        public static void CompleteNextPurchase() { completeNext = true; }

        /// <summary>
        /// Always true here, whereas EasyMobile reports whether the store has finished
        /// initializing.
        /// </summary>
        public static bool IsInitialized() { return true; }

        public static void Purchase(string productName)
        {
            calls.Add("Purchase " + productName);
            bool paid = completeNext;
            completeNext = false;
            (paid ? PurchaseCompleted : PurchaseFailed)?.Invoke(new IAPProduct(productName));
        }

        /// <summary>No store: no receipt.</summary>
        public static AppleInAppPurchaseReceipt GetAppleIAPReceipt(string productName) { return null; }
        public static GooglePlayReceipt GetGooglePlayReceipt(string productName) { return null; }

        public static void RefreshAppleAppReceipt(Action<string> successCallback, Action errorCallback)
        {
            calls.Add("RefreshAppleAppReceipt");
            errorCallback?.Invoke();
        }
    }

    public class SavedGame
    {
        public string Name { get; private set; }
        public bool IsOpen { get; internal set; }
        public SavedGame(string name) { Name = name; }
    }

    public static class GameServices
    {
        public static readonly List<string> calls = new List<string>();
        static bool signedIn;
        static readonly Dictionary<string, byte[]> cloud = new Dictionary<string, byte[]>();

        /// <summary>For tests only: the player is signed in (the stand-in is otherwise signed out).</summary>
        public static void SignInForTest() { signedIn = true; }
        public static void SignOutForTest() { signedIn = false; cloud.Clear(); }

        public static bool IsInitialized() { return signedIn; }

        /// <summary>Asks to sign in: with no game service here, the attempt fails.</summary>
        public static void Init() { calls.Add("Init"); }

        public static void ShowAchievementsUI() { calls.Add("ShowAchievementsUI"); }
        public static void UnlockAchievement(string achievementName) { calls.Add("UnlockAchievement " + achievementName); }

        public static void ReportAchievementProgress(string achievementName, double progress, Action<bool> callback)
        {
            calls.Add("ReportAchievementProgress " + achievementName + " " + progress);
            callback?.Invoke(signedIn);
        }

        public static void ReportScore(long score, string leaderboardName, Action<bool> callback)
        {
            calls.Add("ReportScore " + leaderboardName + " " + score);
            callback?.Invoke(signedIn);
        }

        public static class SavedGames
        {
            public static void OpenWithAutomaticConflictResolution(string name, Action<SavedGame, string> callback)
            {
                calls.Add("OpenSavedGame " + name);
                if (!signedIn) { callback(null, "Not signed in"); return; }
                callback(new SavedGame(name) { IsOpen = true }, null);
            }

            public static void WriteSavedGameData(SavedGame savedGame, byte[] data, Action<SavedGame, string> callback)
            {
                if (!signedIn || savedGame == null || !savedGame.IsOpen) { callback(savedGame, "Not signed in"); return; }
                cloud[savedGame.Name] = (byte[])data.Clone();
                callback(savedGame, null);
            }

            public static void ReadSavedGameData(SavedGame savedGame, Action<SavedGame, byte[], string> callback)
            {
                if (!signedIn || savedGame == null || !savedGame.IsOpen) { callback(savedGame, null, "Not signed in"); return; }
                callback(savedGame, cloud.TryGetValue(savedGame.Name, out var d) ? d : new byte[0], null);
            }
        }
    }

    public static class Sharing
    {
        public static readonly List<string> sharedUrls = new List<string>();
        /// <summary>
        /// Only records the URL and ignores the subject, whereas EasyMobile opens the platform's
        /// share dialog.
        /// </summary>
        public static void ShareURL(string url, string subject) { sharedUrls.Add(url); }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public enum GooglePurchaseState { Purchased, Cancelled, Refunded }

    public class AppleInAppPurchaseReceipt
    {
        public string productID { get; set; }
    }

    public class GooglePlayReceipt
    {
        public string packageName { get; set; }
        public string productID { get; set; }
        public DateTime purchaseDate { get; set; }
        public GooglePurchaseState purchaseState { get; set; }
        public string transactionID { get; set; }
        public string purchaseToken { get; set; }
    }
}
