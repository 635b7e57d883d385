namespace pellania
{
    /// <summary>
    /// 事件开关:控件的值由程序填入时先关掉,处理函数见到Enabled为false就不把值写回对象。
    /// Used as: bool b = x.TryDisable(); ... if (b) x.Enable(); so a nested caller never turns
    /// the switch back on under an outer one that turned it off first.
    /// </summary>
    public class EventSwitchEx
    {
        private bool enabled = true;

        /// <summary>
        /// True while handlers may act. A new switch starts enabled.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
        }

        /// <summary>
        /// Turns the switch off. Returns true only when this call did it, i.e. it was on before;
        /// only that caller should call Enable afterwards.
        /// </summary>
        public bool TryDisable()
        {
            if (enabled)
            {
                enabled = false;
                return true;
            }
            return false;
        }

        public void Enable()
        {
            enabled = true;
        }
    }
}
