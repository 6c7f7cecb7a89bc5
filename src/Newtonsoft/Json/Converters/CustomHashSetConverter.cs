/*
 * Reads JSON into any HashSet<T> by deserializing each element of a "$values" array through the
 * active serializer and adding it with reflection; writing is left to the serializer's default
 * handling because CanWrite is false.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace Newtonsoft.Json.Converters
{
    public class CustomHashSetConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            return;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Under ObjectCreationHandling.Replace a fresh set is built and a JSON null yields
            // null; otherwise an existing set is reused and keeps its current elements, and new
            // ones are added to it.
            bool shouldCreateNewInstance = serializer.ObjectCreationHandling ==
                                           ObjectCreationHandling.Replace;

            if (reader.TokenType == JsonToken.Null)
            {
                return !shouldCreateNewInstance ? existingValue : null;
            }

            object myHashSet = shouldCreateNewInstance || existingValue == null ?
                Activator.CreateInstance(objectType) :
                existingValue;

            var dataType = objectType.GetGenericArguments()[0];
            var fromEnd = objectType.GetMethod("Add");
            // JObject.Load requires the reader to be at the start of an object, so the set must
            // arrive wrapped in an object with a "$values" property, not as a bare array.
            var items = JObject.Load(reader).Property("$values").Value;

            foreach (var item in items.Children())
            {
                var itemReader = item.CreateReader();
                var convertedItem = serializer.Deserialize(itemReader, dataType);
                // The bool returned by Add is discarded, so duplicate elements simply collapse
                // into one.
                fromEnd.Invoke(myHashSet, new[] { convertedItem });
            }

            return myHashSet;
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeof(HashSet<>);
        }

        public override bool CanWrite => false;
    }
}
