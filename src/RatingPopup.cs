/*
 * Runs the rating prompt through static methods. Each outcome may set HasRated in the saved
 * configuration and persist it, and every handled outcome ends by raising OnRatingPopupClosed for
 * listeners.
 */
using System;
using TorsaNix.Utils;
using LorvaTor;
using UnityEngine;


public static class RatingPopup
{
    public static string AndroidApplicationBundleId = "com.example.terraformingmars";
    public static string AppleApplicationId = "YOUR_APPLE_APP_ID";

    public const int BOOT_COUNT_REQUIRED = 5;
    public const int GAME_COUNT_REMINDER = 20;
    
    public static event Action OnRatingPopupClosed;

    public static void Show()
    {
        // An unrated user goes straight to OnNoThanks, which sets HasRated and saves. Any later
        // Show call therefore takes the else branch and only raises the close event.
        if (!ApplicationManager.Instance.Configuration.Settings.HasRated)
        {
            Debug.Log("Native popup not supported on this platform.");
            OnNoThanks();
        }
        else
        {
            RaiseOnRatingPopupClosed();
        }
    }

    private static void OnIOSPopup(int aButtonIndex)
    {
        // Index 0 rates, 1 postpones and 2 declines; any other index matches no case and raises no
        // close event.
        switch (aButtonIndex)
        {
            case 0:
                OnRateNow();
                break;
            case 1:
                OnLater();
                break;
            case 2:
                OnNoThanks();
                break;
        }
    }

    public static void OnRateNow()
    {
        Debug.LogWarning("RatingPopup :: Rating Not Implemented on Standalone.");
        
        ApplicationManager.Instance.Configuration.Settings.HasRated = true;
        ApplicationManager.Instance.SaveGameConfiguration(false);
        
        RaiseOnRatingPopupClosed();
    }

    public static void OnLater()
    {
        // HasRated is left unchanged here.
        RaiseOnRatingPopupClosed();
    }

    public static void OnNoThanks()
    {
        ApplicationManager.Instance.Configuration.Settings.HasRated = true;
        ApplicationManager.Instance.SaveGameConfiguration(false);
        
        RaiseOnRatingPopupClosed();
    }
    
    private static void RaiseOnRatingPopupClosed()
    {
        OnRatingPopupClosed?.Invoke();
    }
}
