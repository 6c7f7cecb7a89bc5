/*
 * ScriptableObject asset holding one tunable AIPlayerDynamicValues instance.
 */
using UnityEngine;

public class AIValuesDataSet : ScriptableObject
{
    public AIPlayerDynamicValues Values = new AIPlayerDynamicValues();
}
