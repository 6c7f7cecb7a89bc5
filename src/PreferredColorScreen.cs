/*
 * Preferred board color screen where both the random toggle and the color order selector trigger
 * Refresh. Refresh syncs the swatch, the random image, the selector's enabled state and the
 * description with the toggle. Leaving through back posts the user game data so the choice is
 * saved.
 */
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using UnityEngine;
using UnityEngine.UI;

public class PreferredColorScreen : BaseScreen
{
    [Header("Colors")]
    [SerializeField] private ColorOrderSelector m_ColorSelection     = null;
    [SerializeField] private Image              m_SelectedColor      = null;
    [SerializeField] private Image              m_RandomColor        = null;
    [SerializeField] private RandomToggle       m_RandomToggle       = null;
    [SerializeField] private TMPro.TextMeshProUGUI              m_ColorText          = null;

    private void Start()
    {
        m_RandomToggle.OnToggleChanged.AddListener(OnRandomToggleChanged);
        m_ColorSelection.ColorOrderChangedEvent.AddListener(OnColorOrderChanged);

        Refresh();
    }

    public void OnRandomToggleChanged(bool random)
    {
        Refresh();
    }

    public void OnColorOrderChanged()
    {
        Refresh();
    }

    public override bool OnBackButtonClick()
    {
        // Posted before the base back handling runs.
        MonoSingleton<AsmodeeManager>.Instance.RestApiHandler.PostUserGameData();
        return base.OnBackButtonClick();
    }

    public void Refresh()
    {
        // The selector is editable only while random is off, and the swatch still receives the
        // preferred color's main color even while it is hidden.
        m_ColorSelection.SetEnable(!m_RandomToggle.Value);
        m_SelectedColor.color = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetPlayerColorDefinition(m_ColorSelection.PreferredColor).MainColor;
        m_SelectedColor.enabled  =  !m_RandomToggle.Value;
        m_RandomColor.enabled    = m_RandomToggle.Value;
        m_ColorText.text         = LocalizationInterface.GetLocalizedText(m_RandomToggle.Value ? "Menus/PreferredBoardColorRandomDesc" : "Menus/PreferredBoardColorNotRandomDesc");
    }
}
