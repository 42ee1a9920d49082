/*
 * Holds one serializable viewing setup: which scene helpers are visible, the camera direction,
 * distance, angles and centre point, a marker-based selection and default time, and a list of
 * pauses.
 */
using System;
using System.Collections.Generic;

namespace PuttVis3D
{
    [Serializable]
    public class Profile
    {
        public string Name;
        public Boolean MovementPathVisible;
        public Boolean FaceAnglesVisible;
        public Boolean XzPlaneVisible;
        public Boolean YzPlaneVisible;
        public Boolean SwingPlaneVisible;
        public Boolean ImpactSpotVisible;
        public Boolean ShaftLinesVisible;
        public Boolean TranslucentGolfBall;
        public ViewFrom ViewDirection;
        public float DistanceFromOrigin;
        public float HorizontalAngle;
        public float VerticalAngle;
        public float ViewCenterPointX;
        public float ViewCenterPointY;
        public float ViewCenterPointZ;
        public Boolean PatchIfLeftHanded;
        public Boolean ResetViewForEachStroke;
        public MarkerType DefaultTime;
        /// <summary>
        /// Unless overwritten, the selection spans from the Start marker to the End marker.
        /// </summary>
        public MarkerType SelectionStart = MarkerType.Start;
        public MarkerType SelectionEnd = MarkerType.End;
        /// <summary>
        /// Readonly, so the list itself is never replaced and entries are added or removed in
        /// place; each Pause pairs a starting marker with a length.
        /// </summary>
        public readonly List<Pause> ListOfPauses = new List<Pause>(2);
        
        [Serializable]
        public class Pause
        {
            public MarkerType Start;
            public float Length;
        }
    }
}
