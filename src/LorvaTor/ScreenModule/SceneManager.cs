/*
 * Loads and unloads Unity scenes by EScene key, translating keys into scene names through a
 * SceneMap and running the asynchronous operations in coroutines that invoke an optional callback
 * when they finish. A list of loaded keys is kept, so an additive load of a scene already loaded,
 * or an unload of one not loaded, skips the engine call and invokes the callback at once.
 * Initialize must run first because it supplies the map and resets the list.
 */
using System.Collections;
using System.Collections.Generic;
using TorsaNix.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace LorvaTor.ScreenModule
{
    public class SceneManager : MonoSingleton<SceneManager>
    {
        private SceneMap SceneMap;

        /// <summary>
        /// Updated when a request starts rather than when it finishes, so a scene counts as loaded
        /// or unloaded while its operation is still running.
        /// </summary>
        private List<EScene> LoadedScenes = new List<EScene>();
		
        public void Initialize(SceneMap aSceneMap)
        {
            SceneMap = aSceneMap;
            LoadedScenes = new List<EScene>();
        }

        public void LoadScene(EScene aSceneToLoad, LoadSceneMode aSceneLoadMode = LoadSceneMode.Additive, System.Action aCallback = null)
        {
            if (aSceneLoadMode == LoadSceneMode.Single)
            {
                // Single mode replaces every loaded scene, so the list is reset to just the new
                // one.
                LoadedScenes.Clear();
                LoadedScenes.Add(aSceneToLoad);
            }
            else if (aSceneLoadMode == LoadSceneMode.Additive)
            {
                if (LoadedScenes.Contains(aSceneToLoad))
                {
                    aCallback?.Invoke();
                    return;
                }
                LoadedScenes.Add(aSceneToLoad);
            }

            string cSceneName = SceneMap.GetSceneName(aSceneToLoad);
            StartCoroutine(LoadSceneCoroutine(cSceneName, aSceneLoadMode, aCallback));
        }

        private IEnumerator LoadSceneCoroutine(string aSceneToLoad, LoadSceneMode aSceneMode, System.Action aCallback = null)
        {
            yield return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(aSceneToLoad, aSceneMode);
            aCallback?.Invoke();
        }

        public void UnloadScene(EScene aSceneToUnload, System.Action aCallback = null)
        {
            if(LoadedScenes.Contains(aSceneToUnload))
            {
                string cSceneName = SceneMap.GetSceneName(aSceneToUnload);
                LoadedScenes.Remove(aSceneToUnload);
                StartCoroutine(UnloadSceneCoroutine(cSceneName, aCallback));
            }
            else
            {
                aCallback?.Invoke();
            }
        }

        private IEnumerator UnloadSceneCoroutine(string aSceneName, System.Action aCallback = null)
        {
            yield return UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(aSceneName);
            aCallback?.Invoke();
        }
    }
}
