/*
 * Boots the app from the first scene. It spawns the persistent application manager, then
 * initializes each module from AppConfig one frame at a time. After that it tells the manager and
 * the initialized modules that setup is done, and finally destroys the loading screen and itself.
 */
using System.Collections;
using UnityEngine;
using LorvaTor.App;
using LorvaTor.EltaVio;

namespace LorvaTor.App
{
    public class AppLauncher : MonoBehaviour
    {
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public AppConfig AppConfig;

        public GameObject ApplicationManagerPrefab;

        public GameObject InitialScreen;

        private GameObject m_ApplicationManagerObj;

        private void Start()
        {
            StartCoroutine(Initialization_Coroutine());
        }

        public IEnumerator Initialization_Coroutine()
        {
            // Must run first, because the modules' parent object is attached under the manager's
            // transform.
            InitializeApplicationManager();
            yield return InitializeAllModules();
            yield return new WaitForEndOfFrame();

            // App launcher code
            ApplicationManager.Instance.OnAppInitializationDone();

            // All Modules OnInitCompleted
            foreach (BaseModule module in this.AppConfig.Modules)
            {
                // Modules that do not report being initialized are left out of the completion
                // call.
                if (module.HasBeenInitialized)
                {
                    module.OnInitiationCompleted();
                }
            }

            Destroy(InitialScreen);
            Destroy(this.gameObject);
        }

        private void InitializeApplicationManager()
        {
            m_ApplicationManagerObj = GameObject.Instantiate(ApplicationManagerPrefab);
            m_ApplicationManagerObj.GetComponent<ApplicationManager>().Initialize();
            // Keeps the manager, and the Modules child created below, alive across scene loads
            // after this launcher destroys itself.
            DontDestroyOnLoad(m_ApplicationManagerObj);
        }

        private IEnumerator InitializeAllModules()
        {
            GameObject modulesParentObj = new GameObject("Modules");
            modulesParentObj.transform.SetParent(m_ApplicationManagerObj.transform);

            foreach (var module in AppConfig.Modules)
            {
                if (!module.UseInDebugOnly)
                {
                    module.GlobalInit(modulesParentObj.transform);
                }

                // Yields even for skipped modules, so N modules take at least N frames.
                yield return new WaitForEndOfFrame();
            }
        }
    }
}
