/*
 * UI entry points that select a tutorial by index or by ID, log an error and stop when the manager
 * has no current tutorial afterwards, and otherwise launch the tutorial game.
 */
using LorvaTor;
using LorvaTor.ScreenModule;
using LorvaTor.TutorialModule;

public class TutorialSelectionScreen : BaseScreen
{
    public void OnStartTutoClick(int aTutorialIndex)
    {
        TM_TutorialManager.Instance.SelectTutorial(aTutorialIndex);
        // The check relies on CurrentTutorial after SelectTutorial; when it is null,
        // LaunchTutorialGame is not called.
        if (TM_TutorialManager.Instance.CurrentTutorial == null)
        {
            UnityEngine.Debug.LogErrorFormat("The index \"{0}\" is out of range of the available tutorials.", aTutorialIndex);
            return;
        }

        TM_TutorialManager.Instance.LaunchTutorialGame();
    }

    public void OnStartTutoClick(string aTutorialID)
    {
        TM_TutorialManager.Instance.SelectTutorial(aTutorialID);
        if (TM_TutorialManager.Instance.CurrentTutorial == null)
        {
            UnityEngine.Debug.LogErrorFormat("The tutorial \"{0}\" isn't an available tutorial.", aTutorialID);
            return;
        }

        TM_TutorialManager.Instance.LaunchTutorialGame();
    }
}
