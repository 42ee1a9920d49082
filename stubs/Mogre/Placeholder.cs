namespace Mogre
{
    public partial struct Vector3 { }
    public partial struct Quaternion { }
    public partial struct ColourValue { }
    public partial struct Radian { }
    public partial struct Degree { }
    public partial class SceneNode { }
    public partial class SceneManager { }
    public partial class Animation { }
    public partial class ManualObject { }
    public partial class Camera { }
    public partial class Entity { }
    public partial class FrameEvent { }
    public partial class Log { }
    public partial class LogManager { }
    public enum LogMessageLevel { LML_TRIVIAL = 1, LML_NORMAL = 2, LML_CRITICAL = 3 }
    public partial class MaterialPtr { }
    public partial class MovableObject { }
    public partial class OverlayManager { }
    public partial class RenderWindow { }
    public partial class Root { }
    public partial class Viewport { }
}
namespace Mogre
{
    public partial class ResourceManager { }
    public static partial class Math { }
}
