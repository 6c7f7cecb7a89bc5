/*
 * Keeps the editor-built set of application modules as two lists: short type names, and one module
 * ScriptableObject instance per type. AddModule records a type's name and creates its instance if
 * missing. RemoveModule drops the name and destroys the matching instance. The two GetModule
 * overloads find an instance, either by short type name or by exact runtime type. AppLauncher
 * later walks Modules in list order to initialize each one.
 */
using System;
using System.Collections.Generic;
using LorvaTor.EltaVio;
using UnityEngine;


namespace LorvaTor.App
{
    [Serializable]
    public class AppConfig : ScriptableObject
    {
        public List<string> ModuleNames = new List<string>();

        [SerializeField]
        public List<BaseModule> Modules = new List<BaseModule>();

        public void Initialize()
        {
            ModuleNames = new List<string>();
            Modules = new List<BaseModule>();
        }

        public void AddModule(Type aModuleType)
        {
            if (!ModuleNames.Contains(aModuleType.Name))
            {
                ModuleNames.Add(aModuleType.Name);
            }

            // Checked separately from the name list, so a type whose name is already recorded but
            // has no instance still gets one created.
            if (!Modules.Exists((m) => m.GetType() == aModuleType))
            {
                BaseModule baseModuleScriptableObject = CreateInstance(aModuleType) as BaseModule;
                // GetModule(Type) matches on TypeName and RemoveModule matches on the object name,
                // so both are set to the short type name.
                baseModuleScriptableObject.TypeName = aModuleType.Name;
                Modules.Add(baseModuleScriptableObject);
                baseModuleScriptableObject.name = aModuleType.Name;
            }
        }

        public void RemoveModule(string aModuleName)
        {
            if (ModuleNames.Contains(aModuleName))
            {
                ModuleNames.Remove(aModuleName);
            }

            for (int i = 0; i < Modules.Count; i++)
            {
                if (Modules[i].name == aModuleName)
                {
                    BaseModule moduleSO = Modules[i];
                    Modules.RemoveAt(i);
                    // The true flag lets Unity destroy the object even when it is a saved asset.
                    DestroyImmediate(moduleSO, true);
                }
            }
        }

        public BaseModule GetModule(Type aModuleType)
        {
            foreach (BaseModule module in Modules)
            {
                // Compares short names only, so types with the same Name in different namespaces
                // are not told apart.
                if (module.TypeName == aModuleType.Name)
                {
                    return module;
                }
            }

            return null;
        }

        public T GetModule<T>()
        {
            foreach (BaseModule module in Modules)
            {
                // Exact type match, so an instance of a subclass of T is not returned.
                if (module.GetType() == typeof(T))
                {
                    return (T)Convert.ChangeType(module, typeof(T));
                }
            }

            return default(T);
        }
    }
}
