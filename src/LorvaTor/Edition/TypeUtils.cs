/*
 * Reflection helpers that walk every assembly loaded in the current AppDomain and pick out types
 * by name or by substring, lowercasing both sides so matches ignore case. Two of them also keep
 * only types assignable to the type argument T.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace LorvaTor.Edition
{
    public class TypeUtils
    {

        /// <summary>
        /// Return all types that are subclass of T
        /// </summary>
        public static List<Type> GetTypesByName<T>(string name = null)
        {
            // Returns every type assignable to T except T itself. A null name keeps all of them.
            // Otherwise a type is kept when its short Name or its FullName equals name, so "Foo"
            // matches a type named "Game.Foo".
            Type type = typeof(T);
            if (name != null)
            {
                name = name.ToLower();
            }
            List<Type> list = new List<Type>();

            foreach (System.Reflection.Assembly assmbly in AppDomain.CurrentDomain.GetAssemblies())
                foreach (Type assmblyType in assmbly.GetTypes())
                    if (type.IsAssignableFrom(assmblyType) && !assmblyType.Equals(type))
                        if (name == null || assmblyType.Name.ToLower() == name || assmblyType.FullName.ToLower() == name)
                            list.Add(assmblyType);

            return list;
        }

        /// <summary>
        /// Returns the type with the given full name from any loaded assembly
        /// </summary>
        public static Type GetTypeByName(string name)
        {
            // The exact lookup runs first. Only when it returns null does the case-insensitive
            // scan run; that scan returns the first FullName match in assembly order, or null if
            // there is none. name must not be null.
            Type type = Type.GetType(name);
            if (type != null)
                return type;

            foreach (System.Reflection.Assembly assmbly in AppDomain.CurrentDomain.GetAssemblies())
                foreach (Type assmblyType in assmbly.GetTypes())
                    if (assmblyType.FullName.ToLower() == name.ToLower())
                        return assmblyType;

            return null;

        }

        /// <summary>
        /// Return all types that contain search and is a subclass of T
        /// </summary>
        public static List<Type> FindTypesContaining<T>(string search)
        {
            // Unlike GetTypesByName, this can return T itself. An exact FullName match discards
            // any partial matches gathered so far and returns only that type. Otherwise every type
            // whose FullName contains search is kept. search must not be null.
            Type type = typeof(T);
            search = search.ToLower();

            List<Type> list = new List<Type>();

            foreach (System.Reflection.Assembly assmbly in AppDomain.CurrentDomain.GetAssemblies())
                foreach (Type assmblyType in assmbly.GetTypes())
                    if (type.IsAssignableFrom(assmblyType))
                        if (assmblyType.FullName.ToLower().Equals(search))
                        {
                            list.Clear();
                            list.Add(assmblyType);
                            return list;
                        }
                        else
                            if (assmblyType.FullName.ToLower().Contains(search))
                            list.Add(assmblyType);

            return list;
        }

    }
}
