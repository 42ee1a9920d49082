/*
 * Builds the static floor of the scene once, in the constructor, hanging every piece directly off
 * the root node: a grid plane, a grass strip, two thin axis strips and the velneDex mesh. Each
 * piece takes its render queue from its own constructor argument. Only the velneDex node is kept,
 * because SetLeftHanded moves and turns it after construction; the other pieces stay where the
 * constructor puts them.
 */
using System;
using Mogre;

namespace PuttVis3D
{
    /// <summary>
    /// Static scene floor: a large grid plane, a grass strip, the X and Y axis lines and the
    /// velneDex mesh, each on its own render queue so their draw order is set by the caller.
    /// </summary>
    class Bottom
    {
        /// <summary>
        /// Assigned in the constructor before the closing SetLeftHanded call, which would otherwise
        /// find it null.
        /// </summary>
        private SceneNode _velneDexNode;

        public Bottom(SceneManager sm, byte gridZOrder, byte grassZOrder, byte xAxisZOrder, byte yAxisZOrder, byte arrowZOrder, byte arrowTextZOrder)
        {
            {
                var plane = sm.CreateEntity(SceneManager.PrefabType.PT_PLANE);
                plane.SetMaterial(BottomMaterial);
                plane.RenderQueueGroup = gridZOrder;

                var node = sm.RootSceneNode.CreateChildSceneNode();
                // A uniform scale of 400 stretches the prefab plane over the whole floor; its
                // material comes from the "bottom" lookup below.
                node.Scale(new Vector3(400));
                node.AttachObject(plane);
            }

            {
                var plane = sm.CreateEntity(SceneManager.PrefabType.PT_PLANE);
                plane.SetMaterialName("grass");
                plane.RenderQueueGroup = grassZOrder;

                var node = sm.RootSceneNode.CreateChildSceneNode();
                // Shifted 19400 units along negative X and stretched 200 times along X but only 4
                // along Y, giving a long narrow strip.
                node.Translate(-194 * 100, 0, 0);
                node.Scale(new Vector3(200, 4, 1));
                node.AttachObject(plane);
            }

            {
                var plane = sm.CreateEntity(SceneManager.PrefabType.PT_PLANE);
                var plane2 = sm.CreateEntity(SceneManager.PrefabType.PT_PLANE);
                plane.SetMaterialName("coordX");
                plane2.SetMaterialName("coordY");
                plane.RenderQueueGroup = xAxisZOrder;
                plane2.RenderQueueGroup = yAxisZOrder;

                var node = sm.RootSceneNode.CreateChildSceneNode();
                var node2 = sm.RootSceneNode.CreateChildSceneNode();
                node.AttachObject(plane);
                node2.AttachObject(plane2);
                // The same prefab is squashed to 0.04 on one axis and stretched 200 on the other,
                // so one strip lies along X and the other along Y, both through the origin.
                node.Scale(new Vector3(200, 0.04f, 1));
                node2.Scale(new Vector3(0.04f, 200, 1));
            }

            {
                var entity = sm.CreateEntity("velneDex.mesh");
                entity.RenderQueueGroup = arrowZOrder;
                _velneDexNode = sm.RootSceneNode.CreateChildSceneNode();
                _velneDexNode.AttachObject(entity);
                
                _velneDexNode.SetScale(0.6f, 0.6f, 0.6f);
            }

            SetLeftHanded(false);
        }

        private static MaterialPtr BottomMaterial
        {
            get
            {
                return (MaterialPtr)MaterialManager.Singleton.GetByName("bottom");
            }
        }

        public void SetLeftHanded(bool isLeftHanded)
        {
            // For right-handers the mesh sits at (360, 330, 0) with no turn; for left-handers it
            // moves to (360, -330, 0) and turns half a circle about Z.
            _velneDexNode.Position = new Vector3(360, (isLeftHanded ? -1 : 1) * 330, 0.0f);
            _velneDexNode.Orientation = new Quaternion(new Radian(isLeftHanded ? (float)System.Math.PI : 0), Vector3.UNIT_Z);
        }
    }
}
