namespace LEDLib
{
    /// <summary>
    /// 背景动画细胞类型
    /// </summary>
    public enum ImageCellType
    {
        Rect = 0,   //矩形细胞
        XLine = 1   //斜线
    }

    /// <summary>
    /// 背景动画细胞特效
    /// </summary>
    public enum ImageCellEffect
    {
        LeftRight = 0   //从左到右再从右往左
    }
}
