/*
 * Lets the player pay part of a card cost with other resources. Each enabled
 * ResourceConversionPanel adds its amount times its conversion rate to a discount, and CurrentCost
 * is the base cost minus that discount, never below zero. Initialize turns on only the panels
 * whose resource is a key in the convertible dictionary and gives each a minimum that covers what
 * the player's bank of the converted resource cannot pay. It then pre-fills amounts through
 * CoverExceedingCost. Every amount change comes back through OnAmountChanged, which recomputes the
 * ranges of all panels and reports the new discount to the caller's callback. The static helpers
 * build and trim the dictionary that Initialize takes.
 */
using System;
using System.Collections.Generic;
using LorvaTor;
using UnityEngine;
using UnityEngine.UI;

public class CardCostDecreaseController : MonoBehaviour
{
    [SerializeField]
    private List<ResourceConversionPanel> m_ResourceConversionPanels = null;
    public List<ResourceConversionPanel> ResourceConversionPanels
    {
        get { return m_ResourceConversionPanels; }
    }

    public int BaseCost { get; private set; }

    /// <summary>
    /// Floored at zero when the discount exceeds the cost, e.g. BaseCost 12 and discount 15 give
    /// Clamp(-3, 0, 12) = 0.
    /// </summary>
    public int CurrentCost
    {
        get
        {
            return Mathf.Clamp(BaseCost - CurrentDiscount, 0, BaseCost);
        }
    }

    /// <summary>
    /// Only enabled panels count, e.g. amounts 4 at rate 2 and 1 at rate 3 give 8 + 3 = 11.
    /// </summary>
    public int CurrentDiscount
    {
        get
        {
            int result = 0;
            for (int i = 0; i < ResourceConversionPanels.Count; ++i)
            {
                var panel = ResourceConversionPanels[i];
                if (panel.enabled)
                {
                    result += panel.ConversionRate * panel.CurrentAmount;
                }
            }
            return result;
        }
    }

    [SerializeField]
    private VerticalLayoutGroup m_VerticalLayoutGroup = null;
    /// <summary>
    /// Indexed by the number of convertible resources minus one, so the array needs one entry for
    /// each possible count.
    /// </summary>
    [SerializeField]
    private float[] m_LayoutSpacing = null;

    private TM_PlayerBoardData m_PlayerBoardData;
    /// <summary>
    /// The most of each resource type that may be converted; its keys decide which panels
    /// Initialize enables.
    /// </summary>
    private Dictionary<EResourceType, int> m_ConvertibleResources;
    private EResourceType m_ConvertedResources;
    private Action<int> m_Callback;

    public void Initialize(int aCost, EResourceType aConvertedResource, Dictionary<EResourceType, int> aConvertibleResources, TM_PlayerBoardData aPlayerBoardData, Action<int> aCallback)
    {
        m_PlayerBoardData = aPlayerBoardData;
        BaseCost = aCost;
        m_ConvertibleResources = aConvertibleResources;
        m_ConvertedResources = aConvertedResource;
        // Disabling every panel first keeps panels from an earlier call out of CurrentDiscount and
        // GetResourceConversionPanel.
        ResourceConversionPanels.ForEach(x => x.Enable(false));

        for (int i = 0; i < ResourceConversionPanels.Count; ++i)
        {
            var panel = ResourceConversionPanels[i];
            EResourceType type = panel.ResourceType;
            if (m_ConvertibleResources.ContainsKey(type))
            {
                panel.Enable(true);
                int conversionMax = m_ConvertibleResources[type];
                // The rate is the data set's base value plus the player's passive bonus for that
                // type, e.g. 2 + 1 = 3.
                int conversionRate = GameManager.Instance.DataSet.ConversionDataSet.GetMegaCreditConversionByResourceType(type);
                conversionRate += m_PlayerBoardData.PassiveValues.GetResourceBonusValue(type);
                // CurrentCost already includes the panels enabled and initialized earlier in this
                // loop, so a later panel only has to cover what is still unpaid.
                int minDifferenceNeeded = Math.Max(0, CurrentCost - m_PlayerBoardData.ResourceBank[m_ConvertedResources].Quantity);
                // Divides down and then adds one for any remainder, e.g. 7 short at rate 3
                // gives 2 + 1 = 3 units.
                int minAmountNeeded = minDifferenceNeeded / conversionRate + (minDifferenceNeeded % conversionRate > 0 ? 1 : 0);
                int minResourceAmount = Math.Min(conversionMax, Math.Max(0, minAmountNeeded));
                panel.Initialize(minResourceAmount, conversionMax, conversionRate, OnAmountChanged);
            }
        }
        // Assigned before CoverExceedingCost, so the amounts it sets reach the caller through
        // OnAmountChanged.
        m_Callback = aCallback;

        // An empty dictionary makes this index -1 and throws.
        m_VerticalLayoutGroup.spacing = m_LayoutSpacing[aConvertibleResources.Count - 1];

        // Positive only when the bank cannot pay the remaining cost; otherwise CoverExceedingCost
        // changes nothing.
        int deltaCost = CurrentCost - m_PlayerBoardData.ResourceBank[m_ConvertedResources].Quantity;
        CoverExceedingCost(deltaCost);
    }

