namespace PriviZo.Hyperlink
{
    /// <summary>
    /// 超链接行为器接口
    /// </summary>
    public interface IHyperlinkController
    {
        /// <summary>
        /// 超链接数据
        /// </summary>
        IHyperlinkData HyperlinkData { get; set; }

        /// <summary>
        /// Start is raised on every invoke. On a normal return, the built-in controllers then raise
        /// exactly one of Fail or Success.
        /// </summary>
        System.Action OnHyperlinkStart { get; set; }
        System.Action OnHyperlinkFail { get; set; }
        System.Action OnHyperlinkSuccess { get; set; }

        /// <summary>
        /// 执行超链接的方法
        /// </summary>
        void HyperlinkInvoke();

        /// <summary>
        /// 检查超链接数据是否不为空
        /// </summary>
        bool IsValidity();
    }
}
