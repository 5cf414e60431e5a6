/*
 * Runs an open-file hyperlink. HyperlinkInvoke raises OnHyperlinkStart, then checks that the data
 * is an IHyperlinkOpenFileData whose non-empty FilePath names an existing file or directory. If
 * so, it passes that path to Process.Start, gives the new process's main window focus through the
 * Win32 SetFocus call, and raises OnHyperlinkSuccess. Any failed check raises OnHyperlinkFail
 * instead.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;

namespace PriviZo.Hyperlink
{
    /// <summary>
    /// 打开文件类型 超链接行为器实现
    /// </summary>
    public class HyperlinkOpenFileController : IHyperlinkController
    {
        /// <summary>
        /// 超链接数据
        /// </summary>
        private IHyperlinkOpenFileData _hyperlinkOpenFileData;

        public IHyperlinkData HyperlinkData { get; set; }

        public System.Action OnHyperlinkStart { get; set; }
        public System.Action OnHyperlinkFail { get; set; }
        public System.Action OnHyperlinkSuccess { get; set; }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SetFocus(IntPtr hWnd);

        public HyperlinkOpenFileController(IHyperlinkData hyperlinkData)
        {
            HyperlinkData = hyperlinkData;
            _hyperlinkOpenFileData = hyperlinkData as IHyperlinkOpenFileData;
        }

        public void HyperlinkInvoke()
        {
            if ( OnHyperlinkStart != null )
                OnHyperlinkStart();
            if ( IsValidity() )
            {
                if ( CheckFilePath(_hyperlinkOpenFileData.FilePath) )
                {
                    // Process.Start can return null when no new process is started, so focus and
                    // Dispose are skipped in that case. An exception thrown here leaves the method
                    // before any success or fail callback runs.
                    Process p = Process.Start(_hyperlinkOpenFileData.FilePath);
                    // Dispose frees only this Process object's handle; the opened program keeps
                    // running.
                    if ( p != null ) { SetFocus(p.MainWindowHandle); p.Dispose(); }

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
            return _hyperlinkOpenFileData != null && !string.IsNullOrEmpty(_hyperlinkOpenFileData.FilePath);
        }

        private bool CheckFilePath(string filepath)
        {
            if ( File.Exists(filepath) || Directory.Exists(filepath) ) { return true; }

            return false;
        }
    }
}