    /// <summary>
    /// Only the maximums are recomputed here; minimums and the callback run again only if a new
    /// maximum clamps an amount and triggers OnAmountChanged.
    /// </summary>
    public void UpdateCost(int aCost)
    {
        int previousDiscount = CurrentDiscount;
        BaseCost = aCost;
        UpdatePanelsMaxRange();
    }

    public int GetResourceAmount(EResourceType aResourceType)
    {
        ResourceConversionPanel panel = GetResourceConversionPanel(aResourceType);
        if (null == panel)
        {
            return 0;
        }
        return panel.CurrentAmount;
    }

    /// <summary>
    /// Returns the first enabled panel for the type in list order, and null when none is enabled,
    /// which GetResourceAmount turns into 0.
    /// </summary>
    public ResourceConversionPanel GetResourceConversionPanel(EResourceType aResourceType)
    {
        for (int i = 0; i < ResourceConversionPanels.Count; ++i)
        {
            var panel = ResourceConversionPanels[i];
            if (panel.enabled && panel.ResourceType == aResourceType)
            {
                return panel;
            }
        }
        return null;
    }

    public void Enable(bool aDoEnable)
    {
        this.enabled = aDoEnable;
        this.gameObject.SetActive(aDoEnable);
    }

    /// <summary>
    /// Lets each panel go up to the amount that would pay the cost on its own given the other
    /// panels' discounts, e.g. BaseCost 20 with panel A at 2 x 3 and panel B at 4 x 2 gives cost 6,
    /// so A may reach Ceil((6 + 6) / 3) = 4, then capped by its convertible maximum. The cost is
    /// read once before the loop.
    /// </summary>
    private void UpdatePanelsMaxRange()
    {
        int cost = CurrentCost;
        for (int i = 0; i < ResourceConversionPanels.Count; ++i)
        {
            var panel = ResourceConversionPanels[i];
            if (panel.enabled)
            {
                int currAmount = Mathf.CeilToInt((float)Mathf.Clamp(cost + panel.CurrentAmount * panel.ConversionRate, 0, BaseCost) / panel.ConversionRate);
                currAmount = Math.Min(m_ConvertibleResources[panel.ResourceType], currAmount);
                panel.SetMaxResourceAmount(currAmount);
            }
        }
    }

    /// <summary>
    /// Forces a panel up to what the bank cannot cover when the other panels stay as they are. For
    /// example, with BaseCost 20, a bank of 10, A at 2 x 3 and B at 0: 14 + 6 = 20, 20 - 10 = 10,
    /// Ceil(10 / 3) = 4. This is capped by the panel's current maximum.
    /// </summary>
    private void UpdatePanelsMinRange()
    {
        for (int i = 0; i < ResourceConversionPanels.Count; ++i)
        {
            var panel = ResourceConversionPanels[i];
            if (panel.enabled)
            {
                int resourceCost = CurrentCost + panel.CurrentAmount * panel.ConversionRate;
                resourceCost = Mathf.Clamp(resourceCost, 0, BaseCost);
                int minDifferenceNeeded = Math.Max(0, resourceCost - m_PlayerBoardData.ResourceBank[m_ConvertedResources].Quantity);
                int minAmountNeeded = minDifferenceNeeded / panel.ConversionRate + (minDifferenceNeeded % panel.ConversionRate > 0 ? 1 : 0);
                int minResource = Math.Min(panel.MaxResourceAmount, Math.Max(0, minAmountNeeded));
                panel.SetMinResourceAmount(minResource);
            }
        }
    }

