/*
 * A data-driven popup screen that shows a localized title and message, toggles four default
 * buttons (close, yes, no, ok) and instantiates extra buttons from a prefab. The static Show
 * overloads ask the ScreenManager singleton for the GenericPopup screen, wire the default button
 * callbacks from a GenericPopupInfo, set the optional sprite, and then call SetData with either a
 * preset looked up in PresetData or a ready GenericPopupData. Every button wired through
 * SetButtonCallback runs its callback, logging any exception, and then closes the popup. Back
 * presses go to the first active default button.
 */
using System;
using System.Collections.Generic;
using LorvaTor.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace LorvaTor.ScreenModule
{
    #region GenericPopup Presets

    /// <summary>
    /// Pairs a preset key with the popup content it selects; FindPreset returns the first entry
    /// whose key matches.
    /// </summary>
    [System.Serializable]
    public class GenericPopupPresetData
    {
        public EGenericPopupPreset Preset;
        public GenericPopupData PopupData;
    }

    #endregion
    
    #region GenericPopup DataModels

    [System.Serializable]
    public class GenericPopupData
    {
        public string TitleLocalizationTerm = "";
        public string MessageLocalizationTerm = "";

        /// <summary>
        /// Each entry becomes one instantiated button in SetData; the preset overload of SetData
        /// fills their callbacks by position from the caller's list.
        /// </summary>
        public List<GenericPopupButton> GenericButtonList;
        public bool UseDefaultCloseButton;
        
        public bool UseDefaultYesButton;
        public bool UseDefaultNoButton;
        
        public bool UseDefaultOkButton;
        
        /// <summary>
        /// Written to the preferred height of the generic button container's LayoutElement.
        /// </summary>
        public float GenericButtonPanelHeight = 200;
        
    }

    [System.Serializable]
    public class GenericPopupButton
    {
        public string Text = "";
        /// <summary>
        /// A delegate, which Unity does not serialize, so it is only set at runtime, for example by
        /// SetData from a callback list.
        /// </summary>
        public Action Callback;
        public Vector2 MinAnchors;
        public Vector2 MaxAnchors;
        public bool CloseOnClick;
    }

    public class GenericPopupInfo
    {
        public Action YesButtonCallback;
        public Action NoButtonCallback;
        public Action CloseButtonCallback;
        public Action OkButtonCallback;
        /// <summary>
        /// Matched by index to the preset's GenericButtonList; entries beyond that list's length
        /// are dropped after an error log.
        /// </summary>
        public List<Action> ExtraButtonCallbacks = new List<Action>();
        public Sprite Sprite;
    }

    #endregion

    public class GenericPopup : BaseScreen
    {
        [HideInInspector()]
        public List<GenericPopupPresetData> PresetData;
        public Image Image;
        public GameObject ImagePanel;
        public GameObject TitleSeparator;

        [Header("Text Related")]
        public TextMeshProUGUI Title;
        public TextMeshProUGUI Message;

        [Header("Buttons")]
        public Transform GenericButtonsContainer;
        public LayoutElement GenericButtonsContainerLayoutElement;
        public GameObject GenericButtonPrefab;
        [SerializeField]
        private GameObject DefaultCloseButton;
        [SerializeField]
        private GameObject DefaultYesButton;
        [SerializeField]
        private GameObject DefaultNoButton;
        [SerializeField]
        private GameObject DefaultOkButton;
        
        [Header("Animator")]
        [SerializeField]
        private Animator m_Animator;
        [SerializeField]
        private string CloseTrigger;
        [SerializeField] 
        private CanvasGroup m_CanvasGroupButtons;
        [SerializeField] 
        private bool m_HasExitButton = false;
        
        /// <summary>
        /// Looks for a Button on the object and then in its children, and returns silently when it
        /// finds none.
        /// </summary>
        public void SetButtonCallback(GameObject aButton, Action aCallback)
        {
            Button b = aButton.GetComponent<Button>();
            if (b == null)
            {
                // Maybe we are searching for a component in a child
                b = aButton.GetComponentInChildren<Button>();
                if (b == null)
                    return;
            }
            
            // Clearing first means each call replaces the previous handler, so when SetData wires
            // both CloseOnClick and a Callback on one button, only the later wiring remains; both
            // wrappers close the popup.
            b.onClick.RemoveAllListeners();
            b.onClick.AddListener(() =>
            {
                // Call action
                if (aCallback != null)
                {
                    // An exception from the caller's callback is logged instead of propagated, so
                    // Close still runs afterwards.
                    try
                    {
                        aCallback();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                    
                }
                // Close Popup
                Close();
            });
        }

        public void SetCloseButtonCallback(Action aOnCloseCallback)
        {
            SetButtonCallback(DefaultCloseButton, aOnCloseCallback);
        }

        public void SetYesButtonCallback(Action aOnYesButtonCallback)
        {
            SetButtonCallback(DefaultYesButton, aOnYesButtonCallback);
        }

        public void SetNoButtonCallback(Action aOnNoButtonCallback)
        {
            SetButtonCallback(DefaultNoButton, aOnNoButtonCallback);
        }
        
        public void SetOkButtonCallback(Action aOnOkButtonCallback)
        {
            SetButtonCallback(DefaultOkButton, aOnOkButtonCallback);
        }

        public void SetImage(Sprite aSprite)
        {
            if (Image != null)
            {
                ImagePanel.SetActive(aSprite != null);
                Image.sprite = aSprite;
            }
        }
        
        /// <summary>
        /// The title term is passed empty, and a null aPopupInfo is replaced by an empty one, so
        /// every default button then only closes the popup.
        /// </summary>
        public static void Show(EGenericPopupPreset aPreset, 
            string aMessage, 
            GenericPopupInfo aPopupInfo = null)
        {
            if (aPopupInfo == null)
            {
                aPopupInfo = new GenericPopupInfo();
            }
            
            GenericPopup p = MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.GenericPopup) as GenericPopup;
            
            p.SetCloseButtonCallback(aPopupInfo.CloseButtonCallback);
            p.SetYesButtonCallback(aPopupInfo.YesButtonCallback);
            p.SetNoButtonCallback(aPopupInfo.NoButtonCallback);
            p.SetOkButtonCallback(aPopupInfo.OkButtonCallback);
            p.SetImage(aPopupInfo.Sprite);
            p.SetData(aPreset, "", aMessage, aPopupInfo.ExtraButtonCallbacks);
        }

        /// <summary>
        /// aPopupInfo is dereferenced directly here, so callers must pass an instance.
        /// </summary>
        public static void Show(EGenericPopupPreset aPreset, 
            string aTitle, 
            string aMessage, 
            GenericPopupInfo aPopupInfo)
        {
            GenericPopup p = MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.GenericPopup) as GenericPopup;
            
            p.SetCloseButtonCallback(aPopupInfo.CloseButtonCallback);
            p.SetYesButtonCallback(aPopupInfo.YesButtonCallback);
            p.SetNoButtonCallback(aPopupInfo.NoButtonCallback);
            p.SetOkButtonCallback(aPopupInfo.OkButtonCallback);
            p.SetImage(aPopupInfo.Sprite);
            p.SetData(aPreset, aTitle, aMessage, aPopupInfo.ExtraButtonCallbacks);
        }

        /// <summary>
        /// Only sets the content; the default buttons' listeners are not rewired here, so they keep
        /// whatever listeners they already had.
        /// </summary>
        public static void Show(GenericPopupData aData)
        {
            GenericPopup p = MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.GenericPopup) as GenericPopup;
            p.SetData(aData);
        }

        public void SetData(EGenericPopupPreset aPreset, 
            string aTitle, 
            string aMessage, 
            List<Action> aCallbackList = null)
        {
            // The preset's data object is modified in place, so the terms and callbacks written
            // here stay in PresetData for the next use of the same preset.
            GenericPopupData cThePopupData = FindPreset(aPreset);
            cThePopupData.TitleLocalizationTerm = aTitle;
            cThePopupData.MessageLocalizationTerm = aMessage;
            if (aCallbackList != null)
            {
                for (int i = 0; i < aCallbackList.Count; ++i)
                {
                    // Stops once the callbacks outnumber the preset's buttons: with 2 buttons and
                    // 3 callbacks, callbacks 0 and 1 are assigned and the third is dropped; with
                    // fewer callbacks, the remaining buttons keep their earlier ones.
                    if (i == cThePopupData.GenericButtonList.Count)
                    {
                        Debug.LogError("Generic Popup Error : Preset " + aPreset + " has " + cThePopupData.GenericButtonList.Count +
                                       "button. You gave him a list of " + aCallbackList.Count + " callback. Remaining callback will be ignored");
                        break;
                    }
                    cThePopupData.GenericButtonList[i].Callback = aCallbackList[i];
                }
            }
            SetData(cThePopupData);
        }

        /// <summary>
        /// Virtual so a subclass can present the data differently; here the default buttons are
        /// only shown or hidden, and their listeners come from SetButtonCallback.
        /// </summary>
        public virtual void SetData(GenericPopupData aData)
        {
            if (Title != null)
            {
                Title.text = LocalizationInterface.GetLocalizedText(aData.TitleLocalizationTerm);
            }

            if (TitleSeparator != null)
            {
                // The separator is visible only when the localized title text is non-empty.
                TitleSeparator.SetActive(!string.IsNullOrEmpty(Title.text));
            }
            
            Message.text = LocalizationInterface.GetLocalizedText(aData.MessageLocalizationTerm);
            DefaultYesButton.SetActive(aData.UseDefaultYesButton);
            DefaultNoButton.SetActive(aData.UseDefaultNoButton);
            DefaultOkButton.SetActive(aData.UseDefaultOkButton);
            DefaultCloseButton.SetActive(aData.UseDefaultCloseButton);
            GenericButtonsContainerLayoutElement.preferredHeight = aData.GenericButtonPanelHeight;
            
            for (var i = 0; i < aData.GenericButtonList.Count; i++)
            {
                var genericButton = aData.GenericButtonList[i];
                
                // Instantiate button
                GameObject button = GameObject.Instantiate(GenericButtonPrefab);
                // Passing false keeps the prefab's local values, so the anchors set below are
                // relative to the container.
                button.transform.SetParent(GenericButtonsContainer, false);
                RectTransform buttonTransform = button.GetComponent<RectTransform>();
                Button newButton = button.GetComponent<Button>();
                
                // Setup callback
                if (genericButton.CloseOnClick)
                {
                    // A button with neither CloseOnClick nor a Callback gets no listener from this
                    // code, so clicking it does nothing here.
                    SetButtonCallback(newButton.gameObject, Close);
                }

                if (genericButton.Callback != null)
                {
                    SetButtonCallback(newButton.gameObject, genericButton.Callback);
                }

                // Change anchors
                buttonTransform.anchorMin = genericButton.MinAnchors;
                buttonTransform.anchorMax = genericButton.MaxAnchors;
                // Zero position and size make the button fill its anchor rectangle exactly; for
                // example, min (0,0) and max (0.5,1) give the left half of the container.
                buttonTransform.anchoredPosition3D = Vector3.zero;
                buttonTransform.sizeDelta = Vector2.zero;
                buttonTransform.localScale = Vector3.one;

                button.GetComponentInChildren<TextMeshProUGUI>().text = genericButton.Text;
                
                // Activated last, so the button becomes visible only after its parent, anchors and
                // text are set.
                button.gameObject.SetActive(true);
            }
        }

        private GenericPopupData FindPreset(EGenericPopupPreset aPreset)
        {
            for (int i = 0; i < PresetData.Count; ++i)
            {
                GenericPopupPresetData p = PresetData[i];
                if (p.Preset == aPreset)
                {
                    return p.PopupData;
                }
            }
            // A missing preset is logged and yields null.
            Debug.LogError("Generic Popup Error : Preset " + aPreset + " not found");
            return null;
        }

        private void Close()
        {
            // With an exit animation, the trigger starts it and button interaction is turned off
            // so no second click fires meanwhile; the screen is not hidden on this path. Otherwise
            // the ScreenManager hides it at once.
            if (m_HasExitButton && m_Animator != null)
            {
                m_Animator.SetTrigger(CloseTrigger);
                m_CanvasGroupButtons.interactable = false;
            }
            else
            {
                MonoSingleton<ScreenManager>.Instance.HideScreen(this);
            }
        }

        /// <summary>
        /// Tries the default buttons in the order close, no, yes and clicks the first active one;
        /// the ok button is never tried, so a popup showing only ok returns false.
        /// </summary>
        public override bool OnBackButtonClick()
        {
            if (TryButtonTrigger(DefaultCloseButton))
            {
                return true;
            }

            if (TryButtonTrigger(DefaultNoButton))
            {
                return true;
            }

            if (TryButtonTrigger(DefaultYesButton))
            {
                return true;
            }
            return false;
        }

        private bool TryButtonTrigger(GameObject aButtonObject)
        {
            // activeInHierarchy holds only when the button and all its parents are active, and
            // Invoke runs the same listener a click would, including the close.
            if (aButtonObject.activeInHierarchy)
            {
                aButtonObject.GetComponent<Button>().onClick.Invoke();
                return true;
            }
            return false;
        }
    }
}
