using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace LEDEffect
{
    /// <summary>
    /// A swf effect movie (text animation or background) from the res\swftext folders: the
    /// movie file "name.swf" and, beside it, its default parameters "name.xml". The name doubles
    /// as the language key of the effect.
    /// </summary>
    [Serializable]
    public class SwfMovie
    {
        private EffectData movieData;
        private SwfMovieParam movieParam;

        public EffectData MovieData
        {
            get { return movieData; }
            set { movieData = value; }
        }

        public SwfMovieParam MovieParam
        {
            get { return movieParam; }
            set { movieParam = value; }
        }

        /// <summary>
        /// The parameters as editable properties (background effects).
        /// </summary>
        public IEnumerable<Property> BgProperties
        {
            get
            {
                var ret = new PropertyList();
                foreach (var item in movieParam.Items)
                {
                    ret.Add(new Property(item.Key, Property.GetValue(item.Value), false, true));
                }
                return ret;
            }
        }

        /// <summary>
        /// A copy with its own parameters; the movie data is shared.
        /// </summary>
        public SwfMovie Clone()
        {
            var ret = new SwfMovie();
            ret.movieData = movieData;
            ret.movieParam = movieParam.Clone();
            return ret;
        }

        /// <summary>
        /// Every *.swf of dir in name order; none when dir does not exist.
        /// </summary>
        internal static List<SwfMovie> LoadMovies(string dir, string effectType)
        {
            var ret = new List<SwfMovie>();
            if (!Directory.Exists(dir)) return ret;

            var files = Directory.GetFiles(dir, "*.swf");
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            foreach (var file in files)
            {
                var movie = new SwfMovie();
                movie.movieData = new EffectData();
                movie.movieData.Name = Path.GetFileNameWithoutExtension(file);
                movie.movieData.EffectType = effectType;
                movie.movieData.Data = File.ReadAllBytes(file);
                movie.movieParam = new SwfMovieParam();

                var paramFile = Path.ChangeExtension(file, ".xml");
                if (File.Exists(paramFile))
                {
                    movie.movieData.Xml = File.ReadAllText(paramFile);
                    var doc = new XmlDocument();
                    doc.LoadXml(movie.movieData.Xml);
                    movie.movieParam.SetXmlValue(doc.DocumentElement);
                }

                ret.Add(movie);
            }
            return ret;
        }
    }
}
