/*
 * Holds the animation preview player's settings in static fields: the snapshot period in
 * milliseconds, the maximum frame count and the stay time in seconds. Load passes all three values
 * through the property setters. Because of that, an out-of-range snapshot period or frame limit is
 * silently dropped and the previous value is kept.
 */
namespace LEDCommon {
    /// <summary>
    /// 动画预览图播放器的配置
    /// </summary>
    public static class AnimationPlayerConfiuration {
        private static int snapPeriod = 100;
        /// <summary>
        /// 每帧截图周期(单位：ms，范围：大于50ms小于500ms，默认为100ms)
        /// </summary>
        public static int SnapPeriod {
            get {
                return snapPeriod;
            }
            set {
                // Both bounds are exclusive, so only 51 to 499 is accepted. For example, setting
                // 500 leaves the current value, 100 by default, unchanged, and no error is raised.
                if (value > 50 && value < 500) {
                    snapPeriod = value;
                }
            }
        }
        private static int frameMaxium = 30;
        /// <summary>
        /// 帧数上限(单位:帧，范围：大于5小于50，默认为30帧)
        /// </summary>
        public static int FrameMaxium {
            get {
                return frameMaxium;
            }
            set {
                // The bounds are exclusive, so only 6 to 49 is accepted. Setting 50, for example,
                // keeps 30.
                if (value > 5 && value < 50) {
                    frameMaxium = value;
                }
            }
        }
        private static int animationStay = 0;
        /// <summary>
        /// 动画驻留时间(单位：s，默认无驻留)
        /// </summary>
        public static int AnimationStay {
            get {
                return animationStay;
            }
            set {
                // There is no range check, so any int, including a negative one, is stored.
                animationStay = value;
            }
        }
        /// <summary>
        /// 加载动画预览播放器配置
        /// </summary>
        /// <param name="snapperiod">每帧截图周期</param>
        /// <param name="framemaxium">最大帧数</param>
        /// <param name="animationstay">动画驻留时间</param>
        public static void Load(int snapperiod, int framemaxium, int animationstay) {
            // Assigning through the properties rather than the fields makes the range checks apply
            // to loaded values too.
            SnapPeriod = snapperiod;
            FrameMaxium = framemaxium;
            AnimationStay = animationstay;
        }
    }
}
