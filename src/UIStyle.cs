namespace ControlLibrary
{
    /// <summary>
    /// 填充风格
    /// </summary>
    public enum ColorStyle
    {       
        /// <summary>
        /// [0-Solid]实心
        /// </summary>
        Solid,
        /// <summary>
        /// [1-HorizontalGradient]横渐变
        /// </summary>
        HorizontalGradient,
        /// <summary>
        /// [2-VerticalGradient]纵渐变
        /// </summary>
        VerticalGradient,
        /// <summary>
        /// [3-ForwardDiagonalGradient]前斜杠形渐变
        /// </summary>
        ForwardDiagonalGradient,
        /// <summary>
        /// [4-BackwardDiagonalGradient]反斜杠形渐变
        /// </summary>
        BackwardDiagonalGradient
    }

    /// <summary>
    /// 皮肤风格
    /// </summary>
    public enum ThemesStrings
    {
        Standard,
        Hummer
    }

}
