using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.Popup;
using LorvaTor.Pooling;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One selectable row in CopyProductionScreen; clicking it reports CardID to its callback.
/// </summary>
public class CopyProductionElement : MonoBehaviour
{
    #region Fields
    [SerializeField] private CardEffectController m_CardEffectController;
    [SerializeField] private CardActionController m_CardActionController;
    [SerializeField] private TextMeshProUGUI m_TxtCardName;
    [SerializeField] private GameObject m_Highlight;
    [SerializeField] private GameObject m_DisabledIndicator;
    [SerializeField] private Button m_SelectionButton;
    private Action<int> m_Callback;
    public int CardID { get; private set; }
    #endregion Fields

    #region Public methods
    /// <summary>
    /// A corporation type other than None takes its name from the corporation data and ignores
    /// aCardID for naming; CardID is still set from aCardID.
    /// </summary>
    public void Initialize(int aCardID, ECorporationType aCorporationType, bool aIsCopyable, Action<int> aCallback = null)
    {
        if (aCorporationType != ECorporationType.None)
        {
            TM_CorporationDataInfo cardData = GameManager.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(aCorporationType);
            m_TxtCardName.text = cardData.GetLocalizedName();
        }
        else
        {
            TM_CardData cardData = GameManager.Instance.DataSet.GetCardById(aCardID);
            m_TxtCardName.text = cardData.GetLocalizedName(false);
        }
        CardID = aCardID;
        m_Callback = aCallback;
        // A row that cannot be copied cannot be clicked and shows the disabled marker.
        m_SelectionButton.interactable = aIsCopyable;
        m_DisabledIndicator.gameObject.SetActive(!aIsCopyable);
    }

    public void ConfigureEffects(List<TM_CardEffect> aCardEffects)
    {
        m_CardEffectController.ConfigureEffects(aCardEffects);
    }

    public void ConfigureActions(List<TM_CardAction> aCardActions)
    {
        m_CardActionController.ConfigureActions(aCardActions);
    }

    public void SetHighlight(bool aHighlight)
    {
        m_Highlight.SetActive(aHighlight);
    }

    public bool IsInteractable()
    {
        return m_SelectionButton.IsInteractable();
    }
    #endregion Public methods

    #region MonoBehaviour Methods
    public void OnClick()
    {
        // Does nothing when no callback was given.
        m_Callback?.Invoke(CardID);
    }
    #endregion MonoBehaviour Methods
}
