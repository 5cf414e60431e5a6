/*
 * Runs a page-switch hyperlink through two delegates that the caller must assign after
 * construction. GetPageIndexFunc maps the data to a page index, and SwitchPageAction moves to that
 * index. IsValidity demands the typed data and both delegates, so a controller left without them
 * only raises OnHyperlinkStart and OnHyperlinkFail.
 */
namespace PriviZo.Hyperlink
{
    /// <summary>
    /// 切换页面类型 超链接行为器实现
    /// </summary>
    public class HyperlinkSwitchPageController : IHyperlinkController
    {
        /// <summary>
        /// 超链接数据
        /// </summary>
        private IHyperlinkSwitchPageData _hyperlinkSwitchPageData;

        public IHyperlinkData HyperlinkData { get; set; }

        public System.Action OnHyperlinkStart { get; set; }
        public System.Action OnHyperlinkFail { get; set; }
        public System.Action OnHyperlinkSuccess { get; set; }

        /// <summary>
        /// 切换页面 core code action
        /// </summary>
        public System.Action<int> SwitchPageAction;

        /// <summary>
        /// 获取超链接指向的页面下标 core code func
        /// </summary>
        public System.Func<IHyperlinkSwitchPageData, int> GetPageIndexFunc;

        public HyperlinkSwitchPageController(IHyperlinkData hyperlinkData)
        {
            HyperlinkData = hyperlinkData;
            _hyperlinkSwitchPageData = hyperlinkData as IHyperlinkSwitchPageData;
        }

        public void HyperlinkInvoke()
        {
            if ( OnHyperlinkStart != null )
                OnHyperlinkStart();

            if ( IsValidity() )
            {
                // -1 marks no target; any negative index from the func counts as failure.
                int index = -1;
                if ( GetPageIndexFunc != null )
                    index = GetPageIndexFunc(_hyperlinkSwitchPageData);

                // For example, a func returning 3 calls SwitchPageAction(3) and then
                // OnHyperlinkSuccess; one returning -1 skips the switch and raises
                // OnHyperlinkFail.
                if ( index >= 0 && SwitchPageAction != null )
                    SwitchPageAction(index);

                if ( index < 0 )
                {
                    if ( OnHyperlinkFail != null )
                        OnHyperlinkFail();
                }
                else
                {
                    if ( OnHyperlinkSuccess != null )
                        OnHyperlinkSuccess();
                }
            }
            else
            {
                if ( OnHyperlinkFail != null )
                    OnHyperlinkFail();
            }
        }

        public bool IsValidity()
        {
            return _hyperlinkSwitchPageData != null && SwitchPageAction != null && GetPageIndexFunc != null;
        }
    }
}
