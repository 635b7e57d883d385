using System;
using System.Linq;
using LEDCommon;

namespace LEDTypes
{
    /// <summary>
    /// The getters below never return an invalid DateTime: an unset or illegal value reads back as
    /// the current time, so two reads can differ.
    /// </summary>
    [Serializable]
    public class ScreenOnOffPeriod
    {
        #region 显示的开闭时段
        /// <summary>
        /// 显示的开闭时段,最前面控制是否显示开闭时段
        /// </summary>
        private byte show_Control;
        /// <summary>
        ///显示的开闭时段属性show_Control
        /// </summary>
        public byte Show_Control
        {
            get { return show_Control; }
            set { show_Control = value; }
        }
        /// <summary>
        /// default is system's time now, prevent from illegal data
        /// </summary>
        private DateTime no1_open;
        /// <summary>
        /// 开始播放时间,第1段段开
        /// </summary>
        public DateTime No1_open
        {
            // An unset field holds DateTime.MinValue; if isDatetimeLegal rejects that value,
            // reading gives the current time instead.
            get { return BITools.isDatetimeLegal(no1_open) ? no1_open : DateTime.Now; }
            // Rejected input is replaced by the current time, not ignored, unlike the IP setters.
            set { no1_open = (BITools.isDatetimeLegal(value)) ? value : DateTime.Now; }
        }
        /// <summary>
        /// default is system's time now, prevent from illegal data
        /// </summary>
        private DateTime no1_close;
        /// <summary>
        /// 开始播放时间,第1段段关
        /// </summary>
        public DateTime No1_close
        {
            get { return BITools.isDatetimeLegal(no1_close) ? no1_close : DateTime.Now; }
            set { no1_close = (BITools.isDatetimeLegal(value)) ? value : DateTime.Now; }
        }
        /// <summary>
        /// default is system's time now, prevent from illegal data
        /// </summary>
        private DateTime no2_open;
        /// <summary>
        /// 开始播放时间,第2段段开
        /// </summary>
        public DateTime No2_open
        {
            get { return BITools.isDatetimeLegal(no2_open) ? no2_open : DateTime.Now; }
            set { no2_open = (BITools.isDatetimeLegal(value)) ? value : DateTime.Now; }
        }
        /// <summary>
        /// default is system's time now, prevent from illegal data
        /// </summary>
        private DateTime no2_close;
        /// <summary>
        /// 开始播放时间,第2段段关
        /// </summary>
        public DateTime No2_close
        {
            get { return BITools.isDatetimeLegal(no2_close) ? no2_close : DateTime.Now; }
            set { no2_close = (BITools.isDatetimeLegal(value)) ? value : DateTime.Now; }
        }
        /// <summary>
        /// default is system's time now, prevent from illegal data
        /// </summary>
        private DateTime no3_open;
        /// <summary>
        /// 开始播放时间,第3段段开
        /// </summary>
        public DateTime No3_open
        {
            get { return BITools.isDatetimeLegal(no3_open) ? no3_open : DateTime.Now; }
            set { no3_open = (BITools.isDatetimeLegal(value)) ? value : DateTime.Now; }
        }
        /// <summary>
        /// default is system's time now, prevent from illegal data
        /// </summary>
        private DateTime no3_close;
        /// <summary>
        /// 开始播放时间,第3段段关
        /// </summary>
        public DateTime No3_close
        {
            get { return BITools.isDatetimeLegal(no3_close) ? no3_close : DateTime.Now; }
            set { no3_close = (BITools.isDatetimeLegal(value)) ? value : DateTime.Now; }
        }
        /// <summary>
        /// default is system's time now, prevent from illegal data
        /// </summary>
        private DateTime no4_open;
        /// <summary>
        /// 开始播放时间,第4段段开
        /// </summary>
        public DateTime No4_open
        {
            get { return BITools.isDatetimeLegal(no4_open) ? no4_open : DateTime.Now; }
            set { no4_open = (BITools.isDatetimeLegal(value)) ? value : DateTime.Now; }
        }
        /// <summary>
        /// default is system's time now, prevent from illegal data
        /// </summary>
        private DateTime no4_close;
        /// <summary>
        /// 开始播放时间,第4段段关
        /// </summary>
        public DateTime No4_close
        {
            get { return BITools.isDatetimeLegal(no4_close) ? no4_close : DateTime.Now; }
            set { no4_close = (BITools.isDatetimeLegal(value)) ? value : DateTime.Now; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public ScreenOnOffPeriod()
        {
            // 0 is the starting state of the flag in front of the four open/close periods; the
            // time fields stay unset until assigned.
            Show_Control = 0x00;
        }
        #endregion
    }
}
