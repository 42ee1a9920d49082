// A stand-in for the Mogre (Ogre 3D) root, render system, render window and log, for running here:
// the render systems come from the plugins file, StartRendering is the main loop (pumps WinForms
// messages, raises FrameStarted about every 16 ms until QueueEndRendering, with no frame after the
// messages that queued the end); nothing is drawn.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Mogre
{
    public enum LogMessageLevel { LML_TRIVIAL = 1, LML_NORMAL = 2, LML_CRITICAL = 3 }

    public partial class FrameEvent
    {
        /// <summary>Seconds.</summary>
        public float timeSinceLastEvent, timeSinceLastFrame;
    }

    public static partial class FrameListener
    {
        public delegate bool FrameStartedHandler(FrameEvent evt);
    }

    public partial class Root
    {
        private readonly List<RenderSystem> _renderers = new List<RenderSystem>();
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        private TimeSpan? _lastFrame;
        private bool _queuedEnd;
        private int _sceneManagers;

        public static Root Singleton { get; private set; }
        public RenderSystem RenderSystem { get; set; }

        public event FrameListener.FrameStartedHandler FrameStarted;

        /// <summary>Each "Plugin=RenderSystem_Xxx" line of the plugins file offers a render system.</summary>
        public Root(string pluginFileName = "plugins.cfg", string configFileName = "ogre.cfg", string logFileName = "Ogre.log")
        {
            Singleton = this;
            // Only the plugins file is read and no plugin library is loaded: a RenderSystem_ line
            // just adds a render system by name. logFileName is ignored, so no log is created
            // here, whereas Ogre's Root creates a log manager and its default log when none exists
            // yet.
            if (!File.Exists(pluginFileName)) return;
            foreach (var line in File.ReadAllLines(pluginFileName).Select(l => l.Trim()))
            {
                if (!line.StartsWith("Plugin=")) continue;
                var plugin = line.Substring(7).Trim();
                LogManager.Singleton?.LogMessage("Loading plugin " + plugin);
                if (plugin.StartsWith("RenderSystem_")) _renderers.Add(new RenderSystem(plugin));
            }
        }

        public List<RenderSystem> GetAvailableRenderers() => _renderers;

        public RenderWindow Initialise(bool autoCreateWindow, string windowTitle = "OGRE Render Window")
        {
            if (RenderSystem == null) throw new InvalidOperationException("Cannot initialise - no render system has been selected.");
            return autoCreateWindow ? CreateRenderWindow(windowTitle, 800, 600, false) : null;
        }

        /// <summary>
        /// fullScreen is ignored and no window is opened: the window only records its size, or the
        /// control found through the handle.
        /// </summary>
        public RenderWindow CreateRenderWindow(string name, uint width, uint height, bool fullScreen, NameValuePairList miscParams = null) =>
            new RenderWindow(name, width, height, miscParams ?? new NameValuePairList());

        public SceneManager CreateSceneManager(SceneType typeMask) => CreateSceneManager(typeMask, "SceneManagerInstance" + ++_sceneManagers);
        public SceneManager CreateSceneManager(SceneType typeMask, string instanceName) => new SceneManager(instanceName, typeMask);

        public void AddResourceLocation(string name, string locType, string groupName = ResourceGroupManager.DEFAULT_RESOURCE_GROUP_NAME, bool recursive = false) =>
            ResourceGroupManager.Singleton.AddResourceLocation(name, locType, groupName, recursive);

        /// <summary>The next frame then reports no time since the last one.</summary>
        public void ClearEventTimes() => _lastFrame = null;

        /// <summary>Runs frames until QueueEndRendering or a FrameStarted handler returns false.</summary>
        public void StartRendering()
        {
            ClearEventTimes();
            _queuedEnd = false;
            while (!_queuedEnd)
            {
                Application.DoEvents();
                if (_queuedEnd) break; // a closing window queued the end while its messages ran
                var now = _clock.Elapsed;
                float dt = _lastFrame.HasValue ? (float)(now - _lastFrame.Value).TotalSeconds : 0f;
                _lastFrame = now;
                var evt = new FrameEvent { timeSinceLastEvent = dt, timeSinceLastFrame = dt };
                if (FrameStarted != null && FrameStarted.GetInvocationList().Cast<FrameListener.FrameStartedHandler>().Any(h => !h(evt)))
                    break;
                Thread.Sleep(16);
            }
        }

        public void QueueEndRendering() => _queuedEnd = true;
    }

    public partial class ConfigOption
    {
        public string name, currentValue;
        public List<string> possibleValues = new List<string>();
        public bool immutable;
    }

    public partial class RenderSystem
    {
        private readonly Dictionary<string, ConfigOption> _options = new Dictionary<string, ConfigOption>();

        public string Name { get; }

        internal RenderSystem(string name)
        {
            Name = name;
            // Every render system offers just these two options, whichever plugin named it; Ogre's
            // render systems report their own set, such as the video mode.
            _options["FSAA"] = new ConfigOption { name = "FSAA", currentValue = "0", possibleValues = { "0", "2", "4", "8" } };
            _options["VSync"] = new ConfigOption { name = "VSync", currentValue = "No", possibleValues = { "No", "Yes" } };
        }

        public Dictionary<string, ConfigOption> GetConfigOptions() => _options;
    }

    public partial class NameValuePairList : Dictionary<string, string> { }

    /// <summary>Bound to the control whose handle is given as "externalWindowHandle", else of the given size.</summary>
    public partial class RenderWindow
    {
        private readonly Control _control;
        private readonly uint _width, _height;
        private readonly List<Viewport> _viewports = new List<Viewport>();

        public string Name { get; }
        public NameValuePairList MiscParams { get; }
        public uint Width => _control != null ? (uint)_control.ClientSize.Width : _width;
        public uint Height => _control != null ? (uint)_control.ClientSize.Height : _height;
        /// <summary>Triangles drawn in the last frame: the stand-in draws none.</summary>
        public uint TriangleCount => 0;

        internal RenderWindow(string name, uint width, uint height, NameValuePairList misc)
        {
            Name = name;
            MiscParams = misc;
            _width = width;
            _height = height;
            if (misc.TryGetValue("externalWindowHandle", out var handle))
                _control = Control.FromHandle(new IntPtr(long.Parse(handle)));
        }

        public Viewport AddViewport(Camera camera)
        {
            var viewport = new Viewport(this, camera);
            _viewports.Add(viewport);
            camera.Viewport = viewport;
            return viewport;
        }
    }

    /// <summary>Covers the whole window.</summary>
    public partial class Viewport
    {
        public RenderWindow Target { get; }
        public Camera Camera { get; }
        public ColourValue BackgroundColour { get; set; } = ColourValue.Black;

        internal Viewport(RenderWindow target, Camera camera) { Target = target; Camera = camera; }
    }

    public partial class LogManager
    {
        private readonly Dictionary<string, Log> _logs = new Dictionary<string, Log>();

        public static LogManager Singleton { get; private set; }
        public Log DefaultLog { get; private set; }

        public LogManager() { Singleton = this; }

        public Log CreateLog(string name, bool defaultLog = false, bool debuggerOutput = true, bool suppressFileOutput = false)
        {
            // debuggerOutput and suppressFileOutput are ignored: messages reach only MessageLogged
            // handlers, never a file or the debugger, unlike Ogre's logs, which write a file
            // unless file output is suppressed.
            var log = new Log(name);
            _logs.Add(name, log);
            if (defaultLog || DefaultLog == null) DefaultLog = log;
            return log;
        }

        public void LogMessage(string message, LogMessageLevel lml = LogMessageLevel.LML_NORMAL) => DefaultLog?.LogMessage(message, lml);
    }

    public partial class Log
    {
        public delegate void MessageLoggedHandler(string message, LogMessageLevel lml, bool maskDebug, string logName);

        public string Name { get; }
        public event MessageLoggedHandler MessageLogged;

        internal Log(string name) { Name = name; }

        public void LogMessage(string message, LogMessageLevel lml = LogMessageLevel.LML_NORMAL, bool maskDebug = false) =>
            MessageLogged?.Invoke(message, lml, maskDebug, Name);
    }
}
