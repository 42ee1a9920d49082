/*
 * Sets up the rendering engine inside a window given by its handle: one root, one generic scene
 * manager, one camera and one viewport, plus the resource locations and the main font. The
 * constructor keeps the order the engine needs. The renderer is chosen and the root initialised
 * before the window is made, locations are added before the group is initialised, and the group is
 * ready before the font loads. Afterwards RenderingLoop blocks in the engine's loop and passes
 * each frame start on through the Frame event. QuitRendering asks that loop to stop.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

using Mogre;


namespace PuttVis3D
{

    public class MogreManager
    {
        private readonly LogManager _logMgr;
        private readonly Log _log;
        private readonly Root _root;
        private readonly SceneManager _sceneMgr;
        private readonly RenderWindow _renderWnd;
        private readonly Camera _camera;
        private readonly Viewport _viewport;

        public delegate void FrameDelegate(float secondsSinceLastFrame);
        /// <summary>
        /// Raised once per frame start with the seconds since the last frame; without subscribers
        /// frames still run.
        /// </summary>
        public event FrameDelegate Frame;

        public SceneManager SceneManager { get { return _sceneMgr; } }

        public Camera Camera { get { return _camera; } }

        public MogreManager(string externalWindowHandle)
        {
            _logMgr = new LogManager();
            _log = _logMgr.CreateLog("log", true, true, true);
            _log.MessageLogged += MessageLogged;

            _root = new Root("plugins.cfg", "", "");

            // The first renderer listed after plugins.cfg is read is taken, with no choice shown;
            // an empty list throws here.
            _root.RenderSystem = _root.GetAvailableRenderers()[0];

            // False keeps the engine from opening its own window, so the window below can be
            // embedded in the external handle.
            _root.Initialise(false);

            var misc = new NameValuePairList();
            // Anti-aliasing level 4 is requested only if the renderer offers that value; otherwise
            // the option is not passed.
            if (_root.RenderSystem.GetConfigOptions()["FSAA"].possibleValues.Contains("4"))
            {
                misc["FSAA"] = "4";
            }
            misc["vsync"] = "yes";
            misc["externalWindowHandle"] = externalWindowHandle;

            _renderWnd = _root.CreateRenderWindow("defaultRenderTarget", 0, 0, false, misc);

            _sceneMgr = _root.CreateSceneManager(SceneType.ST_GENERIC);

            _camera = _sceneMgr.CreateCamera("defaultCamera");
            _camera.AutoAspectRatio = true;

            _viewport = _renderWnd.AddViewport(_camera);
            _viewport.BackgroundColour = ColourValue.Red;

            // global animation settings
            Animation.DefaultInterpolationMode = Animation.InterpolationMode.IM_SPLINE;
            // These are static defaults, so they hold for every animation created afterwards,
            // including the node tracks built by the scene objects.
            Animation.DefaultRotationInterpolationMode = Animation.RotationInterpolationMode.RIM_SPHERICAL;

            // read resources from disk
            var fontPath = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            // The system font directory, so the font definition can find installed TrueType files.
            _root.AddResourceLocation(fontPath, "FileSystem");
            _root.AddResourceLocation("./resources", "FileSystem");
            ResourceGroupManager.Singleton.InitialiseResourceGroup(ResourceGroupManager.DEFAULT_RESOURCE_GROUP_NAME);

            // prepare font
            try
            {
                // A null pointer and a native structured exception both end in the same
                // ResourceException, so callers see one failure type.
                if (null == (FontPtr)FontManager.Singleton.Load("mainFont", ResourceGroupManager.DEFAULT_RESOURCE_GROUP_NAME))
                {
                    throw new ResourceException("Could not load resource for main font.");
                }
            }
            catch (SEHException e)
            {
                throw new ResourceException("Could not load resource for main font.", e);
            }

            var mainFontMaterial = (Material)((Font)(FontPtr)FontManager.Singleton.GetByName("mainFont")).GetMaterial();
            var mainFontMaterialTechnique = mainFontMaterial.GetTechnique(0);
            var mainFontMaterialTechniquePass = mainFontMaterialTechnique.GetPass(0);
            // Depth writing and lighting are switched off on the font's first pass, so text is
            // drawn unlit and leaves no depth behind that could hide later drawing.
            mainFontMaterialTechniquePass.DepthWriteEnabled = false;
            mainFontMaterialTechniquePass.LightingEnabled = false;

            _root.FrameStarted += OnFrameStarted;
        }

        private bool OnFrameStarted(FrameEvent evt)
        {
            if (Frame != null)
            {
                Frame(evt.timeSinceLastFrame);
            }

            // Returning true keeps the rendering loop going; stopping is left to QuitRendering.
            return true;
        }

        private void MessageLogged(string message, LogMessageLevel lml, bool maskDebug, string logName)
        {
        }

        public void RenderingLoop()
        {
            _root.StartRendering();
        }

        public void QuitRendering()
        {
            _root.QueueEndRendering();
        }

        /// <summary>
        /// Works depth first, so every child is emptied before its parent; each child is cast to
        /// SceneNode, so any other node type among the children throws.
        /// </summary>
        public static void RecursivelyDetachAndDestroyAttachedObjects(SceneNode sceneNode)
        {
            foreach (Node child in sceneNode.GetChildIterator())
            {
                RecursivelyDetachAndDestroyAttachedObjects((SceneNode)child);
            }

            // Index 0 is read each time because detaching moves the remaining objects down.
            while (sceneNode.NumAttachedObjects() > 0)
            {
                var movableObject = sceneNode.GetAttachedObject(0);
                sceneNode.DetachObject(movableObject);
                sceneNode.Creator.DestroyMovableObject(movableObject);
            }
        }

        public uint GetLastTriangleCount()
        {
            return _renderWnd.TriangleCount;
        }

        public void ClearEventTimes()
        {
            // Clears the frame event time history the root keeps.
            _root.ClearEventTimes();
        }
    }

}
