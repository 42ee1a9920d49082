/*
 * Declares a per-frame callback that receives the seconds elapsed since the previous frame.
 */
using Mogre;

namespace PuttVis3D
{
    internal interface IFrameListener
    {
        void OnFrame(float secondsSinceLastFrame);
    }
}
