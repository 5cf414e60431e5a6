/*
 * Controller for the no-effect hyperlink: HyperlinkInvoke raises OnHyperlinkStart and then
 * OnHyperlinkSuccess, because IsValidity returns true for any data.
 */
namespace PriviZo.Hyperlink
{
    /// <summary>
    /// "无"效果超链接行为器实现
    /// </summary>
    public class HyperlinkNoneController : IHyperlinkController
    {
        /// <summary>
        /// 超链接数据
        /// </summary>
        private IHyperlinkNoneData _hyperlinkNoneData;
        public IHyperlinkData HyperlinkData { get; set; }

        public System.Action OnHyperlinkStart { get; set; }
        public System.Action OnHyperlinkFail { get; set; }
        public System.Action OnHyperlinkSuccess { get; set; }

        /// <summary>
        /// The as-cast leaves the typed field null for other data types; invocation still succeeds
        /// because validity ignores it.
        /// </summary>
        public HyperlinkNoneController(IHyperlinkData hyperlinkData)
        {
            HyperlinkData = hyperlinkData;
            _hyperlinkNoneData = hyperlinkData as IHyperlinkNoneData;
        }

        /// <summary>
        /// Each callback is optional and unset ones are skipped, so with none assigned the call has
        /// no visible effect.
        /// </summary>
        public void HyperlinkInvoke()
        {
            if ( OnHyperlinkStart != null )
                OnHyperlinkStart();

            if ( IsValidity() )
            {
                if (OnHyperlinkSuccess != null) OnHyperlinkSuccess();
            }
            else
            {
                if (OnHyperlinkFail != null) OnHyperlinkFail();
            }
        }

        public bool IsValidity()
        {
            return true;
        }
    }
}
