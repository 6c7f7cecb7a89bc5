/*
 * Builds a paged in-game debug panel from attributes found by reflection. The first time the panel
 * is shown, Initialize scans the executing assembly for DebugAttribute on types and methods, pairs
 * each method entry with a DebugValidateAttribute whose CheatName equals its Title, and groups the
 * entries by category. A category's UI elements are created from prefabs on its first visit and
 * are only shown or hidden after that. The left and right buttons cycle through the categories
 * with wraparound. The class also registers its own time-scale and screen shortcuts as debug
 * entries.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

using Eppy;

using TMPro;
using UnityEngine;
using UnityEngine.UI;

using LorvaTor.ScreenModule;

public class DebugScreen : BaseScreen
{
    /// <summary>
    /// Includes non-public and static members so that private methods such as AddTimeScale are
    /// found during the reflection scan.
    /// </summary>
    public const BindingFlags GET_METHODS_FLAGS = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public |
                                                  BindingFlags.NonPublic;

    #region Fields

    [SerializeField]
    private CanvasGroup DebugCanvasGroup;
    [SerializeField]
    private GameObject DebugTriggerPrefab;
    [SerializeField]
    private GameObject DebugTogglePrefab;
    [SerializeField]
    private GameObject DebugAutoPrefab;
    [SerializeField]
    private GameObject DebugCommentPrefab;
    [SerializeField]
    private Transform DebugElementsContainer;

    [SerializeField]
    private TextMeshProUGUI CategoryTitleText;
    [SerializeField]
    private TextMeshProUGUI DebugBtnText;

    /// <summary>
    /// Per category, Item1 records whether the elements have been built and Item2 holds the built
    /// elements, so each category is instantiated only once.
    /// </summary>
    Dictionary<EDebugCategory, TupleLH<bool, List<DebugElement>>> m_DebugElements = new Dictionary<EDebugCategory, TupleLH<bool, List<DebugElement>>>();
    /// <summary>
    /// Filled by Initialize with an empty list for every defined category, so adding by m_Category
    /// does not miss a key for defined values.
    /// </summary>
    Dictionary<EDebugCategory, List<DebugAttribute>> m_DebugAttributes = new Dictionary<EDebugCategory, List<DebugAttribute>>();

    bool m_DebugIsActive;
    /// <summary>
    /// Visibility of the canvas-group panel, which is separate from m_DebugIsActive, the state of
    /// the main debug button.
    /// </summary>
    bool m_OldDebugScreenIsActive;
    bool m_IsInitialized;

    /// <summary>
    /// Index into m_DebugCategories, not an enum value.
    /// </summary>
    int m_CurrentCategory;
    List<EDebugCategory> m_DebugCategories;

    [SerializeField]
    private DebugFPSCounter FPS;
    [SerializeField]
    private TextMeshProUGUI TimeScaleText;

    float CurrentTimeScale = 1;
    #endregion

    #region Methods

    protected override void Awake()
    {
        base.Awake();

        // The panel starts invisible and ignores input until OnToggleOldDebugScreenDisplay shows
        // it.
        DebugCanvasGroup.alpha = 0.0f;
        DebugCanvasGroup.blocksRaycasts = DebugCanvasGroup.interactable = false;
        m_DebugIsActive = false;
        m_OldDebugScreenIsActive = false;
    }

    private void SetTimeScale(float aTimeScale)
    {
        // The result is kept between 1/64 and 64. Starting from 1, six presses of Speed - give
        // 1/64, and further presses leave it there.
        Time.timeScale = Mathf.Clamp(aTimeScale, 0.015625f,64f);
        CurrentTimeScale = Time.timeScale;
        TimeScaleText.text = CurrentTimeScale.ToString();
        // The speed label appears only while the speed differs from normal.
        TimeScaleText.gameObject.SetActive(CurrentTimeScale != 1);
    }

    [DebugAttribute(EDebugCategory.MainMenu, "Speed +")]
    private void AddTimeScale()
    {
        SetTimeScale(Time.timeScale * 2);
    }

    [DebugAttribute(EDebugCategory.MainMenu, "Speed -")]
    private void RemoveTimeScale()
    {
        SetTimeScale(Time.timeScale / 2);
    }

    [DebugAttribute(EDebugCategory.MainMenu, "Speed Reset")]
    private void ResetTimeScale()
    {
        SetTimeScale(1);
    }

    [DebugAttribute(EDebugCategory.MainMenu, "ShowConsole")]
    private void ShowConsole()
    {
        ScreenManager.Instance.ShowScreen(EScreen.ConsoleScreen);
    }

    [DebugAttribute(EDebugCategory.MainMenu, "StartFreeCam")]
    private void StartFreeCam()
    {
        ScreenManager.Instance.ShowScreen(EScreen.FreeCamScreen);
    }

    protected void Initialize()
    {
        // Guard that makes the reflection scan run once, however often the panel is reopened.
        if (m_IsInitialized)
        {
            return;
        }

        // Initialisation
        m_IsInitialized = true;

        // Create Categories dictionaries
        m_DebugCategories = Enum.GetValues(typeof(EDebugCategory)).Cast<EDebugCategory>().ToList();
        // Categories are indexed in the order Enum.GetValues returns them, and the first one is
        // shown initially.
        m_CurrentCategory = 0;

        foreach (EDebugCategory debugCategory in m_DebugCategories)
        {
            m_DebugElements.Add(debugCategory, TupleLH.Create(false, new List<DebugElement>()));
            m_DebugAttributes[debugCategory] = new List<DebugAttribute>();
        }

        // First pass: validators are collected before any DebugAttribute is read, so every entry
        // can be matched against the complete set.
        List<DebugValidateAttribute> debugValidateAttributes = new List<DebugValidateAttribute>();
        foreach (Type type in Assembly.GetExecutingAssembly().GetTypes())
        {
            foreach (MethodInfo methodInfo in type.GetMethods(GET_METHODS_FLAGS).Where(m => m.GetCustomAttributes(typeof(DebugValidateAttribute), false).Length > 0).ToArray())
            {
                foreach (DebugValidateAttribute debugValidateAttribute in methodInfo.GetCustomAttributes(typeof(DebugValidateAttribute), false).Cast<DebugValidateAttribute>())
                {
                    debugValidateAttribute.SetMethodInformation(type, methodInfo);
                    debugValidateAttributes.Add(debugValidateAttribute);
                }
            }
        }

        foreach (Type type in Assembly.GetExecutingAssembly().GetTypes())
        {
            // Get type attributes
            foreach (DebugAttribute attribute in type.GetCustomAttributes<DebugAttribute>(false))
            {
                // Attributes placed on a type have no method and never get a validator.
                attribute.SetMethodInformation(type, null);
                attribute.SetValidateFunction(null);
                m_DebugAttributes[attribute.m_Category].Add(attribute);
            }

            // Get methods attributes
            foreach (MethodInfo methodInfo in type.GetMethods(GET_METHODS_FLAGS).Where(m => m.GetCustomAttributes(typeof(DebugAttribute), false).Length > 0).ToArray())
            {
                foreach (DebugAttribute attribute in methodInfo.GetCustomAttributes(typeof(DebugAttribute), false).Cast<DebugAttribute>())
                {
                    attribute.SetMethodInformation(type, methodInfo);

                    // Matching is by string: the first validator whose CheatName equals this Title
                    // is used. If several validators share a name, the one found first in the type
                    // scan wins.
                    DebugValidateAttribute debugValidateAttribute = debugValidateAttributes.FirstOrDefault(dva => dva.CheatName.Equals(attribute.Title));

                    if (debugValidateAttribute != null)
                    {
                        attribute.SetValidateFunction(debugValidateAttribute);
                    }

                    m_DebugAttributes[attribute.m_Category].Add(attribute);
                }
            }
        }

        // Builds the first category's elements right away.
        ChangeCategory(0, 0);
    }
    public void SetFPSBaseToggle(bool aFPSBaseValue)
    {
        FPS.ForceFPSToggle(aFPSBaseValue);
    }
    private void ChangeCategory(Int32 aPreviousCategory, Int32 aNewCategory)
    {
        // Hides the elements of the category being left. When both arguments are equal, the
        // elements are hidden and then re-shown below according to CanActivate.
        foreach (DebugElement debugElement in m_DebugElements[m_DebugCategories[aPreviousCategory]].Item2)
        {
            debugElement.gameObject.SetActive(false);
        }

        m_CurrentCategory = aNewCategory;

        EDebugCategory newCategory = m_DebugCategories[aNewCategory];

        // Inserts a space between a lowercase and an uppercase letter, so MainMenu is shown as
        // Main Menu.
        CategoryTitleText.text = Regex.Replace(newCategory.ToString(), "([a-z])([A-Z])", "$1 $2");

        if (m_DebugElements[newCategory].Item1)
        {
            foreach (DebugElement element in m_DebugElements[newCategory].Item2)
            {
                // Each element's visibility is rechecked on every visit, because CanActivate may
                // change its answer between visits.
                element.gameObject.SetActive(element.CanActivate());
            }
        }
        else
        {
            // A failure is only logged. Item1 stays false, so the category is built again on the
            // next visit.
            try
            {
                InitializeCategory(newCategory);
            }
            catch (Exception e)
            {
                Debug.LogWarning("Debug Screen failed to initialize category : " + newCategory + " with error : " + e);
            }
        }
    }

    private void InitializeCategory(EDebugCategory aCategory)
    {
        DebugElement g = null;

        foreach (DebugAttribute debugAttribute in m_DebugAttributes[aCategory])
        {
            // Selects the prefab by the entry's kind. Each prefab is expected to carry a
            // DebugElement component.
            switch (debugAttribute.m_Type)
            {
                case EDebugType.Trigger:
                    g = Instantiate(DebugTriggerPrefab).GetComponent<DebugElement>();
                    break;

                case EDebugType.Toggle:
                    g = Instantiate(DebugTogglePrefab).GetComponent<DebugElement>();
                    break;

                case EDebugType.Auto:
                    g = Instantiate(DebugAutoPrefab).GetComponent<DebugElement>();
                    break;

                case EDebugType.Comment:
                    g = Instantiate(DebugCommentPrefab).GetComponent<DebugElement>();
                    break;

                default:
                    break;
            }

            if (g != null)
            {
                g.SetAttribute(debugAttribute);

                // Passing false keeps the prefab's local layout values instead of preserving its
                // world position under the container.
                g.transform.SetParent(DebugElementsContainer, false);
                RectTransform newCraftElementRectTransform = g.transform as RectTransform;

                // Resets depth and scale after reparenting, so the element lies flat in the UI
                // plane at normal size.
                newCraftElementRectTransform.anchoredPosition3D = new Vector3(newCraftElementRectTransform.anchoredPosition3D.x, newCraftElementRectTransform.anchoredPosition3D.y, 0.0f);
                newCraftElementRectTransform.localScale = Vector3.one;
                m_DebugElements[aCategory].Item2.Add(g);
                g.gameObject.SetActive(g.CanActivate());
            }
        }

        // Marks the category as built, so ChangeCategory only toggles visibility from now on.
        m_DebugElements[aCategory].Item1 = true;
    }

    public void OnDebugButtonTriggered()
    {
        m_DebugIsActive = !m_DebugIsActive;
        DebugBtnText.text = m_DebugIsActive ? "CLOSE" : "DEBUG";

        if (m_DebugIsActive)
        {
            TorsaNix.Foundation.CoreApplication.Instance.CoreApplicationDelegate.DisplayCommunityHubDebugContent();
        }
        else
        {
            // Closing the debug button also hides the panel if it is open, so the panel cannot
            // stay visible after the button reads DEBUG again.
            if (m_OldDebugScreenIsActive) OnToggleOldDebugScreenDisplay();
            TorsaNix.Foundation.CoreApplication.Instance.CoreApplicationDelegate.HideCommunityHubDebugContent();
        }
    }

    public void OnToggleOldDebugScreenDisplay()
    {
        m_OldDebugScreenIsActive = !m_OldDebugScreenIsActive;

        DebugCanvasGroup.alpha = m_OldDebugScreenIsActive ? 1.0f : 0.0f;
        DebugCanvasGroup.blocksRaycasts = DebugCanvasGroup.interactable = m_OldDebugScreenIsActive;

        // Initialize Debug Screens the first time it is display
        if (m_OldDebugScreenIsActive)
        {
            // The panel is built lazily the first time it is shown, then the current category is
            // refreshed.
            Initialize();
            ChangeCategory(m_CurrentCategory, m_CurrentCategory);
        }
    }

    public void OnLeftCategoryButtonTriggered()
    {
        int oldCategory = m_CurrentCategory;
        // Wraps around. With three categories, left from index 0 goes to 2. This needs Initialize
        // to have run, because m_DebugCategories is null before that.
        m_CurrentCategory--;
        if (m_CurrentCategory < 0)
        {
            m_CurrentCategory = m_DebugCategories.Count - 1;
        }

        ChangeCategory(oldCategory, m_CurrentCategory);
    }

    public void OnRightCategoryButtonTriggered()
    {
        int oldCategory = m_CurrentCategory;
        // Wraps to index 0 after the last category.
        m_CurrentCategory++;
        if (m_CurrentCategory >= m_DebugCategories.Count)
        {
            m_CurrentCategory = 0;
        }

        ChangeCategory(oldCategory, m_CurrentCategory);
    }

    public override bool OnBackButtonClick()
    {
        return false;
    }
    #endregion
}
