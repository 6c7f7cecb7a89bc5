using System;
using Newtonsoft.Json;

namespace LorvaTor.SaveModule
{
    /// <summary>
    /// Base of everything the SaveManager writes to disk as JSON, one file per object named by
    /// SaveFileName.
    /// </summary>
    [Serializable]
    public class BaseSave
    {
        /// <summary>
        /// The name of the file this object is saved to, without folder or extension.
        /// </summary>
        public string SaveFileName;

        /// <summary>
        /// Reads an object of this kind from its JSON text, then lets it rebuild what JSON does not
        /// hold. Errors in the text reach the caller.
        /// </summary>
        public virtual T Deserialize<T>(string aSerializedData, JsonSerializerSettings aSettings) where T : BaseSave
        {
            T obj = JsonConvert.DeserializeObject<T>(aSerializedData, aSettings);
            if (obj != null)
            {
                obj.DeserializePostProcess();
            }
            return obj;
        }

        /// <summary>
        /// Called once the fields are read back from JSON.
        /// </summary>
        public virtual void DeserializePostProcess()
        {
        }
    }
}
