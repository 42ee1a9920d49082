// A stand-in for the Mogre (Ogre 3D) scene graph, for running here: scene manager, nodes with
// their transforms, entities, manual objects (keeping their vertices and indices), lights and the
// camera keep their state; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mogre
{
    public enum SceneType { ST_GENERIC = 1 }
    public enum PolygonMode { PM_POINTS = 1, PM_WIREFRAME = 2, PM_SOLID = 3 }
    public enum ProjectionType { PT_ORTHOGRAPHIC, PT_PERSPECTIVE }

    public partial class RenderOperation
    {
        public enum OperationTypes { OT_POINT_LIST = 1, OT_LINE_LIST, OT_LINE_STRIP, OT_TRIANGLE_LIST, OT_TRIANGLE_STRIP, OT_TRIANGLE_FAN }
    }

    /// <summary>A transform (position, orientation, scale) relative to the parent node.</summary>
    public partial class Node
    {
        private readonly List<Node> _children = new List<Node>();
        private Vector3 _scale = Vector3.UNIT_SCALE;

        public string Name { get; }
        public Node Parent { get; private set; }
        /// <summary>
        /// Only the transform relative to the parent is kept; nothing combines it with the parents'
        /// transforms into a world position or orientation as Ogre's nodes do.
        /// </summary>
        public Vector3 Position { get; set; } = Vector3.ZERO;
        public Quaternion Orientation { get; set; } = Quaternion.IDENTITY;

        protected Node(string name) { Name = name; }

        public Vector3 GetScale() => _scale;
        public void SetScale(Vector3 scale) => _scale = scale;
        public void SetScale(float x, float y, float z) => _scale = new Vector3(x, y, z);
        /// <summary>Multiplies the current scale.</summary>
        public void Scale(Vector3 scale) => _scale *= scale;

        public void Translate(float x, float y, float z) => Position += new Vector3(x, y, z);

        public void AddChild(Node child)
        {
            if (child.Parent != null)
                throw new InvalidOperationException("Node '" + child.Name + "' already was a child of '" + child.Parent.Name + "'.");
            child.Parent = this;
            _children.Add(child);
        }

        public void RemoveChild(Node child)
        {
            if (_children.Remove(child)) child.Parent = null;
        }

        public void RemoveAllChildren()
        {
            foreach (var c in _children) c.Parent = null;
            _children.Clear();
        }

        public ushort NumChildren() => (ushort)_children.Count;
        public Node GetChild(ushort index) => _children[index];
        /// <summary>A snapshot, so the children may change while it is iterated.</summary>
        public IEnumerable<Node> GetChildIterator() => _children.ToArray();
    }

    public partial class SceneNode : Node
    {
        private readonly List<MovableObject> _objects = new List<MovableObject>();

        public SceneManager Creator { get; }

        internal SceneNode(SceneManager creator, string name) : base(name) { Creator = creator; }

        public void AttachObject(MovableObject obj)
        {
            if (obj.ParentSceneNode != null)
                throw new InvalidOperationException("Object '" + obj.Name + "' is already attached to '" + obj.ParentSceneNode.Name + "'.");
            obj.ParentSceneNode = this;
            _objects.Add(obj);
        }

        public ushort NumAttachedObjects() => (ushort)_objects.Count;
        public MovableObject GetAttachedObject(ushort index) => _objects[index];

        public void DetachObject(MovableObject obj)
        {
            if (_objects.Remove(obj)) obj.ParentSceneNode = null;
        }

        public void DetachAllObjects()
        {
            foreach (var o in _objects) o.ParentSceneNode = null;
            _objects.Clear();
        }

        public SceneNode CreateChildSceneNode() => CreateChildSceneNode(Vector3.ZERO, Quaternion.IDENTITY);

        public SceneNode CreateChildSceneNode(Vector3 translate, Quaternion rotate)
        {
            var node = Creator.CreateSceneNode();
            node.Position = translate;
            node.Orientation = rotate;
            AddChild(node);
            return node;
        }

        /// <summary>Sets the visibility of the attached objects, and with cascade of all below.</summary>
        public void SetVisible(bool visible, bool cascade = true)
        {
            foreach (var o in _objects) o.Visible = visible;
            if (cascade)
                foreach (SceneNode c in GetChildIterator()) c.SetVisible(visible, true);
        }

        /// <summary>Removes all descendants; their objects are detached (not destroyed).</summary>
        public void RemoveAndDestroyAllChildren()
        {
            foreach (SceneNode c in GetChildIterator())
            {
                c.RemoveAndDestroyAllChildren();
                c.DetachAllObjects();
            }
            RemoveAllChildren();
        }
    }

    public partial class SceneManager
    {
        public enum PrefabType { PT_PLANE, PT_CUBE, PT_SPHERE }

        private readonly Dictionary<string, MovableObject> _objects = new Dictionary<string, MovableObject>();
        private readonly Dictionary<string, Animation> _animations = new Dictionary<string, Animation>();
        private readonly Dictionary<string, AnimationState> _animationStates = new Dictionary<string, AnimationState>();
        private int _nextId;

        public string Name { get; }
        public SceneType Type { get; }
        public SceneNode RootSceneNode { get; }
        public ColourValue AmbientLight { get; set; } = ColourValue.Black;
        public bool SkyDomeEnabled { get; private set; }
        public string SkyDomeMaterialName { get; private set; }
        public Quaternion SkyDomeOrientation { get; private set; }

        internal SceneManager(string name, SceneType type)
        {
            Name = name;
            Type = type;
            RootSceneNode = new SceneNode(this, "Ogre/SceneRoot");
        }

        private string AutoName(string prefix) => prefix + _nextId++;

        private T Register<T>(T obj) where T : MovableObject
        {
            // All movable objects share one name table here, so a camera and an entity with the
            // same name clash with an ArgumentException; Ogre keeps a separate table for each kind
            // of object.
            _objects.Add(obj.Name, obj);
            obj.Creator = this;
            return obj;
        }

        public SceneNode CreateSceneNode() => new SceneNode(this, AutoName("Unnamed_"));

        public Entity CreateEntity(string meshName) => CreateEntity(AutoName("Ogre/MO"), meshName);
        /// <summary>
        /// The mesh is neither looked up nor loaded, so an unknown mesh name still gives an entity,
        /// where Ogre throws when it cannot find the mesh.
        /// </summary>
        public Entity CreateEntity(string entityName, string meshName, string groupName = ResourceGroupManager.AUTODETECT_RESOURCE_GROUP_NAME) =>
            Register(new Entity(entityName, meshName, groupName, 1f));

        /// <summary>The prefabs are a 100 x 100 plane in xy, a cube of side 100 and a sphere of radius 50.</summary>
        public Entity CreateEntity(PrefabType type) =>
            Register(new Entity(AutoName("Ogre/MO"), "Prefab_" + type.ToString().Substring(3), ResourceGroupManager.INTERNAL_RESOURCE_GROUP_NAME,
                type == PrefabType.PT_PLANE ? 70.71f : type == PrefabType.PT_CUBE ? 86.6f : 50));

        public Light CreateLight() => Register(new Light(AutoName("Ogre/MO")));
        public Camera CreateCamera(string name) => Register(new Camera(name));

        public bool HasManualObject(string name) => _objects.TryGetValue(name, out var o) && o is ManualObject;
        public void DestroyManualObject(string name) => DestroyMovableObject(_objects[name]);
        public void DestroyEntity(Entity entity) => DestroyMovableObject(entity);

        public void DestroyMovableObject(MovableObject obj)
        {
            obj.ParentSceneNode?.DetachObject(obj);
            if (_objects.TryGetValue(obj.Name, out var o) && o == obj) _objects.Remove(obj.Name);
        }

        public void SetSkyDome(bool enable, string materialName, float curvature, float tiling, float distance, bool drawFirst, Quaternion orientation)
        {
            // Only enable, the material name and the orientation are kept: curvature, tiling,
            // distance and drawFirst are ignored and no dome is built. The material is not looked
            // up either, where Ogre throws if it does not exist.
            SkyDomeEnabled = enable;
            SkyDomeMaterialName = materialName;
            SkyDomeOrientation = orientation;
        }

        public Animation CreateAnimation(string name, float length)
        {
            var animation = new Animation(name, length);
            _animations.Add(name, animation);
            return animation;
        }

        public AnimationState CreateAnimationState(string animName)
        {
            var state = new AnimationState(_animations[animName]);
            _animationStates.Add(animName, state);
            return state;
        }

        public bool HasAnimationState(string name) => _animationStates.ContainsKey(name);
        public AnimationState GetAnimationState(string name) => _animationStates[name];
        public void DestroyAnimationState(string name) => _animationStates.Remove(name);

        /// <summary>Removes all nodes below the root, all objects except cameras, all animations.</summary>
        public void ClearScene()
        {
            foreach (var o in _objects.Values.Where(o => !(o is Camera)).ToList()) DestroyMovableObject(o);
            RootSceneNode.RemoveAndDestroyAllChildren();
            RootSceneNode.DetachAllObjects();
            _animationStates.Clear();
            _animations.Clear();
            SkyDomeEnabled = false;
        }
    }

    public partial class MovableObject
    {
        public string Name { get; }
        public SceneManager Creator { get; internal set; }
        public SceneNode ParentSceneNode { get; internal set; }
        public virtual bool Visible { get; set; } = true;
        /// <summary>50 is the main render queue.</summary>
        public byte RenderQueueGroup { get; set; } = 50;

        protected MovableObject(string name) { Name = name; }
    }

    public partial class Entity : MovableObject
    {
        public string MeshName { get; }
        public string MeshGroup { get; }
        /// <summary>
        /// Every entity starts with this one material name; Ogre's entities take their materials
        /// from the submeshes of their mesh.
        /// </summary>
        public string MaterialName { get; private set; } = "BaseWhite";
        /// <summary>Mesh files are not read here: a mesh counts as unit size, prefabs have their own size.</summary>
        public float BoundingRadius { get; }

        internal Entity(string name, string meshName, string group, float boundingRadius) : base(name)
        {
            MeshName = meshName;
            MeshGroup = group;
            BoundingRadius = boundingRadius;
        }

        public void SetMaterialName(string name, string groupName = ResourceGroupManager.AUTODETECT_RESOURCE_GROUP_NAME) => MaterialName = name;
        public void SetMaterial(MaterialPtr material) => MaterialName = material.Name;
    }

    /// <summary>Geometry given vertex by vertex, kept in sections (one per Begin/End).</summary>
    public partial class ManualObject : MovableObject, IDisposable
    {
        public struct Vertex
        {
            public Vector3 Position, Normal;
            public ColourValue Colour;
            public float U, V;
        }

        private readonly List<ManualObjectSection> _sections = new List<ManualObjectSection>();
        private ManualObjectSection _current;

        public ManualObject(string name) : base(name) { }

        /// <summary>An object made with new is destroyed by its owner: detached, its geometry dropped.</summary>
        public void Dispose()
        {
            ParentSceneNode?.DetachObject(this);
            _sections.Clear();
        }

        public uint NumSections => (uint)_sections.Count;
        public ManualObjectSection GetSection(uint index) => _sections[(int)index];

        public void Begin(string materialName, RenderOperation.OperationTypes opType = RenderOperation.OperationTypes.OT_TRIANGLE_LIST,
                          string groupName = ResourceGroupManager.DEFAULT_RESOURCE_GROUP_NAME)
        {
            if (_current != null) throw new InvalidOperationException("You cannot call begin() again until after you call end()");
            _current = new ManualObjectSection(this, materialName, opType);
            _sections.Add(_current);
        }

        /// <summary>Starts a new vertex, carrying over the other attributes of the previous one.</summary>
        public void Position(Vector3 pos)
        {
            var list = _current.Vertices;
            var v = list.Count > 0 ? list[list.Count - 1] : new Vertex { Colour = ColourValue.White };
            v.Position = pos;
            list.Add(v);
        }

        public void Position(float x, float y, float z) => Position(new Vector3(x, y, z));
        public void Normal(Vector3 n) => Change(v => { v.Normal = n; return v; });
        public void Colour(ColourValue c) => Change(v => { v.Colour = c; return v; });
        public void TextureCoord(float u, float v) => Change(x => { x.U = u; x.V = v; return x; });

        private void Change(Func<Vertex, Vertex> f)
        {
            var list = _current.Vertices;
            list[list.Count - 1] = f(list[list.Count - 1]);
        }

        public void Index(uint idx) => _current.Indices.Add(idx);
        public void Triangle(uint i1, uint i2, uint i3) { Index(i1); Index(i2); Index(i3); }
        public void Quad(uint i1, uint i2, uint i3, uint i4) { Triangle(i1, i2, i3); Triangle(i3, i4, i1); }

        /// <summary>Ends the section; a section without vertices is dropped.</summary>
        public ManualObjectSection End()
        {
            var section = _current;
            _current = null;
            if (section.Vertices.Count > 0) return section;
            _sections.Remove(section);
            return null;
        }
    }

    public partial class ManualObjectSection
    {
        public ManualObject Parent { get; }
        public string MaterialName { get; private set; }
        public RenderOperation.OperationTypes OperationType { get; }
        public readonly List<ManualObject.Vertex> Vertices = new List<ManualObject.Vertex>();
        public readonly List<uint> Indices = new List<uint>();

        internal ManualObjectSection(ManualObject parent, string materialName, RenderOperation.OperationTypes opType)
        {
            Parent = parent;
            MaterialName = materialName;
            OperationType = opType;
        }

        public void SetMaterialName(string name, string groupName = ResourceGroupManager.AUTODETECT_RESOURCE_GROUP_NAME) => MaterialName = name;
    }

    public partial class Light : MovableObject
    {
        public enum LightTypes { LT_POINT, LT_DIRECTIONAL, LT_SPOTLIGHT }

        public LightTypes Type { get; set; } = LightTypes.LT_POINT;
        public ColourValue DiffuseColour { get; set; } = ColourValue.White;
        public ColourValue SpecularColour { get; set; } = ColourValue.Black;

        internal Light(string name) : base(name) { }
    }

    public partial class Camera : MovableObject
    {
        public bool AutoAspectRatio { get; set; }
        public float NearClipDistance { get; set; } = 100f;
        public float FarClipDistance { get; set; } = 100000f;
        public PolygonMode PolygonMode { get; set; } = PolygonMode.PM_SOLID;
        public ProjectionType ProjectionType { get; set; } = ProjectionType.PT_PERSPECTIVE;
        public Viewport Viewport { get; internal set; }

        internal Camera(string name) : base(name) { }
    }
}
