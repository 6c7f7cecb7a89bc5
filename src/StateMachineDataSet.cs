/*
 * Asset holding a serialized list of state machines; GetStateMachine scans it in order and returns
 * the first TM_StateMachine whose StateMachineID matches, or null when none does.
 */
using System.Collections.Generic;
using LorvaTor.StateMachine;
using UnityEngine;

[System.Serializable]
public class StateMachineDataSet : ScriptableObject
{
	public List<USerializableStateMachine> StateMachines;

	public TM_StateMachine GetStateMachine(EStateMachine aStateMachine)
	{
		for (int i = 0; i < StateMachines.Count; ++i)
		{
			// Entries that are not TM_StateMachine become null through the as-cast and are
			// skipped.
			TM_StateMachine sm = StateMachines[i] as TM_StateMachine;
			if (null != sm && sm.StateMachineID == aStateMachine)
			{
				return sm;
			}
		}
		return null;
	}
}
