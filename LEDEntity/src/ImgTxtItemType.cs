using System;

namespace LEDEntity
{
    /// <summary>
    /// 图文单项的类型。Zone_Richview 与 Page_Richview 对同一类型用了两套名称，
    /// 这里两套名称取相同的值
    /// </summary>
    [Serializable]
    public enum ImgTxtItemType
    {
        NoDefine = 0,
        /// <summary>
        /// 富文本
        /// </summary>
        Text = 1,
        TextImg = 1,
        /// <summary>
        /// 位图
        /// </summary>
        Bmp = 2,
        /// <summary>
        /// 网格化位图
        /// </summary>
        Grid = 3,
        GridImg = 3,
        /// <summary>
        /// SWF文字动画
        /// </summary>
        SwfText = 4,
        SWFText = 4,
        /// <summary>
        /// 彩色文字
        /// </summary>
        ColorfulWord = 5,
    }
}
