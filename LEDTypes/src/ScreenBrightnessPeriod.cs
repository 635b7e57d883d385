using System;
using System.Linq;
using LEDCommon;

namespace LEDTypes
{
    /// <summary>
    /// Same pattern as ScreenOnOffPeriod: times fall back to the current time, and the grades are
    /// raw bytes with no range check.
    /// </summary>
    [Serializable]
    public class ScreenBrightnessPeriod
    {
        #region 显示的开闭时段
        /// <summary>
        /// 显示的开闭时段,最前面控制是否显示开闭时段
        /// </summary>
        private byte bright_Control;
        /// <summary>
        ///显示的开闭时段属性show_Control
        /// </summary>
        public byte Bright_Control
        {
            get { return bright_Control; }
            set { bright_Control = value; }
        }
        /// <summary>
        /// 亮度调节第1段时间,default is system's time now, prevent from illegal data
        /// </summary>
        private DateTime no1_time;
        /// <summary>
        /// 亮度调节第1段时间
        /// </summary>
        public DateTime No1_time
        {
            // An illegal or unset time reads back as DateTime.Now, so the value is unstable until
            // it is assigned.
            get { return BITools.isDatetimeLegal(no1_time) ? no1_time : DateTime.Now; }
            set { no1_time = (BITools.isDatetimeLegal(value)) ? value : DateTime.Now; }
        }
        /// <summary>
        /// 亮度调节第1段亮度值
        /// </summary>
        private byte no1_grade;
        /// <summary>
        /// 亮度调节第1段亮度值
        /// </summary>
        public byte No1_grade
        {
            // Any byte value 0..255 is kept; nothing here limits it to the hardware's brightness
            // range.
            get { return no1_grade; }
            set { no1_grade = value; }
        }
        /// <summary>
        /// 亮度调节第2段时间,default is system's time now, prevent from illegal data
        /// </summary>
        private DateTime no2_time;
        /// <summary>
        /// 亮度调节第2段时间
        /// </summary>
        public DateTime No2_time
        {
            get { return BITools.isDatetimeLegal(no2_time) ? no2_time : DateTime.Now; }
            set { no2_time = (BITools.isDatetimeLegal(value)) ? value : DateTime.Now; }
        }
        /// <summary>
        /// 亮度调节第2段亮度值
        /// </summary>
        private byte no2_grade;
        /// <summary>
        /// 亮度调节第2段亮度值
        /// </summary>
        public byte No2_grade
        {
            get { return no2_grade; }
            set { no2_grade = value; }
        }
        /// <summary>
        /// 亮度调节第3段时间,default is system's time now, prevent from illegal data
        /// </summary>
        private DateTime no3_time;
        /// <summary>
        /// 亮度调节第3段时间
        /// </summary>
        public DateTime No3_time
        {
            get { return BITools.isDatetimeLegal(no3_time) ? no3_time : DateTime.Now; }
            set { no3_time = (BITools.isDatetimeLegal(value)) ? value : DateTime.Now; }
        }
        /// <summary>
        /// 亮度调节第3段亮度值
        /// </summary>
        private byte no3_grade;
        /// <summary>
        /// 亮度调节第3段亮度值
        /// </summary>
        public byte No3_grade
        {
            get { return no3_grade; }
            set { no3_grade = value; }
        }
        /// <summary>
        /// 亮度调节第4段时间,default is system's time now, prevent from illegal data
        /// </summary>
        private DateTime no4_time;
        /// <summary>
        /// 亮度调节第4段时间
        /// </summary>
        public DateTime No4_time
        {
            get { return BITools.isDatetimeLegal(no4_time) ? no4_time : DateTime.Now; }
            set { no4_time = (BITools.isDatetimeLegal(value)) ? value : DateTime.Now; }
        }
        /// <summary>
        /// 亮度调节第4段亮度值
        /// </summary>
        private byte no4_grade;
        /// <summary>
        /// 亮度调节第4段亮度值
        /// </summary>
        public byte No4_grade
        {
            get { return no4_grade; }
            set { no4_grade = value; }
        }

        public ScreenBrightnessPeriod()
        {
            // All four grades start at 31, and the control byte starts at 0.
            Bright_Control = 0x00;
            No1_grade = 31;
            No2_grade = 31;
            No3_grade = 31;
            No4_grade = 31;
        }
        #endregion
    }
}
