/*
 * Shows the solo game goal text, choosing one of four localization keys from whether the TR63 and
 * prelude parameters are above zero. It overrides UpdateUI without calling the base, so no lock
 * view or extension icon is updated.
 */
using LorvaTor.Localization;
using TMPro;
using UnityEngine;

public class GameCreationSoloGoalText : GameCreationSetting
{
    [SerializeField] TextMeshProUGUI txtGoal;

    protected override void UpdateUI()
      {
        bool hasPreludeActivated = _gameParameters.UsePreludePhase > 0;
        bool HasTR63Activated = _gameParameters.UseTR63 > 0;

        string localisationKey;
        if(HasTR63Activated)
        {
            localisationKey = hasPreludeActivated ? "Menus/SoloGoalTR63Prelude" : "Menus/SoloGoalTR63";
        }
        else
        {
            localisationKey = hasPreludeActivated ? "Menus/SoloGoalPrelude" :  "Menus/SoloGoalClassic";
        }
        this.txtGoal.text = LocalizationInterface.GetLocalizedText(localisationKey);
      }
}
