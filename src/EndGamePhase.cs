/*
 * Runs the end-of-game presentation as a chain of callbacks: the camera zooms out, the final
 * callout shows for two seconds, and then the result screen opens with the player scores.
 * IsAnimationDone turns true only at the end of that chain, after the result screen is requested,
 * so polling it shows when the presentation is over.
 */
using System;
using LorvaTor;
using LorvaTor.Localization;
using UnityEngine;

[CreateAssetMenu(menuName = "State Machine/Phase/EndGamePhase")]
[Serializable]
public class EndGamePhase : TM_Phase
{
    [SerializeField]
    private float m_ZoomOutSpeed = 1f;

    private HUDScreenManager     m_HUDScreenManager;
    private PerspectiveCameraController m_CameraController;

    public bool IsAnimationDone { get; private set; }

    protected override void InitializeData(IServiceProvider aServiceProvider)
    {
        base.InitializeData(aServiceProvider);

        TM_Game game = aServiceProvider.GetCurrentGame();
        m_CameraController = game.CameraController;
        m_HUDScreenManager = game.HUD.HUDScreenManager;
        IsAnimationDone = false;
    }

    protected override void CleanData()
    {
        base.CleanData();

        m_CameraController = null;
        m_HUDScreenManager = null;
        IsAnimationDone = false;
    }

    protected override void BeginState(IServiceProvider aServiceProvider)
    {
        // Terraforming completed message
        base.BeginState(aServiceProvider);
        ZoomOut();
    }

    private void ZoomOut ()
    {
        // Without a camera controller the zoom step is skipped and the callout shows at once.
        if (m_CameraController != null)
        {
            m_CameraController.CompleteZoomOut(m_ZoomOutSpeed, DisplayTheTerraformingCompletMessage);
            // LockZoom is called right after the zoom-out starts; the callout still waits for
            // CompleteZoomOut to call back.
            m_CameraController.LockZoom(true);
        }
        else
        {
            DisplayTheTerraformingCompletMessage();
        }
    }

    private void DisplayTheTerraformingCompletMessage()
    {
        float duration = 2.0f;

        GetCurrentGame().HUD.Callout.Show(LocalizationInterface.GetLocalizedText("EndGame/CalloutFinal"), true, duration, EPlayerColor.None, AnimateResults);
    }

    private void AnimateResults ()
    {
        m_HUDScreenManager.ShowScreen(EScreen.ResultScreen, string.Empty, GetCurrentGame().ScoreManager.GetPlayerScores(), null);
        IsAnimationDone = true;
    }
}
