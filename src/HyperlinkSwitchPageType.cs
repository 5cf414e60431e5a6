namespace PriviZo.Hyperlink
{
    /// <summary>
    /// 切换页面类型
    /// </summary>
    public enum HyperlinkSwitchPageType
    {
        /// <summary>
        /// None is the default for new data and yields an empty HyperlinkName. The explicit values
        /// keep each member's number fixed if members are reordered.
        /// </summary>
        None = 0,

        /// <summary>
        /// 第一张幻灯片
        /// </summary>
        SwitchFirstPage = 1,

        /// <summary>
        /// 最后一张幻灯片
        /// </summary>
        SwitchLastPage = 2,

        /// <summary>
        /// 下一张幻灯片
        /// </summary>
        SwitchNextPage = 3,

        /// <summary>
        /// 上一张幻灯片
        /// </summary>
        SwitchPreviousPage = 4,

        /// <summary>
        /// 指定幻灯片
        /// </summary>
        SwitchTitlePage = 5
    }
}
