/*
 * Scriptable asset holding one Configuration entry per environment type and picking the active one
 * through the configurationType field. Each entry bundles a display name, server environment, log
 * level and debug tool parameters.
 */
using TorsaNix.Network;
using TorsaNix.UserInterface;
using TorsaNix.Utils;
using System;
using UnityEngine;

[CreateAssetMenu]
public class RuntimeConfig : ScriptableObject
{
    [Serializable]
    public struct Configuration
    {
        public ConfigurationType configurationType;
        public string displayedName;
        [Space]
        public ScalableServerEnvironment scalableServerEnvironment;
        [Space]
        public AsmoLogger.Severity logLevel;
        [Space]
        public DebugToolsParameters debugToolsParameters;
    };

    public enum ConfigurationType
    {
        Development,
        Beta,
        Production
    };

    #region Public Members

    public ConfigurationType configurationType;
    public Configuration CurrentConfiguration
    {
        get
        {
            // Array.Find returns the first entry with a matching type; with no match it returns
            // default(Configuration), a struct whose references are null, never null itself.
            return Array.Find(configurations, configuration => configuration.configurationType == configurationType);
        }
    }

    #endregion Public Members


    #region Serialized Private Members

    [SerializeField]
    Configuration[] configurations;

    #endregion Serialized Private Members
}
