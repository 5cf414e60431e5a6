using System;

namespace PriviZo.Hyperlink
{
    public partial class HyperlinkOpenURLController
    {
        /// <summary>
        /// 检查网址是否为带主机名的合法http/https网址
        /// </summary>
        private bool CheckURL(string strURL)
        {
            Uri uri;
            return Uri.IsWellFormedUriString(strURL, UriKind.Absolute)
                && Uri.TryCreate(strURL, UriKind.Absolute, out uri)
                && ( uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps )
                && !string.IsNullOrEmpty(uri.Host);
        }
    }
}
