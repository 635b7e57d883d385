/*
 * Lets the user pick a background effect for a zone and edit its parameters in a PropertyGrid.
 * LoadMovie clones the given movie into working, fills the effect list and binds working's
 * BgProperties through a MoviePropertyBag. Choosing another effect rebinds the grid to a clone of
 * that effect taken from SwfBackgroundResourceManager. Grid edits stay in the bag's Property
 * objects until WriteTo turns them into XML for a MovieParam; OK does this on working, and Preview
 * does it on a further clone. The bag supplies the grid's rows through ICustomTypeDescriptor, with
 * one ParamDescriptor per Property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using LEDCommon;
using LEDEntity;
using LEDEffect;
using LEDTools;

namespace pellania
{
    /// <summary>
    /// SWF背景编辑：选择背景特效并修改它的参数。
    /// The edits are made on a copy; after OK, Movie is the edited copy, after any other close
    /// it is the movie given to LoadMovie. A null movie (no background effects installed) can
    /// only be replaced by choosing an effect.
    /// </summary>
    public partial class FormSwfBgEdit : Form, ILanguage
    {
        SwfMovie original;
        /// <summary>
        /// Copy being edited. It is replaced whole when another effect is chosen, and is null when
        /// no movie was given and none has been chosen.
        /// </summary>
        SwfMovie working;
        /// <summary>
        /// What Movie returns: the movie given to LoadMovie, until OK assigns working.
        /// </summary>
        SwfMovie result;
        Size movieSize;
        /// <summary>
        /// Holds the grid's current values. It is rebuilt by BindProperties and is null exactly
        /// when working is null.
        /// </summary>
        MoviePropertyBag bag;

        public FormSwfBgEdit()
        {
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            ApplyResource();
            RegEvents();
        }

        public SwfMovie Movie
        {
            get { return result; }
        }

        void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", Name));
            MultiLanguage.HandleAllControls(this);
        }

        public void ChangeLanguage()
        {
            ApplyResource();
        }

        void RegEvents()
        {
            comboBoxEffect.SelectedIndexChanged += EffectChanged;
            buttonOK.Click += OKClick;
            buttonPreview.Click += PreviewClick;
        }

        public void LoadMovie(Size size, SwfMovie movie)
        {
            movieSize = size;
            original = result = movie;
            working = movie == null ? null : movie.Clone();

            // Detached while the list is filled and the selection set, so setting SelectedIndex
            // does not fire EffectChanged and replace working with the effect's defaults.
            comboBoxEffect.SelectedIndexChanged -= EffectChanged;
            comboBoxEffect.Items.Clear();
            foreach (string name in BackgroundEffectLanguageHelper.GetEffectDisplayNames())
            {
                comboBoxEffect.Items.Add(name);
            }
            // A name with no matching display entry makes IndexOf return -1. No effect is then
            // selected, while the grid still shows working's parameters.
            comboBoxEffect.SelectedIndex = working == null ? -1 : comboBoxEffect.Items.IndexOf(BackgroundEffectLanguageHelper.GetEffectDisplayName(working.MovieData.Name) ?? string.Empty);
            comboBoxEffect.SelectedIndexChanged += EffectChanged;
            BindProperties();
        }

        /// <summary>
        /// A newly chosen effect starts from its own default parameters.
        /// </summary>
        void EffectChanged(object sender, EventArgs e)
        {
            // Maps the shown, translated text back to the name the movies carry in MovieData.Name.
            string name = BackgroundEffectLanguageHelper.GetEffectName(comboBoxEffect.Text);
            SwfMovie found = SwfBackgroundResourceManager.BackgroundMovies.FirstOrDefault(m => m.MovieData.Name == name);
            // An unmatched name leaves working and the grid as they were.
            if (found != null)
            {
                // Cloned so that edits go to the copy and not to the entry held in
                // BackgroundMovies.
                working = found.Clone();
                BindProperties();
            }
        }

        void BindProperties()
        {
            bag = working == null ? null : new MoviePropertyBag(working.BgProperties, BackgroundEffectLanguageHelper.Category);
            propertyGrid1.SelectedObject = bag;
            // OK and Preview both write from bag, so they are enabled only while a movie is bound.
            buttonOK.Enabled = buttonPreview.Enabled = working != null;
        }

        void OKClick(object sender, EventArgs e)
        {
            // With nothing bound, OK still returns DialogResult.OK, but Movie stays the given
            // movie.
            if (working != null)
            {
                bag.WriteTo(working.MovieParam);
                result = working;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Plays the edited copy once at the zone's size, as the zone does when it makes its
        /// frames.
        /// </summary>
        void PreviewClick(object sender, EventArgs e)
        {
            if (working == null)
            {
                return;
            }
            // The preview gets its own Clone, so parameters written for it do not go into working;
            // OK writes them into working later.
            SwfMovie preview = working.Clone();
            bag.WriteTo(preview.MovieParam);
            using (FormAmPlayer formAmPlayer = new FormAmPlayer())
            {
                formAmPlayer.Title = Tools.GetMsgFunc("Preview");
                formAmPlayer.AddPlayer(new AnimationPlayer(movieSize, preview));
                formAmPlayer.ShowDialog(this);
            }
        }
    }

    /// <summary>
    /// Shows the parameters of a swf movie in a PropertyGrid: one row per parameter, under its
    /// translated name, typed by its value (bool, int, double or text).
    /// </summary>
    internal class MoviePropertyBag : ICustomTypeDescriptor
    {
        readonly List<Property> properties = new List<Property>();
        readonly string category;

        public MoviePropertyBag(IEnumerable<Property> properties, string category)
        {
            this.category = category;
            foreach (Property p in properties)
            {
                // Sets DisplayName on the caller's Property objects themselves. The grid shows
                // this translated text, while Name stays the key that WriteTo uses.
                p.DisplayName = Tools.GetMsgFunc(p.Name);
                this.properties.Add(p);
            }
        }

        public IEnumerable<Property> Properties
        {
            get { return properties; }
        }

        /// <summary>
        /// Writes every value back as parameter text; names the movie does not hold yet are added.
        /// </summary>
        public void WriteTo(SwfMovieParam param)
        {
            // The throwaway XmlDocument only owns the elements. A property named N with value 3
            // becomes a child element N with text 3.
            XmlElement element = new XmlDocument().CreateElement("AnimationNew");
            foreach (Property p in properties)
            {
                XmlElement child = element.OwnerDocument.CreateElement(p.Name);
                child.InnerText = ToParamText(p.Value);
                element.AppendChild(child);
            }
            param.SetXmlValue(element);
        }

        static string ToParamText(object value)
        {
            if (value is bool)
            {
                // Lower case, unlike bool.ToString, which gives True and False.
                return (bool)value ? "true" : "false";
            }
            // The invariant culture keeps a double such as 1.5 written as 1.5 under any UI
            // culture; some cultures would otherwise give 1,5.
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Attributes are ignored and new descriptors are built on every call. They share the
            // bag's Property objects, so a value set through one descriptor is seen by all.
            return new PropertyDescriptorCollection(properties.Select(p => (PropertyDescriptor)new ParamDescriptor(p, category)).ToArray());
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
        public PropertyDescriptor GetDefaultProperty() { return null; }
        public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
        public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
        /// <summary>
        /// The grid passes this bag as the component, but the descriptors ignore it and use their
        /// own Property.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd) { return this; }

        class ParamDescriptor : PropertyDescriptor
        {
            readonly Property property;
            readonly string category;

            public ParamDescriptor(Property property, string category)
                : base(property.Name, null)
            {
                this.property = property;
                this.category = category;
            }

            public override string DisplayName { get { return property.DisplayName; } }
            public override string Category { get { return category; } }
            public override Type ComponentType { get { return typeof(MoviePropertyBag); } }
            public override bool IsReadOnly { get { return false; } }
            /// <summary>
            /// The type follows the value's runtime type, so the grid edits a bool as true or false
            /// and converts typed text to int or double. A null value is edited as text.
            /// </summary>
            public override Type PropertyType { get { return property.Value == null ? typeof(string) : property.Value.GetType(); } }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) { return false; }
            public override object GetValue(object component) { return property.Value; }
            public override void SetValue(object component, object value)
            {
                // Only the Property object changes here; the movie is changed later, by WriteTo.
                property.Value = value;
                OnValueChanged(component, EventArgs.Empty);
            }
        }
    }
}
