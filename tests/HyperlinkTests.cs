/*
 * Drives the hyperlink classes through xUnit: listener modes, the module's factory and null
 * handling, each controller kind's outcome, data names and cloning. Watch replaces a controller's
 * callbacks so that each test records them, in order, in _events. Real side effects are checked
 * with shell scripts that leave a ".ran" file beside themselves, which Ran waits for. Tests run
 * one at a time because the module singleton, Camera.main and, in one test, the working folder are
 * shared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using PriviZo.Hyperlink.Events;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// HyperlinkModule.Instance and Camera.main are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PriviZo.Hyperlink.Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so _events starts empty and the constructor runs
    /// before every test.
    /// </summary>
    public class HyperlinkTests
    {
        /// <summary>
        /// Holds the callback names in the order they fired, such as "start" and then "fail".
        /// </summary>
        private readonly List<string> _events = new List<string>();

        public HyperlinkTests()
        {
            // Camera.main is static and is set by the first camera's Awake, so only the first test
            // creates one and later tests reuse it.
            if ( Camera.main == null ) new GameObject("Main Camera").AddComponent<Camera>();
        }

        /// <summary>
        /// Returns the same controller, so a call can chain straight into HyperlinkInvoke.
        /// </summary>
        private T Watch<T>(T controller) where T : IHyperlinkController
        {
            controller.OnHyperlinkStart = () => _events.Add("start");
            controller.OnHyperlinkSuccess = () => _events.Add("success");
            controller.OnHyperlinkFail = () => _events.Add("fail");
            return controller;
        }

        /// <summary>
        /// An executable script that leaves a file beside itself when it runs.
        /// </summary>
        private static string MakeScript(string path = null)
        {
            // A fresh GUID name keeps scripts from colliding; the URL test passes its own path
            // instead.
            path = path ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sh");
            // Creates nested folders such as "http:" when needed, and does nothing if they already
            // exist.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // "$0" is the script's own path, so running it creates the script path with ".ran"
            // appended, which is the file Ran checks for.
            File.WriteAllText(path, "#!/bin/sh\ntouch \"$0.ran\"\n");
            // The script must be executable before it is started, and waiting makes sure chmod has
            // finished first.
            Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }

        private static bool Ran(string script)
        {
            // Polls up to 50 times at 100 ms, about five seconds, because the script may finish
            // after the call that started it has returned.
            for ( int i = 0; i < 50 && !File.Exists(script + ".ran"); i++ ) Thread.Sleep(100);
            return File.Exists(script + ".ran");
        }

        private HyperlinkListener AddListener(HyperlinkListener.InvokeHyperlinkType type, IHyperlinkData data)
        {
            var listener = new GameObject("link").AddComponent<HyperlinkListener>();
            listener.invokeHyperlinkType = type;
            // The listener has data only for its own object; any other object gets null.
            listener.GetHyperlinkDataByObjFunc = obj => obj == listener.gameObject ? data : null;
            return listener;
        }

        [Fact]
        public void ListenerGivesTheMainCameraOneRaycaster()
        {
            AddListener(HyperlinkListener.InvokeHyperlinkType.MouseClick, null);
            AddListener(HyperlinkListener.InvokeHyperlinkType.MouseClick, null);

            // Two listeners still leave only one raycaster on the main camera.
            Assert.Single(Camera.main.gameObject.GetComponents<PhysicsRaycaster>());
        }

        [Fact]
        public void ListenerInvokesInItsModeOnly()
        {
            var invoked = new List<IHyperlinkData>();
            // The factory records data in OnHyperlinkStart, so invoked lists exactly the
            // hyperlinks that actually ran.
            HyperlinkModule.Instance.Initialize(data => new HyperlinkNoneController(data) { OnHyperlinkStart = () => invoked.Add(data) });
            var onClick = new HyperlinkNoneData();
            var onDown = new HyperlinkNoneData();
            var clickListener = AddListener(HyperlinkListener.InvokeHyperlinkType.MouseClick, onClick);
            var downListener = AddListener(HyperlinkListener.InvokeHyperlinkType.MouseDown, onDown);
            var noDataListener = AddListener(HyperlinkListener.InvokeHyperlinkType.MouseClick, null);

            // A down on a click listener, a click on a down listener, and a click on a listener
            // without data must all run nothing.
            clickListener.OnPointerDown(new PointerEventData());
            downListener.OnPointerClick(new PointerEventData());
            noDataListener.OnPointerClick(new PointerEventData());
            Assert.Empty(invoked);

            clickListener.OnPointerClick(new PointerEventData());
            downListener.OnPointerDown(new PointerEventData());
            // Each listener runs once in its own mode, in the order the events were sent.
            Assert.Equal(new IHyperlinkData[] { onClick, onDown }, invoked);
        }

        [Fact]
        public void ModuleWithoutFactoryRunsTheBuiltInController()
        {
            string script = MakeScript();
            // With no factory, the module falls back to its built-in controllers, which actually
            // run the script.
            HyperlinkModule.Instance.Initialize();

            HyperlinkModule.Instance.InvokeHyperlink(new HyperlinkOpenFileData { FilePath = script });

            Assert.True(Ran(script));
        }

        [Fact]
        public void ModuleRunsTheFactorysControllerAndIgnoresNullData()
        {
            var asked = new List<IHyperlinkData>();
            HyperlinkModule.Instance.Initialize(data => { asked.Add(data); return Watch(new HyperlinkNoneController(data)); });
            var none = new HyperlinkNoneData();

            // Null data never reaches the factory and produces no callbacks.
            HyperlinkModule.Instance.InvokeHyperlink(null);
            HyperlinkModule.Instance.InvokeHyperlink(none);

            Assert.Equal(new IHyperlinkData[] { none }, asked);
            // Only the none data produced a start and success pair.
            Assert.Equal(new[] { "start", "success" }, _events);
        }

        [Fact]
        public void OpenFileRunsTheFileThenSucceeds()
        {
            string script = MakeScript();

            Watch(new HyperlinkOpenFileController(new HyperlinkOpenFileData { FilePath = script })).HyperlinkInvoke();

            Assert.True(Ran(script));
            Assert.Equal(new[] { "start", "success" }, _events);
        }

        [Fact]
        public void OpenFileFailsForAMissingOrEmptyPath()
        {
            // Both a random path that does not exist and an empty path start and then fail.
            foreach ( var path in new[] { Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), "" } )
                Watch(new HyperlinkOpenFileController(new HyperlinkOpenFileData { FilePath = path })).HyperlinkInvoke();

            Assert.Equal(new[] { "start", "fail", "start", "fail" }, _events);
        }

        [Fact]
        public void OpenURLFailsForAnEmptyOrMalformedAddress()
        {
            foreach ( var url in new[] { "", "not a url" } )
                Watch(new HyperlinkOpenURLController(new HyperlinkOpenURLData { Url = url })).HyperlinkInvoke();

            Assert.Equal(new[] { "start", "fail", "start", "fail" }, _events);
        }

        [Fact]
        public void OpenURLStartsTheCompletedAddress()
        {
            // Mono runs an executable file whose relative path reads as the address, so each
            // address gets a script in the working folder that shows it was started.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // The test expects "example.com" to be started as an http address, so its script sits
            // under "http:" in the folder.
            string http = MakeScript(Path.Combine(folder, "http:", "example.com"));
            string https = MakeScript(Path.Combine(folder, "https:", "example.org"));
            string workingFolder = Environment.CurrentDirectory;
            // Relative script paths resolve against the working folder, which the finally block
            // restores for the other tests.
            Environment.CurrentDirectory = folder;
            try
            {
                foreach ( var url in new[] { "example.com", "https://example.org" } )
                    Watch(new HyperlinkOpenURLController(new HyperlinkOpenURLData { Url = url })).HyperlinkInvoke();
            }
            finally
            {
                Environment.CurrentDirectory = workingFolder;
            }

            // Both addresses must have started their scripts, and both must have reported success.
            Assert.True(Ran(http) && Ran(https));
            Assert.Equal(new[] { "start", "success", "start", "success" }, _events);
        }

        [Fact]
        public void SwitchPageSwitchesToTheAppsIndex()
        {
            var switched = new List<int>();
            var data = new HyperlinkSwitchPageData { SwitchPageType = HyperlinkSwitchPageType.SwitchTitlePage, PageIndex = 2 };
            // GetPageIndexFunc hands back PageIndex unchanged, so the data alone decides the
            // target.
            var controller = Watch(new HyperlinkSwitchPageController(data) { SwitchPageAction = switched.Add, GetPageIndexFunc = d => d.PageIndex });

            controller.HyperlinkInvoke();
            // -1 makes the second invocation fail without calling SwitchPageAction, so switched
            // holds only 2.
            data.PageIndex = -1;
            controller.HyperlinkInvoke();

            Assert.Equal(new[] { 2 }, switched);
            Assert.Equal(new[] { "start", "success", "start", "fail" }, _events);
        }

        [Fact]
        public void BuiltInSwitchPageControllerFails()
        {
            // With neither SwitchPageAction nor GetPageIndexFunc assigned, the controller starts
            // and then fails.
            Watch(new HyperlinkSwitchPageController(new HyperlinkSwitchPageData { SwitchPageType = HyperlinkSwitchPageType.SwitchFirstPage })).HyperlinkInvoke();

            Assert.Equal(new[] { "start", "fail" }, _events);
        }

        [Fact]
        public void NoneStartsThenSucceeds()
        {
            Watch(new HyperlinkNoneController(new HyperlinkNoneData())).HyperlinkInvoke();

            Assert.Equal(new[] { "start", "success" }, _events);
        }

        [Fact]
        public void HyperlinkNameOfEachKind()
        {
            Assert.Equal("a.txt", new HyperlinkOpenFileData { FilePath = "a.txt" }.HyperlinkName);
            Assert.Equal("example.com", new HyperlinkOpenURLData { Url = "example.com" }.HyperlinkName);
            Assert.Equal("text", new HyperlinkNoneData { NoneStr = "text" }.HyperlinkName);
            Assert.Equal("第一张幻灯片", new HyperlinkSwitchPageData { SwitchPageType = HyperlinkSwitchPageType.SwitchFirstPage }.HyperlinkName);
            Assert.Equal("最后一张幻灯片", new HyperlinkSwitchPageData { SwitchPageType = HyperlinkSwitchPageType.SwitchLastPage }.HyperlinkName);
            Assert.Equal("下一张幻灯片", new HyperlinkSwitchPageData { SwitchPageType = HyperlinkSwitchPageType.SwitchNextPage }.HyperlinkName);
            Assert.Equal("上一张幻灯片", new HyperlinkSwitchPageData { SwitchPageType = HyperlinkSwitchPageType.SwitchPreviousPage }.HyperlinkName);
            // A title-page link's name uses the 1-based slide number, so PageIndex 2 is named with
            // 3.
            Assert.Equal("幻灯片3", new HyperlinkSwitchPageData { SwitchPageType = HyperlinkSwitchPageType.SwitchTitlePage, PageIndex = 2 }.HyperlinkName);
        }

        [Fact]
        public void CloneKeepsTheContentUnderANewId()
        {
            var originals = new IHyperlinkData[]
            {
                new HyperlinkOpenFileData { FilePath = "a.txt" },
                new HyperlinkOpenURLData { Url = "example.com" },
                new HyperlinkNoneData { NoneStr = "text" },
                new HyperlinkSwitchPageData { SwitchPageType = HyperlinkSwitchPageType.SwitchTitlePage, PageIndex = 2 }
            };
            foreach ( var original in originals )
            {
                // Each clone must have the original's type and name but a new HyperlinkId, and it
                // must compare unequal to the original, which still equals itself.
                var clone = original.Clone();

                Assert.IsType(original.GetType(), clone);
                Assert.Equal(original.HyperlinkName, clone.HyperlinkName);
                Assert.NotEqual(original.HyperlinkId, clone.HyperlinkId);
                Assert.NotEqual(original, clone);
                Assert.Equal(original, original);
            }
        }
    }
}
