/*
 * Base of a tree of player actions. Each action owns ordered child actions, and its ActionID is
 * its index under its parent. The chain of IDs forms a dotted path that maps a GameActionEvent
 * back to its action. Derived values are held in CachedValue fields that stay set until one of the
 * Reset methods clears them: a copy of the game data read only through the root, the can-play
 * flag, AI value, cost and points, and the action event. An action is playable when its cost is
 * affordable, its specific check passes and every mandatory child is playable. CreateActionEvent
 * builds an event tree from the playable children, and PlayAction hands events to the subclass's
 * HandleGameActionEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using TorsaNix.Utils;
using LorvaTor;
using UnityEngine;
public abstract class PlayerAction : IDisposable, IComparable<PlayerAction>
{
	public bool IsCorporationAction;

	public bool AIEvaluated;

	/// <summary>
	/// An empty list never overrides; HasAndValidateOverridingRequirements needs at least one
	/// entry.
	/// </summary>
	[Tooltip("This is used in case we want to ignore Per ActionsCheck to know if an action can be played.")]
	public List<TM_CardRequirement> OverridingRequirements;

	/// <summary>
	/// Higher values sort first through CompareTo, which orders the sub-events in
	/// CreateActionEvent.
	/// </summary>
	public int ActionPriority;

	/// <summary>
	/// Filled by EvaluateCanAffordActionCost with the amount left after each spend.
	/// </summary>
	private Dictionary<TM_ResourceData, int> m_ExtraResourcesAllowedToSpend;

	/// <summary>
	/// Only the root action's instance is read, through GetEvaluableGameData, so a whole tree
	/// shares one copy.
	/// </summary>
	private CachedValue<TM_GameData> m_EvaluableGameData;

	private CachedValue<GameActionEvent> m_ActionEvent;

	private CachedValue<bool> m_CanPlayAction;

	private CachedValue<float> m_AIValue;

	private CachedValue<float> m_AICost;

	private CachedValue<float> m_AIPoints;

	private Action m_EndOfPlayCallback;

	private bool m_IsDisposing;

	public PlayerAction ParentAction { get; private set; }

	public List<PlayerAction> ChildActions { get; private set; }

	public virtual int ActionID { get; set; }

	public Dictionary<TM_ResourceData, int> ExtraResourcesAllowedToSpend
	{
		get
		{
			// For a non-mandatory action, EvaluateCanAffordActionCost returns before assigning, so
			// the getter returns null.
			if (m_ExtraResourcesAllowedToSpend == null)
			{
				EvaluateCanAffordActionCost();
			}
			return m_ExtraResourcesAllowedToSpend;
		}
		private set
		{
			m_ExtraResourcesAllowedToSpend = value;
		}
	}

	public int PlayerID { get; protected set; }

	protected AIPlayerDynamicValues m_PlayerDynamicValues => m_PlayerBoardData.PlayerDynamicValues;

	protected TM_PlayerBoardData m_PlayerBoardData => MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(PlayerID);

	protected TM_PassiveValues m_PlayerPassiveValues => m_PlayerBoardData.PassiveValues;

	/// <summary>
	/// A non-mandatory action counts as affordable. A non-mandatory child neither blocks its
	/// parent's playability nor adds to its costs or income.
	/// </summary>
	public bool IsMandatory = true;

	public PlayerAction(int aPlayerID)
	{
		PlayerID = aPlayerID;
		ParentAction = null;
		ChildActions = new List<PlayerAction>();
		OverridingRequirements = new List<TM_CardRequirement>();
		ActionPriority = 0;
		// Each cache is bound to its evaluator here and is computed again only after a reset.
		m_EvaluableGameData = new CachedValue<TM_GameData>(GetCurrentGameDataCopy);
		m_ActionEvent = new CachedValue<GameActionEvent>(CreateActionEvent);
		m_CanPlayAction = new CachedValue<bool>(EvaluateCanPlayAction);
		m_AIValue = new CachedValue<float>(EvaluateAIValue);
		m_AICost = new CachedValue<float>(EvaluateAICost);
		m_AIPoints = new CachedValue<float>(EvaluateAIPoints);
	}

	public void SetParentAction(PlayerAction aParentAction, int aActionID)
	{
		ParentAction = aParentAction;
		ActionID = aActionID;
	}

	public void ResetAIValues(bool aDoResetChildren)
	{
		m_AIValue.Reset();
		m_AICost.Reset();
		m_AIPoints.Reset();
		if (!aDoResetChildren)
		{
			return;
		}
		foreach (PlayerAction childAction in ChildActions)
		{
			childAction.ResetAIValues(aDoResetChildren);
		}
	}

	/// <summary>
	/// Clears this action's game data copy too, though only the root's copy is ever read.
	/// </summary>
	public void ResetCachedPlayabilityValues(bool aDoResetChildren)
	{
		m_EvaluableGameData.Reset();
		m_CanPlayAction.Reset();
		if (!aDoResetChildren)
		{
			return;
		}
		foreach (PlayerAction childAction in ChildActions)
		{
			childAction.ResetCachedPlayabilityValues(aDoResetChildren);
		}
	}

	public void ResetActionEvent(bool aDoResetChildren)
	{
		m_ActionEvent.Reset();
		if (!aDoResetChildren)
		{
			return;
		}
		foreach (PlayerAction childAction in ChildActions)
		{
			childAction.ResetActionEvent(aDoResetChildren);
		}
	}

	public void ResetAllCachedValues(bool aDoResetChildren)
	{
		ResetAIValues(aDoResetChildren);
		ResetCachedPlayabilityValues(aDoResetChildren);
		ResetActionEvent(aDoResetChildren);
	}

	/// <summary>
	/// The ActionID is the index at insertion time. Removing an earlier child does not renumber
	/// later ones.
	/// </summary>
	public void AddChildAction(PlayerAction aChildAction)
	{
		if (aChildAction == null)
		{
			Debug.LogWarning("One null player action added as child action. On action of type: " + GetActionNameInfo());
			return;
		}
		ChildActions.Add(aChildAction);
		aChildAction.SetParentAction(this, ChildActions.Count - 1);
	}

	public TPlayerAction GetChildAction<TPlayerAction>() where TPlayerAction : PlayerAction
	{
		for (int i = 0; i < ChildActions.Count; i++)
		{
			if (ChildActions[i] is TPlayerAction result)
			{
				return result;
			}
		}
		return null;
	}

	public void RemoveChildAction<TPlayerAction>() where TPlayerAction : PlayerAction
	{
		for (int i = 0; i < ChildActions.Count; i++)
		{
			if (ChildActions[i] is TPlayerAction childAction)
			{
				RemoveChildAction(childAction);
				break;
			}
		}
	}

	public void RemoveChildAction(PlayerAction aChildAction)
	{
		string.Format("The player action {0} isn't a child of {1}.", aChildAction.GetActionNameInfo(), this.GetActionNameInfo());
		// A detached child gets no parent and ActionID 0.
		aChildAction.SetParentAction(null, 0);
		ChildActions.Remove(aChildAction);
	}

	public void GetChildActions<TPlayerAction>(List<TPlayerAction> aPlayerActions) where TPlayerAction : PlayerAction
	{
		for (int i = 0; i < ChildActions.Count; i++)
		{
			if (ChildActions[i] is TPlayerAction item)
			{
				aPlayerActions.Add(item);
			}
		}
	}

	public List<TPlayerAction> GetChildActions<TPlayerAction>() where TPlayerAction : PlayerAction
	{
		List<TPlayerAction> list = new List<TPlayerAction>(ChildActions.Count);
		GetChildActions(list);
		return list;
	}

	/// <summary>
	/// Depth-first and pre-order: each child is added before its own descendants.
	/// </summary>
	public void GetAllChildActions<TPlayerAction>(List<TPlayerAction> aPlayerActions) where TPlayerAction : PlayerAction
	{
		for (int i = 0; i < ChildActions.Count; i++)
		{
			if (ChildActions[i] is TPlayerAction item)
			{
				aPlayerActions.Add(item);
			}
			ChildActions[i].GetAllChildActions(aPlayerActions);
		}
	}

	public List<TPlayerAction> GetAllChildActions<TPlayerAction>() where TPlayerAction : PlayerAction
	{
		List<TPlayerAction> list = new List<TPlayerAction>(ChildActions.Count);
		GetAllChildActions(list);
		return list;
	}

	/// <summary>
	/// Types are matched exactly with GetType, so subclasses of a listed type are not skipped. A
	/// skipped child's whole subtree is left out.
	/// </summary>
	public void GetAllChildActionsAndSkipSpecified<TPlayerAction>(List<TPlayerAction> aPlayerActions, Type[] aPlayerActionTypesToSkip) where TPlayerAction : PlayerAction
	{
		int num = 0;
		while (num < ChildActions.Count)
		{
			if (aPlayerActionTypesToSkip == null || !Array.Exists(aPlayerActionTypesToSkip, (Type p) => p == ChildActions[num].GetType()))
			{
				if (ChildActions[num] is TPlayerAction item)
				{
					aPlayerActions.Add(item);
				}
				ChildActions[num].GetAllChildActionsAndSkipSpecified(aPlayerActions, aPlayerActionTypesToSkip);
			}
			num++;
		}
	}

	public List<TPlayerAction> GetAllChildActionsAndSkipSpecified<TPlayerAction>(Type[] aPlayerActionTypesToSkip) where TPlayerAction : PlayerAction
	{
		List<TPlayerAction> list = new List<TPlayerAction>(ChildActions.Count);
		GetAllChildActionsAndSkipSpecified(list, aPlayerActionTypesToSkip);
		return list;
	}

	/// <summary>
	/// Tests this action first, then searches the children depth-first and returns the first match.
	/// </summary>
	public PlayerAction FindPlayerActionRecursive(Predicate<PlayerAction> predicate)
	{
		if (predicate(this))
		{
			return this;
		}
		for (int i = 0; i < ChildActions.Count; i++)
		{
			PlayerAction playerAction = ChildActions[i].FindPlayerActionRecursive(predicate);
			if (playerAction != null)
			{
				return playerAction;
			}
		}
		return null;
	}

	public bool ExistsPlayerActionRecursive(Predicate<PlayerAction> predicate)
	{
		return FindPlayerActionRecursive(predicate) != null;
	}

	public void OnPlayerActionAddedToActionBank()
	{
		AddDyamicValuesModifiers();
		foreach (PlayerAction childAction in ChildActions)
		{
			childAction.OnPlayerActionAddedToActionBank();
		}
	}

	public void OnPlayerActionRemovedFromActionBank()
	{
		RemoveDyamicValuesModifiers();
		foreach (PlayerAction childAction in ChildActions)
		{
			childAction.OnPlayerActionRemovedFromActionBank();
		}
	}

	/// <summary>
	/// Always reads the root's cache. Passing forced takes a fresh copy of the live game data
	/// first.
	/// </summary>
	public TM_GameData GetEvaluableGameData(bool forced = false)
	{
		PlayerAction rootAction = GetRootAction();
		if (forced)
		{
			rootAction.m_EvaluableGameData.Reset();
		}
		return rootAction.m_EvaluableGameData.GetSetValue();
	}

	private TM_GameData GetCurrentGameDataCopy()
	{
		return MonoSingleton<GameManager>.Instance.Game.GameData.Copy<TM_GameData>();
	}

	protected virtual void AddDyamicValuesModifiers()
	{
	}

	protected virtual void RemoveDyamicValuesModifiers()
	{
	}

	public float GetAIPoints()
	{
		return m_AIPoints.GetSetValue();
	}

	protected virtual float EvaluateAIPoints()
	{
		// For example, value 6 and cost 3 give 2, while a cost of 0.5 is raised to 1 and gives 6.
		return GetAIValue() / Mathf.Max(1f, GetAICost());
	}

	public float GetAIValue()
	{
		return m_AIValue.GetSetValue();
	}

	private float EvaluateAIValue()
	{
		RandomGeneratorService randomGeneratorService = MonoSingleton<GameManager>.Instance.Game.GetRandomGeneratorService();
		// The random generator stash is pushed and popped around the whole evaluation, children
		// included.
		randomGeneratorService.PushStash();
		float num = EvaluateAIValueSpecific();
		if (IsAIValueRecursive())
		{
			foreach (PlayerAction childAction in ChildActions)
			{
				if (childAction.CanPlayAction())
				{
					num += childAction.GetAIValue();
				}
			}
		}
		randomGeneratorService.PopStash();
		// Only playable children are added, and a negative total is clamped to 0.
		if (num < 0f)
		{
			num = 0f;
		}
		return num;
	}

	public abstract float EvaluateAIValueSpecific();

	protected virtual bool IsAIValueRecursive()
	{
		return true;
	}

	public float GetAICost()
	{
		return m_AICost.GetSetValue();
	}

	private float EvaluateAICost()
	{
		// Unlike the value, the cost is not clamped and always includes playable children.
		float num = EvaluateAICostSpecific();
		foreach (PlayerAction childAction in ChildActions)
		{
			if (childAction.CanPlayAction())
			{
				num += childAction.GetAICost();
			}
		}
		return num;
	}

	protected abstract float EvaluateAICostSpecific();

	public bool CanPlayAction(bool force = false)
	{
		if (force)
		{
			// Forcing re-evaluates the flag; cached child flags and the game data copy are kept.
			m_CanPlayAction.Reset();
		}
		return m_CanPlayAction.GetSetValue();
	}

	private bool EvaluateCanPlayAction()
	{
		// Valid, fulfilled overriding requirements replace the checks below; only the cost must
		// still be affordable.
		if (HasAndValidateOverridingRequirements())
		{
			return EvaluateCanAffordActionCost();
		}
		if (!EvaluateCanAffordActionCost())
		{
			return false;
		}
		if (!EvaluateCanPlayActionSpecific())
		{
			return false;
		}
		if (!(this is CardPlayerAction))
		{
			foreach (PlayerAction childAction in ChildActions)
			{
				if (childAction.IsMandatory && !childAction.CanPlayAction())
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Returns false for an empty list or as soon as any requirement is invalid or cannot be
	/// fulfilled.
	/// </summary>
	private bool HasAndValidateOverridingRequirements()
	{
		foreach (TM_CardRequirement overridingRequirement in OverridingRequirements)
		{
			if (!overridingRequirement.IsValid() || !overridingRequirement.CanFulfillRequirement())
			{
				return false;
			}
		}
		return OverridingRequirements.Count() > 0;
	}

	protected abstract bool EvaluateCanPlayActionSpecific();

	private bool EvaluateCanAffordActionCost()
	{
		if (!IsMandatory)
		{
			return true;
		}
		// Each call replaces the dictionary. Only negative modifiers, which are spends, are
		// checked and recorded.
		ExtraResourcesAllowedToSpend = new Dictionary<TM_ResourceData, int>();
		Dictionary<TM_ResourceData, int> dictionary = EvaluateResourcesModifiers();
		foreach (TM_ResourceData key in dictionary.Keys)
		{
			if (dictionary[key] >= 0)
			{
				continue;
			}
			int num = 0;
			// For example, 5 in stock and a modifier of -3 store 2. Production is checked against
			// MinimumProduction, while a stock must not go below 0.
			num = ((!key.IsProduction) ? (m_PlayerBoardData.ResourceBank[key.ResourceType].Quantity + dictionary[key]) : (m_PlayerBoardData.ResourceBank[key.ResourceType].ProductionQuantity + dictionary[key]));
			if (num < (key.IsProduction ? m_PlayerBoardData.ResourceBank[key.ResourceType].MinimumProduction : 0))
			{
				return false;
			}
			ExtraResourcesAllowedToSpend.Add(key, num);
		}
		return true;
	}

	protected virtual Dictionary<TM_ResourceData, int> EvaluateResourcesCost()
	{
		return new Dictionary<TM_ResourceData, int>();
	}

	private Dictionary<TM_ResourceData, int> EvaluateResourcesModifiers()
	{
		// The action's own cost is merged with the costs of its mandatory children, recursively,
		// by summing per resource.
		Dictionary<TM_ResourceData, int> dictionary = EvaluateResourcesCost();
		foreach (PlayerAction childAction in ChildActions)
		{
			if (!childAction.IsMandatory)
			{
				continue;
			}
			Dictionary<TM_ResourceData, int> dictionary2 = childAction.EvaluateResourcesModifiers();
			foreach (TM_ResourceData key in dictionary2.Keys)
			{
				if (dictionary.ContainsKey(key))
				{
					dictionary[key] += dictionary2[key];
				}
				else
				{
					dictionary.Add(key, dictionary2[key]);
				}
			}
		}
		return dictionary;
	}

	public virtual Dictionary<TM_ResourceData, int> GetResourcesIncome()
	{
		// The base version only sums the income of mandatory children, recursively.
		Dictionary<TM_ResourceData, int> dictionary = new Dictionary<TM_ResourceData, int>();
		foreach (PlayerAction childAction in ChildActions)
		{
			if (!childAction.IsMandatory)
			{
				continue;
			}
			Dictionary<TM_ResourceData, int> resourcesIncome = childAction.GetResourcesIncome();
			foreach (TM_ResourceData key in resourcesIncome.Keys)
			{
				if (dictionary.ContainsKey(key))
				{
					dictionary[key] += resourcesIncome[key];
				}
				else
				{
					dictionary.Add(key, resourcesIncome[key]);
				}
			}
		}
		return dictionary;
	}

	public virtual void AskUserForInput(Action aCallback)
	{
		throw new NotImplementedException("USERS NEED TO OVERRIDE THIS IF REQUIRE INPUT");
	}

	public GameActionEvent GetActionEvent()
	{
		return m_ActionEvent.GetSetValue();
	}

	public GameActionEvent CreateActionEvent()
	{
		GameActionEvent gameActionEvent = CreateActionEventSpecific();
		// Children's events are collected in priority order, so sub-events follow priority order.
		// ChildActions keeps its order, which the index-based path lookup relies on.
		foreach (PlayerAction childAction in ChildActions.OrderBy(action => action))
		{
			// Only playable children produce sub-events, and each reuses that child's cached
			// event.
			if (childAction.CanPlayAction())
			{
				GameActionEvent actionEvent = childAction.GetActionEvent();
				gameActionEvent.SubActionEvents.Add(actionEvent);
			}
		}
		gameActionEvent.PlayerLocalID = PlayerID;
		gameActionEvent.GameActionID = CreateGameActionIDString();
		return gameActionEvent;
	}

	/// <summary>
	/// For example, root 4 with child 1 and grandchild 0 gives "4.1.0".
	/// </summary>
	private string CreateGameActionIDString()
	{
		string text = ActionID.ToString();
		if (ParentAction == null)
		{
			return text;
		}
		return ParentAction.CreateGameActionIDString() + "." + text;
	}

	public void PlayAction(GameActionEvent aGameActionEvent, Action aCallback)
	{
		AsmoLogInfoAction(TorsaNix.Utils.AsmoLogger.Severity.Info, "Handling game action event of type " + (EActionType)aGameActionEvent.ActionType);
		HandleGameActionEvent(aGameActionEvent, aCallback);
		// This runs once HandleGameActionEvent returns, which may come before its callback fires.
		ResetCachedPlayabilityValues(aDoResetChildren: false);
		aGameActionEvent.ActionHasBeenHandled = true;
	}

	public abstract bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent);

	public abstract void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback);

	public abstract GameActionEvent CreateActionEventSpecific();

	public virtual string GetPlayerLogString(GameActionEvent aActionEvent)
	{
		return "";
	}

	public override string ToString()
	{
		return "(" + ActionID + ") " + GetType();
	}

	public virtual string GetActionNameInfo()
	{
		return ToString();
	}

	public virtual void AsmoLogInfoAction(AsmoLogger.Severity severity, string message)
	{
		AsmoLogger.Log(severity, "PlayerAction", GetActionNameInfo() + message);
	}

	public static List<int> ParsePathId(string pathID)
	{
		// "4.1.0" becomes [4, 1, 0]. int.Parse throws on a part that is not a number.
		return new List<int>(Array.ConvertAll(pathID.Split('.'), int.Parse));
	}

	public static PlayerAction GetPlayerActionByPathID(string aPathID, int aPlayerID)
	{
		// The first ID picks an action from the player's action bank, and the rest are child
		// indices. Resolving a forced action also removes it from ForcedCorporationActions.
		PlayerActionBank playerActionBank = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerID).PlayerActionBank;
		List<int> list = ParsePathId(aPathID);
		int aPlayerActionID = list[0];
		list.RemoveAt(0);
		PlayerAction playerActionByID = playerActionBank.GetPlayerActionByID(aPlayerActionID);
		if (playerActionBank.ForcedActions.Contains(playerActionByID))
		{
			TM_PlayerBoardData playerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerID);
			if (playerBoardData.ForcedCorporationActions.Contains(playerActionByID))
			{
				playerBoardData.ForcedCorporationActions.Remove(playerActionByID);
			}
		}
		if (list.Count == 0)
		{
			return playerActionByID;
		}
		return GetPlayerActionByPathID(playerActionByID, list);
	}

	/// <summary>
	/// Consumes aPathIDs from the front. An index past the end falls back to the last child with a
	/// logged error, and a childless action yields null.
	/// </summary>
	private static PlayerAction GetPlayerActionByPathID(PlayerAction action, List<int> aPathIDs)
	{
		int num = aPathIDs[0];
		aPathIDs.RemoveAt(0);
		int count = action.ChildActions.Count;
		if (num >= count)
		{
			Debug.LogError("Child action index " + num + " is out of bounds for action type '" + action.GetType() + "'. Is this a mismatch between a savegame and previous game state?");
			if (count > 0)
			{
				num = count - 1;
				Debug.LogWarning("\tTrying lower child action index " + num + ", child action type: " + action.ChildActions[num].GetType());
			}
			else
			{
				return null;
			}
		}
		PlayerAction playerAction = action.ChildActions[num];
		if (aPathIDs.Count == 0)
		{
			return playerAction;
		}
		return GetPlayerActionByPathID(playerAction, aPathIDs);
	}

	/// <summary>
	/// Each sub-event's action is found through its GameActionID and player, and unresolved paths
	/// are skipped.
	/// </summary>
	public void RecursiveForceSetActionEvent(GameActionEvent aActionEvent)
	{
		m_ActionEvent.ForceSetValue(aActionEvent);
		for (int i = 0; i < aActionEvent.SubActionEvents.Count; i++)
		{
			GameActionEvent gameActionEvent = aActionEvent.SubActionEvents[i];
			PlayerAction playerActionByPathID = GetPlayerActionByPathID(gameActionEvent.GameActionID, gameActionEvent.PlayerLocalID);
			if (playerActionByPathID != null)
			{
				playerActionByPathID.RecursiveForceSetActionEvent(gameActionEvent);
			}
		}
	}

	public PlayerAction GetRootAction()
	{
		if (ParentAction == null)
		{
			return this;
		}
		return ParentAction.GetRootAction();
	}

	protected void SetEndOfPlayCallback(Action aPlayCallback)
	{
		m_EndOfPlayCallback = aPlayCallback;
	}

	protected void ConsumeEndOfPlayCallback()
	{
		// The field is cleared before the call, so a re-entrant call cannot run the same callback
		// twice.
		if (m_EndOfPlayCallback != null)
		{
			Action endOfPlayCallback = m_EndOfPlayCallback;
			m_EndOfPlayCallback = null;
			endOfPlayCallback();
		}
	}

	private void Dispose(bool aIsDisposing)
	{
		// Only the first call does anything; afterwards ChildActions is null.
		if (!m_IsDisposing)
		{
			if (aIsDisposing)
			{
				CustomDispose();
			}
			m_EndOfPlayCallback = null;
			ChildActions = null;
			m_IsDisposing = true;
		}
	}

	/// <summary>
	/// Detaches from the parent unless the parent is itself being disposed.
	/// </summary>
	protected virtual void CustomDispose()
	{
		if (ParentAction != null && !ParentAction.m_IsDisposing)
		{
			ParentAction.RemoveChildAction(this);
		}
	}

	void IDisposable.Dispose()
	{
		Dispose(aIsDisposing: true);
	}

	public int CompareTo(PlayerAction other)
	{
		// The comparison is reversed, so priorities 1 and 3 sort as 3 then 1.
		return other.ActionPriority.CompareTo(ActionPriority);
	}
}
