using Mogre;

namespace PuttVis3D
{
    /// <summary>
    /// A translucent red panel in the vertical plane across the target line at the impact point
    /// (x = 0); hidden at start.
    /// </summary>
    internal class WorkPlaneYz : BaseSceneObject
    {
        private readonly SceneNode _sceneNode;
        private bool _visible;

        public WorkPlaneYz(SceneNode parentSceneNode)
        {
            var panel = MeshCreator.CreateColoredCuboid(Utility.UniqueString, "translucentColor25", 1f, 800f, 500f, ColourValue.Red);
            // Centred on the target line, 400 to each side, standing on the ground.
            _sceneNode = Utility.CreateChildSceneNode(parentSceneNode, new Vector3(0f, 0f, 250f), Quaternion.IDENTITY, panel);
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
