/*
 * Sets up a camera, then turns each command-line argument of the form "kind:value" into a
 * GameObject named after it, with a HyperlinkListener that fires on click and finds its data in a
 * shared dictionary. Once every listener exists, HyperlinkModule is initialised with
 * CreateController as its factory, and each listener is sent a pointer down and then a click. The
 * callbacks of each controller print lines prefixed with _argument, the name of the listener being
 * driven. Switch-page controllers read the shared _pageIndex through GetPageIndex and move it
 * through SwitchPage, so a "page:next" works from wherever earlier arguments left the deck.
 */
using System;
using System.Collections.Generic;
using PriviZo.Hyperlink.Events;
using UnityEngine;
using UnityEngine.EventSystems;

namespace PriviZo.Hyperlink.Example
{
    /// <summary>
    /// Plays the engine's and the app's part: one clickable object a command-line argument, each
    /// sent a pointer down and then a click, over a deck of five slides that starts on slide 1.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Valid indices run from 0 to 4, shown to the user as slides 1 to 5; GetPageIndex rejects
        /// anything outside that range.
        /// </summary>
        private const int PageCount = 5;

        /// <summary>
        /// Starts at 0, which is slide 1, so a first "page:next" leads to index 1, shown as slide
        /// 2.
        /// </summary>
        private static int _pageIndex;

        /// <summary>
        /// Stays null until the dispatch loop sets it, so Print prefixes every line with the
        /// argument currently being clicked.
        /// </summary>
        private static string _argument;

        public static void Main(string[] args)
        {
            new GameObject("Main Camera").AddComponent<Camera>();

            // An argument with no colon or an unknown kind gets no entry, so its listener's lookup
            // returns null and the listener has no data to invoke.
            var hyperlinkDataByObj = new Dictionary<GameObject, IHyperlinkData>();
            var listeners = new List<HyperlinkListener>();
            // Duplicate arguments still get separate objects and separate dictionary keys, so each
            // one is clicked on its own.
            foreach ( var arg in args )
            {
                var obj = new GameObject(arg);
                var data = ParseHyperlinkData(arg);
                if ( data != null ) hyperlinkDataByObj[obj] = data;

                var listener = obj.AddComponent<HyperlinkListener>();
                // In MouseClick mode the pointer down sent below is ignored, and only the click
                // invokes the hyperlink.
                listener.invokeHyperlinkType = HyperlinkListener.InvokeHyperlinkType.MouseClick;
                listener.GetHyperlinkDataByObjFunc = o =>
                {
                    IHyperlinkData d;
                    return hyperlinkDataByObj.TryGetValue(o, out d) ? d : null;
                };
                listeners.Add(listener);
            }

            // Runs after all listeners are built but before any event is sent, so every click goes
            // through CreateController.
            HyperlinkModule.Instance.Initialize(CreateController);

            foreach ( var listener in listeners )
            {
                // Set before both events, so the lines printed by that listener's controller carry
                // its argument.
                _argument = listener.gameObject.name;
                // Each event goes through Send, so a throwing handler is logged and the remaining
                // listeners are still driven.
                Send(() => listener.OnPointerDown(new PointerEventData()));
                Send(() => listener.OnPointerClick(new PointerEventData()));
            }
        }

        /// <summary>
        /// Sends one pointer event and, as Unity's console does, logs what its handler throws.
        /// </summary>
        private static void Send(Action pointerEvent)
        {
            try
            {
                pointerEvent();
            }
            catch ( Exception e )
            {
                Print(e.GetType().Name + ": " + e.Message);
            }
        }

        private static IHyperlinkData ParseHyperlinkData(string arg)
        {
            int colon = arg.IndexOf(':');
            if ( colon < 0 ) return null;
            string value = arg.Substring(colon + 1);
            switch ( arg.Substring(0, colon) )
            {
                case "file":
                    return new HyperlinkOpenFileData { FilePath = value };
                case "url":
                    return new HyperlinkOpenURLData { Url = value };
                case "none":
                    return new HyperlinkNoneData { NoneStr = value };
                case "page":
                    int number;
                    // A number is read as a 1-based slide: "page:3" gives PageIndex 2, and
                    // "page:0" gives -1, which GetPageIndex later rejects.
                    if ( int.TryParse(value, out number) )
                        return new HyperlinkSwitchPageData { SwitchPageType = HyperlinkSwitchPageType.SwitchTitlePage, PageIndex = number - 1 };
                    switch ( value )
                    {
                        case "first": return new HyperlinkSwitchPageData { SwitchPageType = HyperlinkSwitchPageType.SwitchFirstPage };
                        case "last": return new HyperlinkSwitchPageData { SwitchPageType = HyperlinkSwitchPageType.SwitchLastPage };
                        case "next": return new HyperlinkSwitchPageData { SwitchPageType = HyperlinkSwitchPageType.SwitchNextPage };
                        case "previous": return new HyperlinkSwitchPageData { SwitchPageType = HyperlinkSwitchPageType.SwitchPreviousPage };
                    }
                    // An unknown page word such as "page:foo" gives null, leaving the object
                    // without data.
                    return null;
            }
            return null;
        }

        /// <summary>
        /// The app's controller factory: the controller for the data's kind, with its callbacks.
        /// </summary>
        private static IHyperlinkController CreateController(IHyperlinkData data)
        {
            IHyperlinkController controller;
            // Any data that matches none of the three kinds, including none data, falls through to
            // HyperlinkNoneController.
            if ( data is IHyperlinkOpenFileData )
                controller = new HyperlinkOpenFileController(data);
            else if ( data is IHyperlinkOpenURLData )
                controller = new HyperlinkOpenURLController(data);
            else if ( data is IHyperlinkSwitchPageData )
                controller = new HyperlinkSwitchPageController(data) { SwitchPageAction = SwitchPage, GetPageIndexFunc = GetPageIndex };
            else
                controller = new HyperlinkNoneController(data);

            // The callbacks are attached here for every kind, so each invocation prints start and
            // then success or fail under the data's HyperlinkName.
            controller.OnHyperlinkStart = () => Print(data.HyperlinkName + " start");
            controller.OnHyperlinkSuccess = () => Print(data.HyperlinkName + " success");
            controller.OnHyperlinkFail = () => Print(data.HyperlinkName + " fail");
            return controller;
        }

        /// <summary>
        /// The slide the hyperlink points to, or -1 where there is none.
        /// </summary>
        private static int GetPageIndex(IHyperlinkSwitchPageData data)
        {
            int index;
            switch ( data.SwitchPageType )
            {
                case HyperlinkSwitchPageType.SwitchFirstPage: index = 0; break;
                case HyperlinkSwitchPageType.SwitchLastPage: index = PageCount - 1; break;
                case HyperlinkSwitchPageType.SwitchNextPage: index = _pageIndex + 1; break;
                case HyperlinkSwitchPageType.SwitchPreviousPage: index = _pageIndex - 1; break;
                case HyperlinkSwitchPageType.SwitchTitlePage: index = data.PageIndex; break;
                default: index = -1; break;
            }
            // Out-of-range targets become -1: on slide 5 (_pageIndex 4), next gives 5 and thus -1,
            // and on slide 1, previous gives -1.
            return index >= 0 && index < PageCount ? index : -1;
        }

        private static void SwitchPage(int index)
        {
            // Stores the new index so that later next and previous links count from it; the
            // printed slide number is index + 1.
            _pageIndex = index;
            Print(string.Format("slide {0} of {1}", index + 1, PageCount));
        }

        private static void Print(string text)
        {
            Console.WriteLine(_argument + ": " + text);
        }
    }
}
