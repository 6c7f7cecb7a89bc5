using System.Text;
using Newtonsoft.Json;

namespace LorvaTor
{
    /// <summary>
    /// Packs a serializable object into bytes for the server, and back; the bytes hold the object's
    /// public fields as UTF-8 JSON.
    /// </summary>
    public static class ByteConverter
    {
        public static byte[] ObjectToByteArray(this object aObject)
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(aObject));
        }

        public static T ByteArrayToObject<T>(this byte[] aBytes)
        {
            return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(aBytes));
        }
    }
}
