/*
 * Holds the single process-wide entry point that runs hyperlinks, created lazily with
 * double-checked locking on _locker. Initialize must be called first: until it sets _initDone,
 * InvokeHyperlink ignores every call. Each invocation builds a fresh controller and calls
 * HyperlinkInvoke on it. The controller comes from the business-layer func if one was given,
 * otherwise from the built-in type mapping.
 */
using System;

namespace PriviZo.Hyperlink
{
    /// <summary>
    /// 超链接插件对外单例模块
    /// </summary>
    public class HyperlinkModule
    {
        private static object _locker = new object();

        private static HyperlinkModule _instance;
        public static HyperlinkModule Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists; the inner one stops two
                // threads that both saw null from each creating an instance.
                if (_instance == null)
                    lock (_locker)
                        if (_instance == null) _instance = new HyperlinkModule();
                return _instance;
            }
        }

        private bool _initDone;

        private HyperlinkModule()
        {
        }

        /// <summary>
        /// Passing null falls back to the built-in controllers; a later call replaces any earlier
        /// func.
        /// </summary>
        public void Initialize(Func<IHyperlinkData, IHyperlinkController> getHyperlinkControllerFunc = null)
        {
            GetHyperlinkControllerFunc = getHyperlinkControllerFunc;
            _initDone = true;
        }

        /// <summary>
        /// 获取由业务层传过来的接收超链接数据的控制器功能方法
        /// </summary>
        private Func<IHyperlinkData, IHyperlinkController> GetHyperlinkControllerFunc;

        /// <summary>
        /// 调用超链接
        /// </summary>
        /// <param name="hyperlinkData">超链接数据</param>
        public void InvokeHyperlink(IHyperlinkData hyperlinkData)
        {
            if ( _initDone && hyperlinkData != null )
            {
                IHyperlinkController controller = null;
                if ( GetHyperlinkControllerFunc != null )
                    controller = GetHyperlinkControllerFunc(hyperlinkData);
                else
                    controller = GetDefaultHyperlinkController(hyperlinkData);

                if ( controller != null ) controller.HyperlinkInvoke();
            }
        }

        /// <summary>
        /// 获取插件内置的超链接控制器
        /// </summary>
        /// <param name="hyperlinkData">超链接数据</param>
        /// <returns></returns>
        private IHyperlinkController GetDefaultHyperlinkController(IHyperlinkData hyperlinkData)
        {
            IHyperlinkController controller = null;
            // Matching is on the concrete data classes, so other implementations of the data
            // interfaces get null and nothing runs. Controllers made here have no callbacks or
            // delegates assigned, so the switch-page one fails its own validity check.
            if ( hyperlinkData is HyperlinkOpenFileData )
            {
                controller = new HyperlinkOpenFileController(hyperlinkData);
            }
            else if ( hyperlinkData is HyperlinkOpenURLData )
            {
                controller = new HyperlinkOpenURLController(hyperlinkData);
            }
            else if ( hyperlinkData is HyperlinkSwitchPageData )
            {
                controller = new HyperlinkSwitchPageController(hyperlinkData);
            }
            else if ( hyperlinkData is HyperlinkNoneData )
            {
                controller = new HyperlinkNoneController(hyperlinkData);
            }

            return controller;
        }
    }
}
