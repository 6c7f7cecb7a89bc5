// Stand-in for UnityEngine.Resources (Unity engine): loads an asset by its path through EngineLoop.LoadAsset,
// the hook that the host (and later the assets loader) sets.
using System;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = EngineLoop.LoadAsset?.Invoke(path, systemTypeInstance);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }
    }
}
