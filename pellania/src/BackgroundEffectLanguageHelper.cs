/*
 * Builds a static list of background effects from the movies held by SwfBackgroundResourceManager,
 * and maps between effect names and localized display names through Tools.GetMsgFunc. Load must
 * run first: it clears and refills effectList, copying each movie's name and background
 * properties, with each property value stored as text. The lookup methods then scan that list in
 * order, and GetProperties turns the stored text back into new Property objects. Lookups that
 * match nothing return null.
 */
using System.Collections.Generic;
using LEDLib;
using LEDTools;
using LEDEffect;

namespace pellania
{
    public static class BackgroundEffectLanguageHelper
    {
        public static string Category
        {
            // Resolved through GetMsgFunc on every read, so it follows whatever text that call
            // returns at the time.
            get { return Tools.GetMsgFunc("Config"); }
        }

        public static void Load()
        {
            // Clearing first makes repeated Load calls replace the list rather than append to it.
            // If BackgroundMovies is null, the list stays empty.
            effectList.Clear();

            if (SwfBackgroundResourceManager.BackgroundMovies == null)
                return;

            foreach (SwfMovie movie in SwfBackgroundResourceManager.BackgroundMovies)
            {
                BackgroundEffect effect = new BackgroundEffect();

                List<BackgroundPropertyUI> properties = new List<BackgroundPropertyUI>();

                effect.Name = movie.MovieData.Name;

                effect.DisplayNames = Tools.GetMsgFunc(effect.Name);

                effect.Properties = properties;

                foreach (Property p in movie.BgProperties)
                {
                    BackgroundPropertyUI pp = new BackgroundPropertyUI();

                    pp.Name = p.Name;
                    pp.DisplayNames =Tools.GetMsgFunc(p.Name);

                    // Only the text form of the value is kept; GetProperties later parses it back
                    // with Property.GetValue.
                    pp.Value = p.Value.ToString();

                    properties.Add(pp);
                }

                effectList.Add(effect);
            }
        }

        public static IEnumerable<string> GetEffectDisplayNames()
        {
            List<string> names = new List<string>();
            foreach (BackgroundEffect effect in effectList)
            {
                // Names are looked up again here rather than read from the DisplayNames stored by
                // Load.
                names.Add(Tools.GetMsgFunc(effect.Name));
            }

            return names;
        }

        /// <summary>
        /// Compares against each effect's localized name in list order, so if two effects translate
        /// to the same text, the first one wins.
        /// </summary>
        public static string GetEffectName(string displayName)
        {
            foreach (BackgroundEffect effect in effectList)
            {
                string name=Tools.GetMsgFunc(effect.Name);
                if (displayName == name)
                {
                    return effect.Name;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a display name only for a loaded effect; an unknown name gives null even if
        /// GetMsgFunc could translate it.
        /// </summary>
        public static string GetEffectDisplayName(string name)
        {
            foreach (BackgroundEffect effect in effectList)
            {
                if (name == effect.Name)
                {
                    string namex=Tools.GetMsgFunc(name);
                    return namex;
                }
            }

            return null;
        }

        public static PropertyList GetProperties(string name)
        {         
           
            foreach (BackgroundEffect effect in effectList)
            {
                if (effect.Name == name)
                {
                    // A new list is built on each call, so callers can change it without touching
                    // the cached effects.
                    PropertyList pl = new PropertyList();
                    foreach (BackgroundPropertyUI p in effect.Properties)
                    {
                        Property property = new Property(p.Name, Property.GetValue(p.Value), false, true);
                        property.DisplayName = Tools.GetMsgFunc(p.Name);

                        pl.Add(property);
                    }

                    return pl;
                }
            }

            return null;
        }

        class BackgroundPropertyUI
        {
            private string name;
            private string disPlayName;
            private string value;

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public string DisplayNames
            {
                get { return disPlayName; }
                set { disPlayName = value; }
            }

            public string Value
            {
                get { return value; }
                set {this.value = value; }
            }
        }

         class BackgroundEffect
        {
             private string name;
             private string disPlayName;
             private IEnumerable<BackgroundPropertyUI> properties;

             public string Name
             {
                 get { return name; }
                 set { name = value; }
             }

             public string DisplayNames
             {
                 get { return disPlayName; }
                 set { disPlayName = value; }
             }

             public IEnumerable<BackgroundPropertyUI> Properties
             {
                 get { return properties; }
                 set { properties = value; }
             }
        }

        /// <summary>
        /// Shared by every method here and filled only by Load.
        /// </summary>
        static List<BackgroundEffect> effectList = new List<BackgroundEffect>();
    }
}
