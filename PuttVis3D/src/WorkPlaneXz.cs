using Mogre;

namespace PuttVis3D
{
    /// <summary>
    /// A translucent green panel in the vertical plane through the target line (y = 0), over the
    /// same stretch of X as the swing plane; hidden at start.
    /// </summary>
    internal class WorkPlaneXz : BaseSceneObject
    {
        private readonly SceneNode _sceneNode;
        private bool _visible;

        public WorkPlaneXz(SceneNode parentSceneNode)
        {
            var panel = MeshCreator.CreateColoredCuboid(Utility.UniqueString, "translucentColor25", 800f, 1f, 500f, ColourValue.Green);
            // Centred at x = -100, so it reaches from 500 before impact (toward the hole) to 300
            // behind it, standing on the ground.
            _sceneNode = Utility.CreateChildSceneNode(parentSceneNode, new Vector3(-100f, 0f, 250f), Quaternion.IDENTITY, panel);
            Visible = false;
        }

        public override bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                _sceneNode.SetVisible(value);
            }
        }
    }
}
