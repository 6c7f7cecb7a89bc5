// Stand-in for the Unity engine's asset loading (the serialized prefabs, ScriptableObjects and other assets
// that Unity builds objects from): a stand-in that reads each asset from one JSON file under a root folder,
// named by its path without ".json". A prefab: {"name", "active", "tag", "components":[{"type", "enabled",
// "fields":{…}}], "children":[…]}; another asset (ScriptableObject, Sprite …): {"type", "name", "fields"}.
// A field value is a JSON value, {"asset":"Path/To/Asset"}, {"ref":"Child/Path","type":"Component"} (inside
// the same prefab; "" is its root), an object of the field's serializable class, or a list of those.
// A prefab stays outside every scene, as a template: its scripts wake up only in the copies Instantiate makes.
// A sub-asset (a ScriptableObject that Unity keeps inside another asset's file: a card's effects, a state
// machine's states) stands inline where a field names it: {"type", "name", "fields"}, with "id" when the
// same object is used in several places of that file, which then refer to it as {"local":"id"}.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class AssetLoader
    {
        private const BindingFlags k_Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
        private static Dictionary<string, ScriptableObject> s_Locals = new Dictionary<string, ScriptableObject>();
        private static List<ScriptableObject> s_SubAssets = new List<ScriptableObject>();
        private static string s_Root;

        /// <summary>Loads assets from that folder from now on; Resources.Load(path) finds "Resources/path" there.</summary>
        public static void Use(string aRoot)
        {
            s_Root = aRoot;
            s_Loaded.Clear();
            EngineLoop.LoadAsset = (path, type) => Exists("Resources/" + path) ? Load("Resources/" + path) : null;
        }

        public static bool Exists(string aPath) { return s_Root != null && File.Exists(FilePath(aPath)); }

        /// <summary>The asset at that path, loaded once and then shared, as Unity's assets are.</summary>
        public static Object Load(string aPath)
        {
            if (s_Loaded.TryGetValue(aPath, out Object asset) && asset != null) return asset;
            if (!Exists(aPath)) throw new FileNotFoundException("No asset at " + aPath, FilePath(aPath));
            JObject json = JObject.Parse(File.ReadAllText(FilePath(aPath)));
            Dictionary<string, ScriptableObject> outerLocals = s_Locals;
            List<ScriptableObject> outerSubAssets = s_SubAssets;
            s_Locals = new Dictionary<string, ScriptableObject>();
            s_SubAssets = new List<ScriptableObject>();
            try
            {
                foreach (JObject sub in json.Descendants().OfType<JObject>().Where(o => o["id"] != null && o["fields"] != null && o["type"] != null))
                    s_Locals[(string)sub["id"]] = (ScriptableObject)Activator.CreateInstance(FindType((string)sub["type"]), true);
                Object loaded = LoadJson(aPath, json);
                foreach (ScriptableObject sub in s_SubAssets) sub.Awaken();
                return loaded;
            }
            finally { s_Locals = outerLocals; s_SubAssets = outerSubAssets; }
        }

        private static Object LoadJson(string aPath, JObject json)
        {
            if (json["components"] != null)
            {
                var refs = new List<(object target, FieldInfo field, JToken value)>();
                GameObject root = BuildObject(json, null, refs);
                s_Loaded[aPath] = root;
                foreach (var (target, field, value) in refs) field.SetValue(target, Value(value, field.FieldType, root));
                return root;
            }
            Type type = FindType((string)json["type"]);
            var obj = (Object)Activator.CreateInstance(type, true);
            obj.name = (string)json["name"] ?? Path.GetFileName(aPath);
            s_Loaded[aPath] = obj;
            SetFields(obj, json["fields"] as JObject, null, null);
            if (obj is ScriptableObject so) so.Awaken();
            return obj;
        }

        public static T Load<T>(string aPath) where T : Object
        {
            Object asset = Load(aPath);
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(typeof(T))) return (T)(Object)go.GetComponent(typeof(T));
            return (T)asset;
        }

        private static string FilePath(string aPath) { return Path.Combine(s_Root, aPath + ".json"); }

        #region Prefabs
        private static GameObject BuildObject(JObject aJson, Transform aParent, List<(object, FieldInfo, JToken)> aRefs)
        {
            var go = new GameObject((string)aJson["name"] ?? "GameObject", (SceneData)null);
            if (aParent != null) go.transform.SetParentNoNotify(aParent, false);
            go.SetActive((bool?)aJson["active"] ?? true);
            if (aJson["tag"] != null) go.tag = (string)aJson["tag"];
            foreach (JObject c in aJson["components"] ?? new JArray())
            {
                Type type = FindType((string)c["type"]);
                Component component = go.GetComponent(type) is Component existing && (type == typeof(Transform) || type == typeof(RectTransform) || existing.GetType() == type)
                    ? existing : go.AddComponent(type);
                if (component is Behaviour b && c["enabled"] != null) b.enabled = (bool)c["enabled"];
                SetFields(component, c["fields"] as JObject, null, aRefs);
            }
            foreach (JObject child in aJson["children"] ?? new JArray()) BuildObject(child, go.transform, aRefs);
            return go;
        }

        /// <summary>The object at a path inside the prefab ("" for its root), or its component of that type.</summary>
        private static Object Ref(GameObject aRoot, string aPath, string aType)
        {
            Transform t = string.IsNullOrEmpty(aPath) ? aRoot.transform : aRoot.transform.Find(aPath);
            if (t == null) throw new InvalidDataException("No object " + aPath + " in prefab " + aRoot.name);
            if (aType == null || aType == "GameObject") return t.gameObject;
            Type type = FindType(aType);
            Component c = t.gameObject.ComponentList.FirstOrDefault(x => type.IsInstanceOfType(x));
            return c ?? throw new InvalidDataException("No " + aType + " on " + aPath + " in prefab " + aRoot.name);
        }
        #endregion

        #region Fields
        private static void SetFields(object aTarget, JObject aFields, GameObject aRoot, List<(object, FieldInfo, JToken)> aRefs)
        {
            if (aFields == null) return;
            foreach (var pair in aFields)
            {
                FieldInfo field = FindField(aTarget.GetType(), pair.Key)
                    ?? throw new InvalidDataException("No serialized field " + pair.Key + " in " + aTarget.GetType().FullName);
                if (aRefs != null && HasRef(pair.Value)) aRefs.Add((aTarget, field, pair.Value));
                else field.SetValue(aTarget, Value(pair.Value, field.FieldType, aRoot));
            }
        }

        private static FieldInfo FindField(Type aType, string aName)
        {
            for (Type t = aType; t != null && t != typeof(object); t = t.BaseType)
            {
                FieldInfo f = t.GetField(aName, k_Members);
                if (f != null && !f.IsStatic && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))) return f;
            }
            return null;
        }

        /// <summary>True when a value holds a reference inside the prefab, to be set once all its objects exist.</summary>
        private static bool HasRef(JToken aValue)
        {
            return aValue is JObject o ? o["ref"] != null || o.Properties().Any(p => HasRef(p.Value)) : aValue is JArray a && a.Any(HasRef);
        }

        private static object Value(JToken aValue, Type aType, GameObject aRoot)
        {
            if (aValue == null || aValue.Type == JTokenType.Null) return null;
            if (aValue is JObject o && o["asset"] != null)
            {
                Object asset = Load((string)o["asset"]);
                return asset is GameObject go && typeof(Component).IsAssignableFrom(aType) ? go.GetComponent(aType) : asset;
            }
            if (aValue is JObject l && l["local"] != null)
                return s_Locals.TryGetValue((string)l["local"], out ScriptableObject local) ? local : throw new InvalidDataException("No sub-asset with id " + l["local"]);
            if (aValue is JObject sub && sub["type"] != null && sub["fields"] != null && typeof(ScriptableObject).IsAssignableFrom(aType)) return SubAsset(sub, aRoot);
            if (aValue is JObject r && r["ref"] != null) return Ref(aRoot, (string)r["ref"], (string)r["type"] ?? (aType == typeof(GameObject) ? null : aType.FullName));
            if (aType.IsArray)
            {
                Type element = aType.GetElementType();
                Array array = Array.CreateInstance(element, aValue.Count());
                int i = 0;
                foreach (JToken item in aValue) array.SetValue(Value(item, element, aRoot), i++);
                return array;
            }
            if (aType.IsGenericType && aType.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(aType);
                foreach (JToken item in aValue) list.Add(Value(item, aType.GetGenericArguments()[0], aRoot));
                return list;
            }
            if (aValue is JObject fields)
            {
                // A serializable class without a parameterless constructor is made as Unity's serializer makes it.
                object instance = aType.IsValueType || aType.GetConstructor(k_Members & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(aType, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(aType);
                SetFields(instance, fields, aRoot, null);
                return instance;
            }
            if (aType.IsEnum) return aValue.Type == JTokenType.String ? Enum.Parse(aType, (string)aValue) : Enum.ToObject(aType, (int)aValue);
            return aValue.ToObject(aType);
        }

        /// <summary>A ScriptableObject kept inline in its asset's file, made once (by its id when it has one).</summary>
        private static ScriptableObject SubAsset(JObject aJson, GameObject aRoot)
        {
            string id = (string)aJson["id"];
            ScriptableObject so = id != null ? s_Locals[id] : (ScriptableObject)Activator.CreateInstance(FindType((string)aJson["type"]), true);
            if (s_SubAssets.Contains(so)) throw new InvalidDataException("Sub-asset " + id + " is written twice; refer to it as {\"local\":\"" + id + "\"}");
            so.name = (string)aJson["name"] ?? (string)aJson["type"];
            s_SubAssets.Add(so);
            SetFields(so, aJson["fields"] as JObject, aRoot, null);
            return so;
        }
        #endregion

        /// <summary>A type by its full name, from the loaded assemblies or those they reference (the game's and the stand-ins').</summary>
        public static Type FindType(string aFullName)
        {
            var seen = new HashSet<string>();
            var queue = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            while (queue.Count > 0)
            {
                Assembly assembly = queue.Dequeue();
                if (!seen.Add(assembly.FullName)) continue;
                Type type = assembly.GetType(aFullName);
                if (type != null) return type;
                foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
                    if (!seen.Contains(reference.FullName) && !reference.Name.StartsWith("System")) queue.Enqueue(Assembly.Load(reference));
            }
            throw new InvalidDataException("No type " + aFullName);
        }
    }
}
