// A stand-in for the Mogre (Ogre 3D) resource system, for running here: resource groups keep their
// locations; initialising a group reads the names its scripts declare ("material Name" lines in
// *.material, "font Name" in *.fontdef, "overlay Name" in *.overlay); locations that do not exist
// are skipped. Fonts, materials and their passes keep their state; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Mogre
{
    public partial class ResourceGroupManager
    {
        public const string DEFAULT_RESOURCE_GROUP_NAME = "General", INTERNAL_RESOURCE_GROUP_NAME = "Internal",
            AUTODETECT_RESOURCE_GROUP_NAME = "Autodetect";

        private static readonly Dictionary<string, string> ScriptKeywords =
            new Dictionary<string, string> { { ".material", "material" }, { ".fontdef", "font" }, { ".overlay", "overlay" } };

        private class Group
        {
            public readonly List<KeyValuePair<string, bool>> Locations = new List<KeyValuePair<string, bool>>();
            public bool Initialised;
        }

        private readonly Dictionary<string, Group> _groups = new Dictionary<string, Group>
            { { DEFAULT_RESOURCE_GROUP_NAME, new Group() }, { INTERNAL_RESOURCE_GROUP_NAME, new Group() } };

        public static ResourceGroupManager Singleton { get; } = new ResourceGroupManager();

        /// <summary>Creates the group on first use.</summary>
        public void AddResourceLocation(string name, string locType, string resGroup = DEFAULT_RESOURCE_GROUP_NAME, bool recursive = false)
        {
            if (!_groups.TryGetValue(resGroup, out var group)) _groups[resGroup] = group = new Group();
            // locType is not read: every location is treated as a folder of the file system, so a
            // Zip location, which Ogre opens as an archive, yields no scripts here.
            group.Locations.Add(new KeyValuePair<string, bool>(name, recursive));
        }

        /// <summary>Declares the resources named in the group's scripts; a second call does nothing.</summary>
        public void InitialiseResourceGroup(string name)
        {
            var group = _groups[name];
            if (group.Initialised) return;
            group.Initialised = true;
            foreach (var location in group.Locations.Where(l => Directory.Exists(l.Key)))
                foreach (var file in Directory.EnumerateFiles(location.Key, "*", location.Value ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                {
                    if (!ScriptKeywords.TryGetValue(Path.GetExtension(file).ToLowerInvariant(), out var keyword)) continue;
                    LogManager.Singleton?.LogMessage("Parsing script " + Path.GetFileName(file));
                    var declaration = new Regex(@"^\s*" + keyword + @"\s+([^\s{]+)");
                    foreach (var match in File.ReadLines(file).Select(l => declaration.Match(l)).Where(m => m.Success))
                    {
                        var resourceName = match.Groups[1].Value;
                        if (keyword == "material") MaterialManager.Singleton.Declare(resourceName, name);
                        else if (keyword == "font") FontManager.Singleton.Declare(resourceName, name);
                        else OverlayManager.Singleton.Declare(resourceName);
                    }
                }
        }

        /// <summary>Forgets the group, its locations and the resources declared in it.</summary>
        public void DestroyResourceGroup(string name)
        {
            _groups.Remove(name);
            MaterialManager.Singleton.RemoveGroup(name);
            FontManager.Singleton.RemoveGroup(name);
        }
    }

    public abstract partial class Resource
    {
        public string Name { get; }
        public string Group { get; }
        public bool IsLoaded { get; private set; }

        protected Resource(string name, string group) { Name = name; Group = group; }

        public virtual void Load() => IsLoaded = true;
        internal abstract ResourcePtr NewPtr();
    }

    /// <summary>One reference to a resource; disposing it releases this reference only.</summary>
    public partial class ResourcePtr : IDisposable
    {
        protected Resource _target;

        internal ResourcePtr(Resource target) { _target = target; }

        public string Name => _target.Name;
        public bool IsNull => _target == null;
        public void Dispose() => _target = null;
    }

    public abstract partial class ResourceManager
    {
        private readonly Dictionary<string, Resource> _resources = new Dictionary<string, Resource>();

        protected abstract Resource Create(string name, string group);

        /// <summary>The first declaration of a name counts.</summary>
        internal void Declare(string name, string group)
        {
            if (!_resources.ContainsKey(name)) _resources[name] = Create(name, group);
        }

        internal void RemoveGroup(string group)
        {
            foreach (var r in _resources.Values.Where(r => r.Group == group).ToList()) _resources.Remove(r.Name);
        }

        public ResourcePtr GetByName(string name) => _resources.TryGetValue(name, out var r) ? r.NewPtr() : null;

        public ResourcePtr Load(string name, string group)
        {
            if (!_resources.TryGetValue(name, out var r))
                throw new SEHException("Cannot locate resource " + name + " in resource group " + group + ".");
            r.Load();
            return r.NewPtr();
        }
    }

    public partial struct FloatRect
    {
        public float left, top, right, bottom;
        public FloatRect(float left, float top, float right, float bottom) { this.left = left; this.top = top; this.right = right; this.bottom = bottom; }
    }

    public partial class Font : Resource
    {
        public struct GlyphInfo
        {
            public uint codePoint;
            public FloatRect uvRect;
            public float aspectRatio;
        }

        /// <summary>The stand-in's glyphs: code points 33 to 166, in 16 columns of the font texture.</summary>
        public const uint FirstCodePoint = 33, LastCodePoint = 166;
        private const float GlyphAspectRatio = 0.5f, Cell = 1f / 16;

        internal Font(string name, string group) : base(name, group) { }

        internal override ResourcePtr NewPtr() => new FontPtr(this);

        /// <summary>Loading makes the font's material "Fonts/" + Name.</summary>
        public override void Load()
        {
            base.Load();
            MaterialManager.Singleton.Declare("Fonts/" + Name, Group);
        }

        public MaterialPtr GetMaterial() => (MaterialPtr)MaterialManager.Singleton.GetByName("Fonts/" + Name);

        public GlyphInfo GetGlyphInfo(uint id)
        {
            if (id < FirstCodePoint || id > LastCodePoint) throw new SEHException("Code point " + id + " not found in font " + Name);
            uint cell = id - FirstCodePoint;
            float left = cell % 16 * Cell, top = cell / 16 * Cell;
            return new GlyphInfo
            {
                codePoint = id,
                uvRect = new FloatRect(left, top, left + Cell * GlyphAspectRatio, top + Cell),
                aspectRatio = GlyphAspectRatio
            };
        }
    }

    public partial class FontPtr : ResourcePtr
    {
        internal FontPtr(Font font) : base(font) { }
        public Font Target => (Font)_target;
        public static explicit operator Font(FontPtr p) => p.Target;
    }

    public partial class FontManager : ResourceManager
    {
        public static FontManager Singleton { get; } = new FontManager();
        protected override Resource Create(string name, string group) => new Font(name, group);
    }

    public partial class Material : Resource
    {
        /// <summary>
        /// Every material has exactly one technique with one pass in its default state, whatever
        /// its script declares, so any other index throws ArgumentOutOfRangeException; Ogre builds
        /// the techniques and passes from the material script.
        /// </summary>
        private readonly List<Technique> _techniques = new List<Technique> { new Technique() };

        internal Material(string name, string group) : base(name, group) { }

        internal override ResourcePtr NewPtr() => new MaterialPtr(this);
        public Technique GetTechnique(ushort index) => _techniques[index];
    }

    public partial class Technique
    {
        private readonly List<Pass> _passes = new List<Pass> { new Pass() };
        public Pass GetPass(ushort index) => _passes[index];
    }

    public partial class Pass
    {
        public bool DepthWriteEnabled { get; set; } = true;
        public bool LightingEnabled { get; set; } = true;
    }

    public partial class MaterialPtr : ResourcePtr
    {
        internal MaterialPtr(Material material) : base(material) { }
        public Material Target => (Material)_target;
        public static explicit operator Material(MaterialPtr p) => p.Target;
    }

    public partial class MaterialManager : ResourceManager
    {
        public static MaterialManager Singleton { get; } = new MaterialManager();
        protected override Resource Create(string name, string group) => new Material(name, group);
    }
}
