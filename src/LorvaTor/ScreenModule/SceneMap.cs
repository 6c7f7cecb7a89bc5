/*
 * A ScriptableObject asset that maps EScene keys to scene names through a serialized list,
 * searched linearly on each lookup.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor.ScreenModule
{
    [System.Serializable]
    public class SceneElement
    {
        public EScene SceneType;
        public string SceneName = "";
    }

    public class SceneMap : ScriptableObject
    {
        public List<SceneElement> SceneList = new List<SceneElement>();

        public static string NoSceneSelectedSTR = "Select Scene";
		
        public string GetSceneName(EScene aSceneType)
        {
            for(int i = 0; i < SceneList.Count; ++i)
            {
                SceneElement cScene = SceneList[i];
                // The first matching entry wins, so later duplicates are never returned; an
                // unknown key logs an error and returns null.
                if (cScene.SceneType == aSceneType)
                {
                    return cScene.SceneName;
                }
            }
            Debug.LogError("Scene " + aSceneType + " does not exist.");
            return null;
        }
    }
}
