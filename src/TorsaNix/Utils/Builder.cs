using System;
using System.Reflection;

namespace TorsaNix.Utils
{
    /// <summary>
    /// Base of the builders of immutable data objects: a builder gathers the values, Validate
    /// lists what is wrong with them, and Build hands the builder to T's private constructor
    /// taking a Builder&lt;T&gt; once nothing is.
    /// </summary>
    public abstract class Builder<T> where T : class
    {
        //! One invalid value: the field's name and what is wrong with it
        public class BuilderErrors
        {
            public string Field { get; private set; }
            public string Message { get; private set; }

            public BuilderErrors(string field, string message)
            {
                Field = field;
                Message = message;
            }

            public override string ToString()
            {
                return $"{Field}: {Message}";
            }
        }

        //! The invalid values, or null when every value is valid
        public abstract BuilderErrors[] Validate();

        //! The object, or null with the errors when a value is invalid
        public T Build(out BuilderErrors[] errors)
        {
            errors = Validate();
            if (errors != null && errors.Length > 0)
                return null;

            errors = null;
            return (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { this }, null);
        }
    }
}
