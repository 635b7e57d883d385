using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace LEDPlayData
{
    /// <summary>
    /// 日期格式:.NET日期格式串及年、月、日在格式化结果中的位置
    /// </summary>
    [Serializable]
    public class DateFormat
    {
        public DateFormat(string format, FormatStringPos yearPos, FormatStringPos monthPos, FormatStringPos dayPos)
        {
            this.Format = format;
            this.YearPos = yearPos;
            this.MonthPos = monthPos;
            this.DayPos = dayPos;
        }

        public string Format { get; private set; }

        /// <summary>
        /// A null position means the format has no such item; it is then not shown on the card.
        /// </summary>
        public FormatStringPos YearPos { get; private set; }
        public FormatStringPos MonthPos { get; private set; }
        public FormatStringPos DayPos { get; private set; }

        public IEnumerable<FormatStringPos> GetPosList()
        {
            return new[] { YearPos, MonthPos, DayPos }.Where(p => p != null);
        }
    }

    /// <summary>
    /// 时间格式:.NET时间格式串及时、分、秒在格式化结果中的位置
    /// </summary>
    [Serializable]
    public class TimeFormat
    {
        public TimeFormat(string format, FormatStringPos hourPos, FormatStringPos minutePos, FormatStringPos secondPos)
        {
            this.Format = format;
            this.HourPos = hourPos;
            this.MinutePos = minutePos;
            this.SecondPos = secondPos;
        }

        public string Format { get; private set; }

        public FormatStringPos HourPos { get; private set; }
        public FormatStringPos MinutePos { get; private set; }
        public FormatStringPos SecondPos { get; private set; }

        public IEnumerable<FormatStringPos> GetPosList()
        {
            return new[] { HourPos, MinutePos, SecondPos }.Where(p => p != null);
        }
    }

    /// <summary>
    /// 星期格式:星期头(如"星期")加七个星期名(星期日在前,同DayOfWeek)。
    /// 星期名由屏端从WeekLib字库中取出显示在WeekPos处。
    /// </summary>
    [Serializable]
    public class WeekFormat
    {
        private string weekHead;
        private List<string> weekContents;

        public WeekFormat(string format, string weekHead, IEnumerable<string> weekContents, FormatStringPos weekPos)
        {
            this.Format = format;
            this.weekHead = weekHead ?? "";
            this.weekContents = weekContents.ToList();
            this.WeekPos = weekPos;
        }

        /// <summary>
        /// Names the entry in the format list; the shown text is the head plus the day's name.
        /// </summary>
        public string Format { get; private set; }

        public FormatStringPos WeekPos { get; private set; }

        public IEnumerable<string> WeekLib
        {
            get { return weekContents; }
        }

        /// <summary>
        /// Head plus today's name, e.g. "星期" + "一".
        /// </summary>
        public string GetWeekString()
        {
            return weekHead + weekContents[(int)DateTime.Now.DayOfWeek];
        }

        /// <summary>
        /// The week item's size as drawn: the name takes the library cell of the widest name, so
        /// the size is the same on every day.
        /// </summary>
        public Size GetWeekSize(Font font)
        {
            return FormatStringHelper.MeasureFormatString(new FormatString(GetWeekString(), GetPosList()), font,
                LedPlayDataHelper.GetLibSize(WeekLib, font), true);
        }

        public IEnumerable<FormatStringPos> GetPosList()
        {
            return new[] { WeekPos }.Where(p => p != null);
        }
    }
}
