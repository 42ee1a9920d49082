/*
 * Objects that build animation tracks for a stroke and then update from each sample, with the
 * delegate handing out track handles.
 */
using Mogre;

namespace PuttVis3D
{
    internal delegate ushort GetTrackHandle();

    internal interface IAnimableObject
    {
        void InitializeAnimation(Stroke stroke, Animation animation, GetTrackHandle trackHandle);
        void UpdateAnimation(Sample sample);
    }
}
