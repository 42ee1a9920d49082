/*
 * Lists six movement directions as three opposing pairs.
 */
namespace PuttVis3D
{
    public enum MovementDirection { Left, Right, Up, Down, Forward, Backward }
}
