namespace PriviZo.Hyperlink
{
    /// <summary>
    /// 打开网址 超链接数据接口
    /// </summary>
    public interface IHyperlinkOpenURLData : IHyperlinkData
    {
        string Url { get; set; }
    }
}
