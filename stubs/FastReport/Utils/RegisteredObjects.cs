// Stand-in for FastReport (reporting engine): the registry of report objects, connections and script functions.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace FastReport.Utils
{
    public static class RegisteredObjects
    {
        public sealed class ObjectInfo
        {
            public Type Object;
            public string Text;
            public Image Image;
            public string Category;
            public MethodInfo Function;
        }

        private static readonly List<ObjectInfo> items = new List<ObjectInfo>();

        public static IList<ObjectInfo> Items => items.AsReadOnly();

        public static void Add(Type obj, string text, Image image, string category)
        {
            items.Add(new ObjectInfo { Object = obj, Text = text, Image = image, Category = category });
        }

        public static void AddConnection(Type connectionType)
        {
            if (!typeof(Data.DataConnectionBase).IsAssignableFrom(connectionType))
                throw new ArgumentException("The connection type must derive from DataConnectionBase.", nameof(connectionType));
            items.Add(new ObjectInfo { Object = connectionType, Category = "Connections" });
        }

        public static void AddFunctionCategory(string category, string text)
        {
            items.Add(new ObjectInfo { Text = text, Category = category });
        }

        public static void AddFunction(MethodInfo function, string category)
        {
            items.Add(new ObjectInfo { Function = function, Text = function.Name, Category = category });
        }

        public static ObjectInfo FindFunction(string name)
        {
            return items.Find(i => i.Function != null && i.Function.Name == name);
        }
    }
}
