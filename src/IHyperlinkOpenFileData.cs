namespace PriviZo.Hyperlink
{
    /// <summary>
    /// 打开文件 超链接数据接口
    /// </summary>
    public interface IHyperlinkOpenFileData : IHyperlinkData
    {
        /// <summary>
        /// 文件路径
        /// </summary>
        string FilePath { get; set; }
    }
}
