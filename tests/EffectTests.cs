/*
 * Loads SWF background and text movies from a directory and checks their parameter handling. A
 * temporary folder is filled with two movies, one of which has a parameter XML, plus an unrelated
 * file. The first test checks load order, movie data, parameter values and the empty result for a
 * missing directory. The second test checks that parameters written to XML survive cloning, a
 * partial update into a shared cached element, and reloading into a fresh movie.
 */
using System.IO;
using System.Linq;
using System.Xml;
using LEDEffect;
using Xunit;

namespace Tests
{
    public class EffectTests
    {
        static string MovieDir()
        {
            // A random folder name keeps each call's files separate from earlier runs and from the
            // other test.
            var dir = Path.Combine(Path.GetTempPath(), "swf" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "wave.swf"), new byte[] { 0x46, 0x57, 0x53 });
            File.WriteAllText(Path.Combine(dir, "wave.xml"), "<Param><Text>Hi</Text><Speed>5</Speed><Loop>true</Loop></Param>");
            // Arc.swf has no XML beside it, and the .txt file is not a movie; both should be
            // handled by the loader.
            File.WriteAllBytes(Path.Combine(dir, "Arc.swf"), new byte[] { 0x46 });
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "x");
            return dir;
        }

        [Fact]
        public void MoviesLoadInNameOrderWithTheirParameters()
        {
            SwfBackgroundResourceManager.LoadBackgroundMovies(MovieDir());
            var movies = SwfBackgroundResourceManager.BackgroundMovies.ToList();

            // Only the two .swf files load, sorted by name, and the name drops the extension.
            Assert.Equal(new[] { "Arc", "wave" }, movies.Select(m => m.MovieData.Name));
            // Data holds the file's three bytes.
            Assert.Equal(3, movies[1].MovieData.Data.Length);
            Assert.Empty(movies[0].BgProperties);
            // BackgroundEffectLanguageHelper keeps Value.ToString() and turns it back with GetValue
            var props = movies[1].BgProperties.ToList();
            Assert.Equal(new object[] { "Hi", 5, true }, props.Select(p => Property.GetValue(p.Value.ToString())));

            // A directory that does not exist yields an empty list rather than an exception.
            SwfTextResourceManager.LoadSwfTextMovies(Path.Combine(Path.GetTempPath(), "none" + Path.GetRandomFileName()));
            Assert.Empty(SwfTextResourceManager.SwfTextMovies);
        }

        [Fact]
        public void ParametersSurviveSaveRelocateAndClone()
        {
            SwfTextResourceManager.LoadSwfTextMovies(MovieDir());
            // In name order the last movie is wave, the one with parameters.
            var movie = SwfTextResourceManager.SwfTextMovies.Last();
            // Zone_Richview.SaveAnimationParam writes into one shared cached element each time
            var cache = new XmlDocument().CreateElement("AnimationNew");
            movie.MovieParam.GetXmlValue(cache);
            var clone = movie.Clone();
            clone.MovieParam.SetXmlValue(new XmlDocument() { InnerXml = "<AnimationNew><Text>Welcome</Text></AnimationNew>" }.DocumentElement);
            var saved = clone.MovieParam.GetXmlValue(cache).OuterXml;

            // Setting only Text on the clone replaces that element and keeps Speed and Loop, and
            // writing into the reused cache element leaves a single copy of each.
            Assert.Equal("<AnimationNew><Text>Welcome</Text><Speed>5</Speed><Loop>true</Loop></AnimationNew>", saved);
            // The original still holds "Hi", so the clone's parameters are not shared with the
            // source movie.
            Assert.Equal("Hi", movie.BgProperties.First().Value);

            // Relocate: a fresh movie takes the saved XML back
            var reopened = new SwfMovie { MovieData = movie.MovieData, MovieParam = new SwfMovieParam() };
            reopened.MovieParam.SetXmlValue(new XmlDocument() { InnerXml = saved }.DocumentElement);
            // A new parameter object loaded from the saved XML writes the identical XML back out.
            Assert.Equal(saved, reopened.MovieParam.GetXmlValue(new XmlDocument().CreateElement("AnimationNew")).OuterXml);
        }
    }
}
