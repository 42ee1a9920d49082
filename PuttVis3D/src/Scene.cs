/*
 * Defines a base for scene objects that holds a putter model and an abstract visibility flag. Also
 * defines a swing plane made of two translucent blue boxes under one child node, which starts
 * hidden. When a stroke is loaded, the plane is tilted about the X axis from the Start sample's Y2
 * and Z2 values; per-sample updates leave it unchanged.
 */
using System;

using Mogre;

using PuttVis3D.Data;

namespace PuttVis3D
{
    #region public abstract class BaseSceneObject : ISceneObject

    public abstract class BaseSceneObject : ISceneObject
    {
        public abstract bool Visible { get; set; }

        protected PutterModel _putterModel; 
        public virtual PutterModel PutterModel
        {
            get { return _putterModel; }
            set { _putterModel = value; }
        }
    }

    #endregion public abstract class BaseSceneObject : ISceneObject

    internal class SwingPlane : BaseSceneObject, IAnimableObject
    {
        public SwingPlane(SceneNode parentSceneNode)
        {
            sceneNode_ = parentSceneNode.CreateChildSceneNode();
            var leftCuboid = MeshCreator.CreateColoredCuboid(Utility.UniqueString, "translucentColor25", 500f, 1000f, 1f, ColourValue.Blue);
            var rightCuboid = MeshCreator.CreateColoredCuboid(Utility.UniqueString, "translucentColor25", 300f, 1000f, 1f, ColourValue.Blue);
            // The boxes, 500 and 300 wide, sit side by side at x -250 and 150. Each is rotated a
            // right angle about X.
            Utility.CreateChildSceneNode(sceneNode_, new Vector3(-250f, 0f, 500f),
                new Quaternion(Utility.RightAngle, Vector3.UNIT_X), leftCuboid);
            Utility.CreateChildSceneNode(sceneNode_, new Vector3(150f, 0f, 500f),
                new Quaternion(Utility.RightAngle, Vector3.UNIT_X), rightCuboid);
            Visible = false;
        }

        public override bool Visible
        {
            get
            {
                return visible_;
            }

            set
            {
                visible_ = value;
                sceneNode_.SetVisible(value);
            }
        }

        public void InitializeAnimation(Stroke stroke, Mogre.Animation animation, GetTrackHandle trackHandle)
        {
            var startMarker = stroke.FindMarkedSample(MarkerType.Start);
            // A zero Z2 or a missing Start marker skips the tilt and keeps the current
            // orientation. The angle is atan(Y2/Z2); for example, Y2 equal to Z2 gives 45 degrees.
            if (startMarker != null && 0f != startMarker.Z2)
                sceneNode_.Orientation = new Quaternion(Mogre.Math.ATan(startMarker.Y2 / startMarker.Z2), Vector3.NEGATIVE_UNIT_X);
        }

        public void UpdateAnimation(Sample sample)
        {
        }

        private SceneNode sceneNode_;
        private bool visible_ = true;
    }
}
