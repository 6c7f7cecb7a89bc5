using System.Collections;
using System.Reflection;
using System.Text;
using Google.Protobuf;

namespace TorsaNix.Utils
{
    public static class Reflection
    {
        /// <summary>
        /// A protocol message as indented text, one "Name: value" line a public property, read by
        /// reflection: a nested message is indented under its name, a list item by item. Empty for
        /// a null message.
        /// </summary>
        public static string PrettyPrintFromMessage(IMessage message)
        {
            var builder = new StringBuilder();
            _Print(message, 0, builder);
            return builder.ToString();
        }

        /// <summary>
        /// The public fields and properties of an object by name; an empty table for null.
        /// </summary>
        public static Hashtable HashtableFromObject(object source)
        {
            var table = new Hashtable();
            if (source == null)
                return table;
            foreach (FieldInfo field in source.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                table[field.Name] = field.GetValue(source);
            foreach (PropertyInfo property in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length == 0)
                    table[property.Name] = property.GetValue(source, null);
            }
            return table;
        }

        private static void _Print(object message, int depth, StringBuilder builder)
        {
            if (message == null)
                return;
            foreach (PropertyInfo property in message.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0)
                    continue;
                _PrintValue(property.Name, property.GetValue(message, null), depth, builder);
            }
        }

        private static void _PrintValue(string name, object value, int depth, StringBuilder builder)
        {
            builder.Append(' ', depth * 2).Append(name).Append(':');
            if (value is IMessage)
            {
                builder.AppendLine();
                _Print(value, depth + 1, builder);
            }
            else if (value is IEnumerable && !(value is string) && !(value is ByteString))
            {
                builder.AppendLine();
                int index = 0;
                foreach (object item in (IEnumerable)value)
                    _PrintValue("[" + index++ + "]", item, depth + 1, builder);
            }
            else
            {
                builder.Append(' ').Append(value).AppendLine();
            }
        }
    }
}