    /// <summary>
    /// Fills panels in list order until the shortfall is covered, e.g. a shortfall of 7 takes 3
    /// units at rate 2 from the first panel (capped at its max of 3), leaving 1 for the next.
    /// </summary>
    private void CoverExceedingCost(int aCost)
    {
        int minValueNeeded;
        for (int i = 0; i < ResourceConversionPanels.Count && aCost > 0; ++i)
        {
            var panel = ResourceConversionPanels[i];
            if (panel.enabled)
            {
                aCost -= DefineMinValue(aCost, panel.ResourceType, m_PlayerBoardData, panel.MaxResourceAmount, out minValueNeeded);
                panel.SetResourceAmount(minValueNeeded);
            }
        }
    }

    /// <summary>
    /// Maximums come before minimums because each minimum is capped by MaxResourceAmount; amount
    /// changes made by these setters can re-enter this method.
    /// </summary>
    private void OnAmountChanged(ResourceConversionPanel aResourceConversionPanel)
    {
        UpdatePanelsMaxRange();
        UpdatePanelsMinRange();
        if (m_Callback != null)
        {
            m_Callback(CurrentDiscount);
        }
    }

    /// <summary>
    /// Returns the discount actually used and outputs the units, e.g. remaining 7 at conversion 2
    /// gives Ceil(3.5) = 4, capped by a max of 3, so 3 units and a return of 6. Returns 0 when
    /// nothing is owed.
    /// </summary>
    public static int DefineMinValue(int aRemainingCost, EResourceType eResourceType, TM_PlayerBoardData aPlayerBoardData, int aMaxValue, out int aMinValueNeeded)
    {
        if (aRemainingCost <= 0)
        {
            aMinValueNeeded = 0;
            return 0;
        }
        int conversion = GameManager.Instance.DataSet.ConversionDataSet.GetMegaCreditConversionByResourceType(eResourceType) + aPlayerBoardData.PassiveValues.GetResourceBonusValue(eResourceType);
        int value = Mathf.CeilToInt((float)aRemainingCost / conversion);
        value = Mathf.Min(aMaxValue, value);
        aMinValueNeeded = value;
        return value * conversion;
    }

    /// <summary>
    /// Skips types the bank holds none of; Dictionary.Add throws if the type is already a key.
    /// </summary>
    public static void AddConvertibleResources(Dictionary<EResourceType, int> aConvertibleResources, EResourceType aResourceType, TM_PlayerResourceDataBank aResourceBank)
    {
        int avaibleResources = aResourceBank[aResourceType].Quantity;
        if (avaibleResources > 0)
        {
            aConvertibleResources.Add(aResourceType, avaibleResources);
        }
    }

    public static void AddConvertibleResourcesFromCard(Dictionary<EResourceType, int> aConvertibleResources, EResourceType aResourceType, Dictionary<int, Eppy.TupleLH<EResourceType, int>> aResourcesOnCards)
    {
        // Only Microbe can come from cards, and only as the count stored in Item2 for the
        // CardIDOfPsychrophiles entry; other types give 0 and are not added.
        var avaibleResources = aResourceType == EResourceType.Microbe && aResourcesOnCards.ContainsKey(TM_PlayerBoardData.CardIDOfPsychrophiles) ? aResourcesOnCards[TM_PlayerBoardData.CardIDOfPsychrophiles].Item2 : 0;
        if (avaibleResources > 0)
        {
            aConvertibleResources.Add(aResourceType, avaibleResources);
        }
    }

    /// <summary>
    /// Only non-production entries whose type is already a key have an effect: a positive allowance
    /// lowers the cap to the smaller value, while zero or less removes the type. Types with no
    /// entry keep their values.
    /// </summary>
    public static void UpdateConvertibleResources(Dictionary<EResourceType, int> aConvertibleResources, Dictionary<TM_ResourceData, int> aResourcesAllowedToSpend)
    {
        foreach (KeyValuePair<TM_ResourceData, int> pair in aResourcesAllowedToSpend)
        {
            EResourceType resourceType = pair.Key.ResourceType;
            if (aConvertibleResources.ContainsKey(resourceType) && !pair.Key.IsProduction)
            {
                if (pair.Value > 0)
                {
                    aConvertibleResources[resourceType] = Math.Min(aConvertibleResources[resourceType], pair.Value);
                }
                else
                {
                    aConvertibleResources.Remove(resourceType);
                }
            }
        }
    }
}
