// TEMPORARY placeholder declarations owned by the scene helper; delete each as the real file is written.
namespace PuttVis3D
{
    public static partial class Utility { public delegate void ShowErrorMessage(string message); }
    public partial struct TimeRange { }
    public partial class ResourceException : System.Exception { }
    public partial class SphericalCoordinates { }
    public partial class SphericalCameraController { public partial class CameraState { } }
    public partial class VisibilityAnimation { }
    public partial class WorkPlaneXz { }
    public partial class WorkPlaneYz { }
}
