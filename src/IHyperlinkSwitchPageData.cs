namespace PriviZo.Hyperlink
{
    /// <summary>
    /// 切换页面 超链接数据接口
    /// </summary>
    public interface IHyperlinkSwitchPageData : IHyperlinkData
    {
        /// <summary>
        /// 跳转页面类型
        /// </summary>
        HyperlinkSwitchPageType SwitchPageType { get; set; }

        /// <summary>
        /// 跳转页面ID
        /// </summary>
        int PageId { get; set; }

        /// <summary>
        /// 跳转页面下标
        /// </summary>
        int PageIndex { get; set; }
    }
}
