/*
 * Shows and cycles the rules variant of a game being set up. UpdateUI casts the stored GameVariant
 * to int and uses it as an index into AllowedGameVariant, clamping it into range first. It then
 * picks the rules label and info-popup text from the variant found at that index. The next and
 * previous buttons wrap the index around the list. SaveVariant writes the chosen variant both to
 * the server connection's game info and to the shared parameters, then notifies the owner through
 * OnSettingChanged.
 */
using System;
using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.EltaVio;
using LorvaTor.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class GameCreationRuleSettings : GameCreationSetting
{
    [SerializeField] private TextMeshProUGUI TxtRules;

    /// <summary>
    /// Index into AllowedGameVariant, not an enum value; the clamp in UpdateUI and the wrap-around
    /// in the button handlers keep it within 0 to Count-1.
    /// </summary>
    private int m_CurrentRules;

    protected override void Awake()
    {
        base.Awake();

        BtnNext.onClick.AddListener(OnNextRules);
        BtnPrev.onClick.AddListener(OnPreviousRules);
    }

    protected override void UpdateUI()
    {
        base.UpdateUI();

        m_CurrentRules = (int) _gameParameters.GameVariant;

        BtnNext.gameObject.SetActive(IsEditMode);
        BtnPrev.gameObject.SetActive(IsEditMode);

        // The clamp guards against a stored value outside the allowed list; with two allowed
        // variants, a stored 5 becomes index 1.
        m_CurrentRules = Mathf.Clamp(m_CurrentRules, 0, OnlineGameParameters.AllowedGameVariant.Count - 1);
        EGameVariant gameVariant = OnlineGameParameters.AllowedGameVariant[m_CurrentRules];

        switch (gameVariant)
        {
            case EGameVariant.Cheat1:
                this.TxtRules.text = LocalizationInterface.GetLocalizedText("Menus/NormalRules");
                break;

            case EGameVariant.CorporateEra:
                this.TxtRules.text = LocalizationInterface.GetLocalizedText("Menus/CorporateRules");
                break;

            // Any allowed variant without a label here throws, so a new entry in
            // AllowedGameVariant needs a case both here and in ChangeRuleInfoText.
            default:
                throw new NotImplementedException(this.m_CurrentRules + " Is Not Implemented in GameSettingsPannel");
        }

        ChangeRuleInfoText();

        // Overrides the alpha the base set from extension ownership, so the icon shows only for
        // the CorporateEra variant.
        if (IconExtension)
        {
            IconExtension.alpha = gameVariant == EGameVariant.CorporateEra ? 1 : 0;
        }
    }

    public void OnPreviousRules()
    {
        if (!IsEditMode)
        {
            return;
        }

        AudioInterface.PlaySound("SFX_SELECT_CARD");
        // Wraps from the first entry to the last; with three variants, index 0 becomes 2.
        if (m_CurrentRules == 0)
        {
            m_CurrentRules = OnlineGameParameters.AllowedGameVariant.Count - 1;
        }
        else
        {
            m_CurrentRules--;
        }

        SaveVariant();
    }

    public void OnNextRules()
    {
        if (!IsEditMode)
        {
            return;
        }

        AudioInterface.PlaySound("SFX_SELECT_CARD");
        if (m_CurrentRules == OnlineGameParameters.AllowedGameVariant.Count - 1)
        {
            m_CurrentRules = 0;
        }
        else
        {
            m_CurrentRules++;
        }

        SaveVariant();
    }

    private void SaveVariant()
    {
        EGameVariant gameVariant = OnlineGameParameters.AllowedGameVariant[m_CurrentRules];
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo.SetGameVariant(gameVariant);

        _gameParameters.GameVariant = gameVariant;
        OnSettingChanged();
    }

    private void ChangeRuleInfoText()
      {
        switch (OnlineGameParameters.AllowedGameVariant[m_CurrentRules])
        {
                        case EGameVariant.Cheat1:
                            this.InfoPopupText.text = LocalizationInterface.GetLocalizedText("Tooltip/RuleType_standard");
                            break;

                        case EGameVariant.CorporateEra:
                            this.InfoPopupText.text = LocalizationInterface.GetLocalizedText("Tooltip/RuleType_corporate");
                            break;

                        default:
                            throw new NotImplementedException(this.m_CurrentRules + " Is Not Implemented in GameSettingsPannel");
        }
      }
}
