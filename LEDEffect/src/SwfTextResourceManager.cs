using System.Collections.Generic;

namespace LEDEffect
{
    /// <summary>
    /// The swf text animations (res\swftext\text\), loaded once at start-up.
    /// </summary>
    public static class SwfTextResourceManager
    {
        private static List<SwfMovie> swfTextMovies = new List<SwfMovie>();

        public static IEnumerable<SwfMovie> SwfTextMovies
        {
            get { return swfTextMovies; }
        }

        public static void LoadSwfTextMovies(string dir)
        {
            swfTextMovies = SwfMovie.LoadMovies(dir, "text");
        }
    }
}
