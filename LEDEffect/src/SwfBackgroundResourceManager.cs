using System.Collections.Generic;

namespace LEDEffect
{
    /// <summary>
    /// The swf background effects (res\swftext\background\), loaded once at start-up.
    /// </summary>
    public static class SwfBackgroundResourceManager
    {
        private static List<SwfMovie> backgroundMovies = new List<SwfMovie>();

        public static IEnumerable<SwfMovie> BackgroundMovies
        {
            get { return backgroundMovies; }
        }

        public static void LoadBackgroundMovies(string dir)
        {
            backgroundMovies = SwfMovie.LoadMovies(dir, "background");
        }
    }
}
