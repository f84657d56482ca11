// Stand-in for the maker's Utils.cef library, the bridge between Chromium pages and .NET: the
// base of the objects that a page calls, and the registry of one instance of each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Utils.cef
{
    /// <summary>
    /// An object that a page calls; the page reads its Url.
    /// </summary>
    public class MainFrameEvent
    {
        public Control form;
        public string Url;
    }

    public static class CefHelper
    {
        /// <summary>
        /// One instance of each MainFrameEvent subclass in the loaded assemblies, keyed by the name
        /// of the class that it is declared in (else its own name).
        /// </summary>
        public static readonly Dictionary<string, MainFrameEvent> JsEventDic = FindEvents();

        private static Dictionary<string, MainFrameEvent> FindEvents()
        {
            Dictionary<string, MainFrameEvent> events = new Dictionary<string, MainFrameEvent>();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (Type type in types.Where(t => t.IsSubclassOf(typeof(MainFrameEvent)) && !t.IsAbstract))
                {
                    events[(type.DeclaringType ?? type).Name] = (MainFrameEvent)Activator.CreateInstance(type);
                }
            }
            return events;
        }
    }
}
