/*
 * Abstract on/off row whose subclasses read and write the stored value through GetSavedValue and
 * Save. m_Value holds 1 for on and 0 for off. Value reports on only when m_Value is 1 and any
 * required extension is unlocked.
 */
using TorsaNix.Store;
using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public abstract class GameCreationToggleSetting : GameCreationSetting
{
    #region Inspector

    [Header("Toggle")]
    [SerializeField] private string localisationKey;
    [SerializeField] private TextMeshProUGUI TxtElement;

    #endregion

    private int m_Value;

    protected bool Value
    {
        get
        {
            if (extensionRequired != EGameExtension.None)
            {
                return m_Value == 1  && TMStoreManagerHelper.GetExtension(StoreManager.Instance, extensionRequired).IsUnlocked();
            }
            return m_Value == 1;
        }
                
    }

    protected override void Awake()
    {
        base.Awake();

        BtnNext.onClick.AddListener(OnToggle);
        BtnPrev.onClick.AddListener(OnToggle);
    }

    protected override void UpdateUI()
    {
        base.UpdateUI();

        BtnNext.gameObject.SetActive(IsEditMode);
        BtnPrev.gameObject.SetActive(IsEditMode);

        m_Value = GetSavedValue();
        // The localized key is a format string whose placeholder receives the localized On or Off
        // word.
        TxtElement.text = string.Format(LocalizationInterface.GetLocalizedText(localisationKey),
            LocalizationInterface.GetLocalizedText(Value ? "Menus/On" : "Menus/Off"));

        if (IconExtension)
        {
            IconExtension.alpha = Value ? 1 : 0;
        }
    }

    public abstract int GetSavedValue();

    public abstract void Save();

    public void OnToggle()
    {
        if (!IsEditMode)
        {
            return;
        }

        AudioInterface.PlaySound("SFX_SELECT_CARD");
        // Any positive value becomes 0 and anything else becomes 1. Save runs before the owner is
        // notified, so the owner sees the new parameter.
        m_Value = m_Value > 0 ? 0 : 1;

        Save();
        OnSettingChanged();
    }
}
