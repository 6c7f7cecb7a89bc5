/*
 * On activation, adds the effect's resources to the owner's protected-from-stealing lists. They go
 * either to a list for this card or to the player-wide list.
 */
using System.Collections.Generic;
using LorvaTor;

public class ProtectFromStealingPassiveEffect : PlayerPassiveEffect
{
    private TM_PassiveValues m_PassiveValues;
    private ProtectFromStealingEffect m_EffectData;
    private int m_CardID;

    public ProtectFromStealingPassiveEffect(int aPlayerID, int aCardID, TM_CardEffect aEffectData)
        : base(aPlayerID)
    {
        // The cast yields null if the effect data is a different type.
        m_EffectData = aEffectData as ProtectFromStealingEffect;
        m_CardID = aCardID;
    }

    protected override void ActivatePassiveEffect()
    {
        m_PassiveValues = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(PlayerID).PassiveValues;

        // ProtectOnCard chooses the per-card list keyed by card ID over the player-wide list.
        if (m_EffectData.ProtectOnCard)
        {
            if (!m_PassiveValues.ProtectedFromEveryoneCards.ContainsKey(m_CardID))
            {
                m_PassiveValues.ProtectedFromEveryoneCards.Add(m_CardID, new List<TM_ResourceData>());
            }

            // Entries are appended, so activating twice lists the same resources twice.
            m_PassiveValues.ProtectedFromEveryoneCards[m_CardID].AddRange(m_EffectData.Resources);
        }
        else
        {
            m_PassiveValues.ProtectedResources.AddRange(m_EffectData.Resources);
        }
    }

    protected override float GetPassiveEffectCustomValue()
    {
        return 0.0f;
    }

    protected override void InitializeData()
    {
    }

    protected override void AttachListeners()
    {
    }

    public override void DetachListeners()
    {
    }
}
