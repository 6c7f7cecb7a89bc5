/*
 * Switches between corporation highlight draw and standard draw, stored in
 * UseCorporationHighlightDraw as 0 or 1. The option only matters when some corporation cards are
 * in use. Otherwise UpdateUI greys it out in edit mode and displays standard draw.
 */
using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class GameCreationUseCorporationHighlightDrawSettings : GameCreationSetting
{
    #region Inspector

    [Header("Use Corporation Hightlight Draw")] [SerializeField]
    private TextMeshProUGUI TxtElement;

    [SerializeField] private CanvasGroup canvas;
    #endregion

    private int m_Value;

    protected override void Awake()
    {
        base.Awake();
        BtnPrev.onClick.AddListener(OnToggle);
        BtnNext.onClick.AddListener(OnToggle);
    }

    protected override void UpdateUI()
    {
        base.UpdateUI();

        BtnPrev.gameObject.SetActive(IsEditMode);
        BtnNext.gameObject.SetActive(IsEditMode);
        bool isCorporationActivated = _gameParameters.UseAnyCorporationCards();

        m_Value = _gameParameters.UseCorporationHighlightDraw;
        // Change state of toggle between corporation & standard draw
        if (!isCorporationActivated && IsEditMode)
        {
            canvas.alpha = 0.5f;
            canvas.interactable = false;
        }
        else
        {
            canvas.alpha = 1;
            canvas.interactable = true;
        }

        // force standard draw if corporation mode deactivated
        if (m_Value == -1 || !isCorporationActivated)
        {
            // Only the displayed value is forced here; the parameter itself stays unchanged until
            // the next toggle.
            m_Value = 0;
        }
        
        TxtElement.text = m_Value == 1
          ? LocalizationInterface.GetLocalizedText("Menus/CorporationHighlightDraw")
          : LocalizationInterface.GetLocalizedText("Menus/StandardDraw");

        // The info popup text follows the same value, so it always describes the draw the label
        // shows.
        InfoPopupText.text = m_Value == 1
          ? LocalizationInterface.GetLocalizedText("Menus/CorporationHighlightDrawInfo")
          : LocalizationInterface.GetLocalizedText("Menus/StandardDrawInfo");
    }

    public void OnToggle()
    {
        if (!IsEditMode)
        {
            return;
        }

        AudioInterface.PlaySound("SFX_SELECT_CARD");
        // Flips 0 to 1 and 1 to 0 starting from the shown value, so a stored -1 shows as 0 and the
        // first toggle writes 1.
        m_Value = (m_Value + 1) % 2;

        _gameParameters.UseCorporationHighlightDraw = m_Value;
        OnSettingChanged();
    }
}
