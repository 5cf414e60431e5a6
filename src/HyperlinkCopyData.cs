/*
 * Pairs a piece of text content with the hyperlink data attached to it; the constructor stores
 * both references as given, without cloning the data.
 */
namespace PriviZo.Hyperlink
{
    /// <summary>
    /// 超链接复制传递数据
    /// </summary>
    public class HyperlinkCopyData : IHyperlinkCopyData
    {
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 超链接数据
        /// </summary>
        public IHyperlinkData HyperlinkData { get; set; }

        public HyperlinkCopyData(IHyperlinkData data, string content)
        {
            HyperlinkData = data;
            Content = content;
        }
    }
}
