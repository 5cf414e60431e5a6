/*
 * Runs an open-URL hyperlink with the same start, check, act, report sequence as the file
 * controller. A valid call needs IHyperlinkOpenURLData with a non-empty Url. The address is
 * normalised by CompleteURL and must pass CheckURL. It is then handed to Process.Start, whose
 * returned process, if any, is focused and disposed before OnHyperlinkSuccess. Failing either
 * check raises OnHyperlinkFail.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace PriviZo.Hyperlink
{
    /// <summary>
    /// 打开网址类型 超链接行为器实现
    /// </summary>
    public partial class HyperlinkOpenURLController : IHyperlinkController
    {
        /// <summary>
        /// 超链接数据
        /// </summary>
        private IHyperlinkOpenURLData _hyperlinkOpenURLData;

        public IHyperlinkData HyperlinkData { get; set; }

        public System.Action OnHyperlinkStart { get; set; }
        public System.Action OnHyperlinkFail { get; set; }
        public System.Action OnHyperlinkSuccess { get; set; }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SetFocus(IntPtr hWnd);

        public HyperlinkOpenURLController(IHyperlinkData hyperlinkData)
        {
            HyperlinkData = hyperlinkData;
            _hyperlinkOpenURLData = hyperlinkData as IHyperlinkOpenURLData;
        }

        public void HyperlinkInvoke()
        {
            if ( OnHyperlinkStart != null )
                OnHyperlinkStart();

            if ( IsValidity() )
            {
                // CompleteURL runs only after IsValidity, so Url is never null or empty there; the
                // completed string is computed twice, once for the check and once for the start.
                if ( CheckURL(CompleteURL(_hyperlinkOpenURLData.Url)) )
                {
                    Process p = Process.Start(CompleteURL(_hyperlinkOpenURLData.Url));
                    if ( p != null )
                    {
                        SetFocus(p.MainWindowHandle);
                        p.Dispose();
                    }

                    if ( OnHyperlinkSuccess != null ) OnHyperlinkSuccess();
                }
                else
                {
                    if (OnHyperlinkFail != null) OnHyperlinkFail();
                }
            }
            else
            {
                if (OnHyperlinkFail != null) OnHyperlinkFail();
            }
        }

        public bool IsValidity()
        {
            return _hyperlinkOpenURLData != null && !string.IsNullOrEmpty(_hyperlinkOpenURLData.Url);
        }

        private string CompleteURL(string strURL)
        {
            string url = strURL;
            if ( !url.Contains("http://") && !url.Contains("https://") )
            {
                url = "http://" + url;
            }

            return url;
        }
    }
}
