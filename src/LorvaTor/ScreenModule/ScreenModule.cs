using UnityEngine;

namespace LorvaTor.ScreenModule
{
    /// <summary>
    /// Module that creates the screen manager (its singleton prefab, with the screens it shows) and
    /// the scene manager, which it gives the map of the scenes to load.
    /// </summary>
    public class ScreenModule : BaseModule
    {
        [SerializeField]
        public SceneMap SceneMap;

        protected override void Initialize()
        {
            base.Initialize();

            SceneManager sceneManager = new GameObject(nameof(SceneManager)).AddComponent<SceneManager>();
            sceneManager.transform.SetParent(_ParentObject.transform);
            sceneManager.Initialize(SceneMap);
        }

        public override string GetModuleDescription()
        {
            return "Screen Module that shows and hides the screens by enum, keeps their history, and loads the scenes by enum.";
        }
    }
}
