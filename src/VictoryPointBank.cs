/*
 * Tracks one player's victory point sources: card effects split into red and non-red sets keyed by
 * card id, plus a separately stored VictoryPointsGained value. Changing that value raises
 * OnVictoryPointsChanged with totals recomputed from the effects. Copy produces a snapshot with
 * new dictionaries and the same subscribers.
 */
using System;
using System.Collections.Generic;
using LorvaTor;

    public class VictoryPointBank : BaseData
    {
        /// <summary>
        /// Arguments are the total including red cards first, then the total without them.
        /// </summary>
        public event Action<int, int> OnVictoryPointsChanged;
        private int m_PlayerID;
        
        public Dictionary<int, IncreaseVictoryPointEffect> VictoryPointEffects { get; private set; }    //CardID, IncreaseVictoryPointEffect
        
        public Dictionary<int, IncreaseVictoryPointEffect> RedVictoryPointEffects { get; private set; }    //CardID, IncreaseVictoryPointEffect
        public int VictoryPointsGained;

        /// <summary>
        /// The event field is assigned directly, so the copy notifies the same handlers as the
        /// original. The dictionaries are new but hold the same entries.
        /// </summary>
        protected override BaseData Copy()
        {
            return new VictoryPointBank(m_PlayerID)
            {
                OnVictoryPointsChanged = OnVictoryPointsChanged,
                VictoryPointsGained = VictoryPointsGained,
                VictoryPointEffects = new Dictionary<int, IncreaseVictoryPointEffect>(VictoryPointEffects),
                RedVictoryPointEffects = new Dictionary<int, IncreaseVictoryPointEffect>(RedVictoryPointEffects),

            };
        }

        public VictoryPointBank(int aPlayerID)
        {
            m_PlayerID = aPlayerID;
            VictoryPointEffects = new Dictionary<int, IncreaseVictoryPointEffect>();
            RedVictoryPointEffects = new Dictionary<int, IncreaseVictoryPointEffect>();
        }

        /// <summary>
        /// Effects are keyed by card id, so adding the same card again replaces its effect. Players
        /// whose AI level is Hard or above also run the effect's dynamic value modifier.
        /// </summary>
        public void AddVictoryPointEffect(IncreaseVictoryPointEffect aVictoryPoint, int aCardID)
        {
            if (GameManager.Instance.DataSet.CardDataSet.GetCardById(aCardID).Color != ECardColor.Red)
            {
                VictoryPointEffects[aCardID] = aVictoryPoint;
            }
            else
            {
                RedVictoryPointEffects[aCardID] = aVictoryPoint;
            }

            if (GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(m_PlayerID).AIAgent.AILevel >= EAILevel.Hard)
            {
                aVictoryPoint.HandleDynamicValueModifier(m_PlayerID);
            }
        }

        public void SetVictoryPoints(int aTRNewValue)
        {
            // Setting an unchanged value raises no event.
            if (VictoryPointsGained == aTRNewValue)
            {
                return;
            }

            VictoryPointsGained = aTRNewValue;
            // VictoryPointsGained itself is in neither total; both totals come only from the
            // effect dictionaries.
            OnVictoryPointsChanged?.Invoke(CalculateVictoryPoints(true), CalculateVictoryPoints(false));
        }

        public void IncreaseVictoryPoints(int aIncreaseAmount)
        {
            SetVictoryPoints(VictoryPointsGained + aIncreaseAmount);
        }

        /// <summary>
        /// Red card effects are added only when aIsCalculAsCurrentPlayer is true, so the default
        /// call returns the non-red total.
        /// </summary>
        public int CalculateVictoryPoints(bool aIsCalculAsCurrentPlayer = false)
        {
            int Result = 0;
            foreach (var effect in VictoryPointEffects)
            {
                Result += VictoryPointCalculator.CalculateVictoryPoints(m_PlayerID, effect.Key, effect.Value);
            }

            if (aIsCalculAsCurrentPlayer)
            {
                foreach (var effect in RedVictoryPointEffects)
                {
                    Result += VictoryPointCalculator.CalculateVictoryPoints(m_PlayerID, effect.Key, effect.Value);
                }
            }
            

            return Result; 
        }
    }
