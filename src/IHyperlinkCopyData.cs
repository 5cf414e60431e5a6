namespace PriviZo.Hyperlink
{
    /// <summary>
    /// 超链接复制传递数据
    /// </summary>
    public interface IHyperlinkCopyData
    {
        /// <summary>
        /// 内容
        /// </summary>
        string Content { get; set; }

        /// <summary>
        /// 超链接数据
        /// </summary>
        IHyperlinkData HyperlinkData { get; set; }
        
    }
}
