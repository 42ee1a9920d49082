/*
 * Enumerates named viewpoints; Unknown, being first, is the default value.
 */
namespace PuttVis3D
{
    public enum ViewFrom
    {
        Unknown, Top, ToHeel, FromHole, ToToe, ToHole, AlongSwingPlane
    }
}
