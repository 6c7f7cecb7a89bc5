using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace I2.Loc {
    /// <summary>
    /// Has a setter, so implementers must accept having their source data replaced.
    /// </summary>
    public interface ILanguageSource {
        LanguageSourceData SourceData { get; set; }
    }

    /// <summary>
    /// Interface that clients must implement to allow Localize to inject parameters
    /// into a string that has been localized. This is useful for any number of 
    /// reasons, e.g. to be able to handle correct pluralization and languages like
    /// Russian that have multiple forms of plurals as well as Arabic that has something
    /// like 6 forms of plurals. Or to put context-specific information into a string,
    /// e.g. to put the username in.
    /// </summary>
    public interface ILocalizationParamsManager {
        /// <summary>
        /// Param is the parameter name found in the localized text; the returned string is put in
        /// its place.
        /// </summary>
        string GetParameterValue(string Param);
    }

    /// <summary>
    /// Interface that allows loading localized assets from asset bundles.
    /// </summary>
    public interface IResourceManager_Bundles {
        /// <summary>
        /// Returns a UnityEngine.Object, so callers must cast the result to assetType.
        /// </summary>
        Object LoadFromBundle(string path, Type assetType);
    }
}
