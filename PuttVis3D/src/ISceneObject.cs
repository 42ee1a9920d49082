/*
 * Scene objects whose visibility can be toggled and whose putter model can be assigned.
 */
using PuttVis3D.Data;

namespace PuttVis3D
{
    internal interface ISceneObject
    {
        bool Visible { get; set; }
        PutterModel PutterModel { get; set; }
    }
}
