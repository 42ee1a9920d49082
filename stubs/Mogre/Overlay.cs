// A stand-in for the Mogre (Ogre 3D) overlays, for running here: the overlays declared in the
// scripts of initialised resource groups keep their visibility; nothing is drawn.
using System.Collections.Generic;

namespace Mogre
{
    public partial class OverlayManager
    {
        private readonly Dictionary<string, Overlay> _overlays = new Dictionary<string, Overlay>();

        public static OverlayManager Singleton { get; } = new OverlayManager();

        internal void Declare(string name)
        {
            if (!_overlays.ContainsKey(name)) _overlays[name] = new Overlay(name);
        }

        /// <summary>Null for a name no script declared.</summary>
        public Overlay GetByName(string name) => _overlays.TryGetValue(name, out var o) ? o : null;
    }

    /// <summary>Hidden until shown.</summary>
    public partial class Overlay
    {
        public string Name { get; }
        public bool IsVisible { get; private set; }

        internal Overlay(string name) { Name = name; }

        public void Show() => IsVisible = true;
        public void Hide() => IsVisible = false;
    }
}
