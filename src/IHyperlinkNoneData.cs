namespace PriviZo.Hyperlink
{
    /// <summary>
    /// 无效果 超链接数据接口
    /// </summary>
    public interface IHyperlinkNoneData : IHyperlinkData
    {
        /// <summary>
        /// HyperlinkNoneData also returns this value as its HyperlinkName.
        /// </summary>
        string NoneStr { get; set; }
    }
}
