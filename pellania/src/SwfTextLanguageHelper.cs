/*
 * Keeps a static list of the SWF text movies from SwfTextResourceManager, each paired with a
 * display text from Tools.GetMsgFunc, and translates between the movie names and those texts. Load
 * must run first to fill the list. Until then the lookup methods find nothing: they return an
 * empty list or null.
 */
using System.Collections.Generic;
using LEDEffect;
using LEDTools;

namespace pellania
{
    public static class SwfTextLanguageHelper
    {
        static List<SwfTextEffect> swftextList = new List<SwfTextEffect>();
        class SwfTextEffect
        {
            public string Name
            {
                get;
                set;
            }
            
            public string DisplayNames
            {
                get;
                set;
            }
        }

        public static void Load()
        {
            // Clearing first lets Load run again without duplicating entries. If SwfTextMovies is
            // null, the list stays empty.
            swftextList.Clear();
            if (SwfTextResourceManager.SwfTextMovies != null)
            {
                foreach (var eff in SwfTextResourceManager.SwfTextMovies)
                {
                    SwfTextEffect single = new SwfTextEffect();
                    single.Name = eff.MovieData.Name;
                    single.DisplayNames = Tools.GetMsgFunc.Invoke(single.Name);
                    swftextList.Add(single);
                }
            }
        }

        public static IEnumerable<string> GetEffectDisplayNames()
        {
            List<string> names = new List<string>();
            foreach (var single in swftextList)
            {
                names.Add(Tools.GetMsgFunc.Invoke(single.Name));
            }
            return names;
        }

        public static string GetEffectName(string displayName)
        {
            foreach (var single in swftextList)
            {
                // The first match wins, so if two movies share a display text, the earlier one is
                // returned. Null means no movie matched.
                if (displayName == Tools.GetMsgFunc.Invoke(single.Name))
                {
                    return single.Name;
                }
            }
            return null;
        }

        public static string GetEffectDisplayName(string name)
        {
            foreach (var single in swftextList)
            {
                // A name that was never loaded yields null rather than its translation.
                if (name == single.Name)
                {
                    return Tools.GetMsgFunc.Invoke(name);
                }
            }
            return null;
        }
    }
}
