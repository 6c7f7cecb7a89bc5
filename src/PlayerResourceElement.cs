/*
 * Displays one row in a player-selection list: a player's corporation, color and amount of a
 * resource, or a neutral or "no one" choice, with an optional click callback. Initialize or
 * InitializeOptional fills PlayerID, which OnClick passes to the stored callback. The callback
 * also sets interactivity: without one, the button and canvas group are disabled, the row is
 * dimmed and IsInteractable reports false. SetHighlight toggles the highlight and shows the amount
 * panel only on a highlighted row with a nonzero amount.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Localization = LorvaTor.Localization;

public class PlayerResourceElement : MonoBehaviour
{
   [Header("Corporation")]
   [SerializeField] private Image m_CorporationIcon;
   [SerializeField] private List<Image> m_PlayerColorIndicators;
   [SerializeField] private TextMeshProUGUI m_TxtPlayerCorporationName;

   [Header("Resource")]
   [SerializeField] private Image m_ImgResource;
   [SerializeField] private GameObject m_ProductionBackground;
   [SerializeField] private Image m_ImgProductionResource;
   [SerializeField] private TextMeshProUGUI m_TxtResourceAmount;
   
   [SerializeField] private CardResourceDataSet m_CardResourceData;

   [Header("Loss or Gain of Resources")]
   [SerializeField] private GameObject m_PanelAmountToSteal;
   [SerializeField] private TextMeshProUGUI m_TxtAmountToSteal;
   
   [Header("Other")]
   [SerializeField] private GameObject m_Highlight;
   [SerializeField] private GameObject m_IconProtected;

   private Action<int> m_Callback;
   private int m_AmountToSteal;

   public int PlayerID { get; private set; }

   private List<ResourceUI> m_ResourceElements = new List<ResourceUI>();
   public List<ResourceUI> ResourceElements
   {
      get { return m_ResourceElements; }
   }
    
   /// <summary>
   /// Sets the row up as the "no one" choice: PlayerID becomes -2, the amount is zero, and the
   /// corporation icon, resource image and protected icon are hidden. A null aCallback leaves any
   /// callback already stored in place.
   /// </summary>
   public void InitializeOptional(Action<int> aCallback = null)
   {
      m_CorporationIcon.gameObject.SetActive(false);
      SetHighlight(false);

      PlayerID = -2;
      m_AmountToSteal = 0;
      m_TxtResourceAmount.text = m_AmountToSteal.ToString();
      m_TxtPlayerCorporationName.text = Localization.LocalizationInterface.GetLocalizedText("Board/selectNoOne");
      m_PanelAmountToSteal.SetActive(false);
      m_ImgResource.gameObject.SetActive(false);
      m_IconProtected.SetActive(false);

      if(aCallback != null)
      {
         m_Callback = aCallback;
      }
   }

   /// <summary>
   /// PlayerID -1 is treated as the neutral player, shown by name with only the resource sprite and
   /// steal amount. Any other id is looked up on the board to fill the corporation icon, name and
   /// color, and isProduction picks the production background image over the plain resource image.
   /// </summary>
   public void Initialize(int aPlayerID, EResourceType aResourceToSteal, int aResourceAmount, int aAmountToSteal, bool isProduction, Action<int> aCallback = null, bool isProtected = false)
   {
      SetHighlight(false);
      m_PanelAmountToSteal.SetActive(false);
      m_CorporationIcon.gameObject.SetActive(true);
      m_ImgResource.gameObject.SetActive(true);

      PlayerID = aPlayerID;
      m_AmountToSteal = aAmountToSteal;
      
      // Guarded so a row with no protected icon assigned skips this step.
      if(m_IconProtected)
      {
         m_IconProtected.SetActive(isProtected);
      }

      if (PlayerID == -1)
      {
         m_TxtPlayerCorporationName.text = Localization.LocalizationInterface.GetLocalizedText("Board/tab_NeutralPlayer");
         m_ImgResource.sprite = m_CardResourceData.GetResourceSpriteByResourceType(aResourceToSteal);
         m_TxtAmountToSteal.text = aAmountToSteal.ToString();
      }
      else
      {
         TM_PlayerBoardData playerBoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerID);
         TM_CorporationDataInfo dataInfo = GameManager.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(playerBoardData.Corporation);
         m_CorporationIcon.sprite = dataInfo.PlayerTabIcon;
         m_TxtPlayerCorporationName.text = Localization.LocalizationInterface.GetLocalizedText(dataInfo.CorporationNameLocalizationId);

         PlayerColorDefinition playerColorDef = GameManager.Instance.DataSet.ColorBank.GetPlayerColorDefinition(playerBoardData.PlayerColor);
         for (int i = 0; i < m_PlayerColorIndicators.Count; i++)
         {
            m_PlayerColorIndicators[i].color = playerColorDef.MainColor;
         }

         if (isProduction)
         {
            m_ImgResource.gameObject.SetActive(false);
            m_ProductionBackground.SetActive(true);
            m_ImgProductionResource.sprite = m_CardResourceData.GetResourceSpriteByResourceType(aResourceToSteal);
         }
         else
         {
            m_ImgResource.gameObject.SetActive(true);
            m_ProductionBackground.SetActive(false);
            m_ImgResource.sprite = m_CardResourceData.GetResourceSpriteByResourceType(aResourceToSteal);
         }
         m_TxtResourceAmount.text = aResourceAmount.ToString();
         m_TxtAmountToSteal.text = aAmountToSteal.ToString();
      }

      var canvasGroup = gameObject.GetComponent<CanvasGroup>();
      var button = GetComponent<Button>();
      // Cleared first so a reused row never keeps a callback from an earlier Initialize when
      // aCallback is null.
      m_Callback = null;
      
      if(aCallback != null)
      {
         m_Callback = aCallback;
         button.interactable = true;
         canvasGroup.interactable = true;
         canvasGroup.alpha = 1.0f;
      }
      else
      {
         button.interactable = false;
         canvasGroup.interactable = false;
         canvasGroup.alpha = 0.7f;
      } 
   }

   public bool IsInteractable()
   {
      return m_Callback != null;
   }

   public void SetHighlight(bool aHighlight)
   {
      m_Highlight.SetActive(aHighlight);
      // Example: a highlighted row with amount -2 shows the panel, while the "no one" row, whose
      // amount is 0, never does.
      m_PanelAmountToSteal.SetActive(m_AmountToSteal != 0 & aHighlight);
   }
    
   public void OnClick()
   {
      if(m_Callback != null)
      {
         m_Callback(PlayerID);
      }
   }
}
