namespace PriviZo.Hyperlink
{
    /// <summary>
    /// 超链接数据接口
    /// </summary>
    public interface IHyperlinkData
    {
        /// <summary>
        /// 超链接数据唯一标识
        /// </summary>
        string HyperlinkId { get; set; }

        /// <summary>
        /// 超链接名称
        /// </summary>
        string HyperlinkName { get; set; }

        /// <summary>
        /// 超链接说明
        /// </summary>
        string HyperlinkTipText { get; set; }

        /// <summary>
        /// 克隆数据对象接口
        /// </summary>
        /// <returns></returns>
        IHyperlinkData Clone();
    }
}
