using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

namespace LorvaTor.SaveModule
{
    /// <summary>
    /// Writes and reads saves as JSON files under the persistent data path, in one folder per save
    /// type: &lt;persistentDataPath&gt;/&lt;type name&gt;/&lt;SaveFileName&gt;.json. The type of each save
    /// is written with it, so a file read as BaseSave comes back as the class it was saved from.
    /// </summary>
    public class SaveManager : MonoSingleton<SaveManager>
    {
        private const string FILE_EXTENSION = ".json";

        private static readonly JsonSerializerSettings m_Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            Formatting = Formatting.Indented
        };

        #region Save

        public void Save(BaseSave aSave)
        {
            string path = GetFilePath(aSave.GetType().Name, aSave.SaveFileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, ToJson(aSave));
        }

        public byte[] GetBytes(BaseSave aSave)
        {
            return Encoding.UTF8.GetBytes(ToJson(aSave));
        }

        public void Delete<T>(string aSaveFileName) where T : BaseSave
        {
            string path = GetFilePath(typeof(T).Name, aSaveFileName);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        #endregion

        #region Load

        /// <summary>
        /// Null when no such file exists; an unreadable file throws.
        /// </summary>
        public T Load<T>(string aSaveFileName) where T : BaseSave, new()
        {
            string path = GetFilePath(typeof(T).Name, aSaveFileName);
            if (!File.Exists(path))
            {
                return null;
            }
            T save = LoadFromJson<T>(File.ReadAllText(path));
            if (save != null)
            {
                save.SaveFileName = aSaveFileName;
            }
            return save;
        }

        public T LoadFromJson<T>(string aJson) where T : BaseSave, new()
        {
            return new T().Deserialize<T>(aJson, m_Settings);
        }

        /// <summary>
        /// Every save of the type, by file name, from its own folder or from aFolderPath. Files
        /// that do not load are left out.
        /// </summary>
        public Dictionary<string, T> LoadAll<T>(string aFolderPath = null) where T : BaseSave, new()
        {
            Dictionary<string, T> saves = new Dictionary<string, T>();
            string folder = aFolderPath ?? Path.Combine(Application.persistentDataPath, typeof(T).Name);
            if (!Directory.Exists(folder))
            {
                return saves;
            }

            foreach (string path in Directory.GetFiles(folder, "*" + FILE_EXTENSION))
            {
                string saveFileName = Path.GetFileNameWithoutExtension(path);
                T save = null;
                try
                {
                    save = LoadFromJson<T>(File.ReadAllText(path));
                }
                catch (JsonException e)
                {
                    Debug.LogError("Save " + path + " could not be read: " + e.Message);
                }
                if (save != null)
                {
                    save.SaveFileName = saveFileName;
                    saves[saveFileName] = save;
                }
            }
            return saves;
        }

        #endregion

        private static string ToJson(BaseSave aSave)
        {
            return JsonConvert.SerializeObject(aSave, typeof(BaseSave), m_Settings);
        }

        private static string GetFilePath(string aTypeName, string aSaveFileName)
        {
            return Path.Combine(Application.persistentDataPath, aTypeName, aSaveFileName + FILE_EXTENSION);
        }
    }
}
