// Stand-in for the native engine's type declarations: opaque structs that ThisModule.cs and
// norveRix.cs name by pointer. They carry no fields; the stand-in keeps its own objects.

global using AISpline = norveRix.AISpline;
global using Camera = norveRix.Camera;
global using CameraForward = norveRix.CameraForward;
global using CameraManager = norveRix.CameraManager;
global using CameraMouseControlBase = norveRix.CameraMouseControlBase;
global using CrashGuard = norveRix.CrashGuard;
global using DebugLog = norveRix.DebugLog;
global using Font = norveRix.Font;
global using GameTime = norveRix.GameTime;
global using GraphicsManager = norveRix.GraphicsManager;
global using InterpolatingSpline = norveRix.InterpolatingSpline;
global using Model = norveRix.Model;
global using Node = norveRix.Node;
global using NormalRenderer = norveRix.NormalRenderer;
global using SceneGraph = norveRix.SceneGraph;
global using SkyBox = norveRix.SkyBox;
global using SplineEditor = norveRix.SplineEditor;
global using SuspensionAnimator = norveRix.SuspensionAnimator;
global using vec3f = ksMath.vec3f;
global using mat44f = ksMath.mat44f;

/// <summary>
/// Gives engine, runtime and std names a type to point at, so other sources can use them in pointer
/// and signature types. Some names are aliased globally onto empty structs in norveRix and ksMath.
/// The rest are declared here as empty structs or enums, a few with empty nested types. None of
/// these types holds data. Apart from Progress.State and the nested _Initfl enums, each with a
/// single value, the enums have no named values.
/// </summary>
internal struct _EXCEPTION_POINTERS { }
internal struct _GUID { }
internal struct _iobuf { }
internal struct _s__ThrowInfo { }
internal struct ACCamera { }
internal struct AISplinePayload { }
internal struct Animation { }
internal struct AnimationPlayer { internal enum AnimationAddingMode { } }
internal struct CameraForwardYebis { }
internal struct CameraShadowMapped { }
internal struct FBXImporter { }
internal struct GLRenderer { }
internal struct GridElement { }
internal struct HWND__ { }
internal struct im { }
internal struct IModelImporter { }
internal struct IndexBuffer { }
internal struct INIReader { }
internal struct INodeCallbackListener { }
internal struct IVertexBuffer { }
internal struct KN5IO { }
internal struct LanguageSupport { }
internal struct Material { }
internal struct MaterialList { }
internal struct MaterialVar { }
internal struct Mesh { }
internal struct NKUtils { }
internal struct NodeCallback { }
internal struct RayPicker { }
internal struct RenderContext { }
internal struct ResourceStore { }
internal struct SceneGraphCloner { }
internal struct SceneGraphOptimizer { }
internal struct SelectedMesh { }
internal struct Shader { }
internal struct ShaderVariable { }
internal struct SkeletonRenderer { }
internal struct Spline { }
internal struct tagRECT { }
internal struct Texture { }
internal struct TreeBlockGenerator { }
internal struct Trigger { }
internal struct vec2f { }
internal struct vec4f { }
internal struct VideoSettings { }
internal struct WorldMatrixTraverser { }
internal enum TextureConversionMode { }
internal enum DepthMode { }
internal enum eFontAlign { }
internal enum eFontType { }
internal enum eGLPrimitiveType { }
internal static class Progress { internal enum State { Uninitialized } }

namespace norveRix
{
    internal struct AISpline { }
    internal struct Camera { }
    internal struct CameraForward { }
    internal struct CameraManager { }
    internal struct CameraMouseControlBase { }
    internal struct CrashGuard { }
    internal struct DebugLog { }
    internal struct Font { }
    internal struct GameTime { }
    internal struct GraphicsManager { }
    internal struct InterpolatingSpline { }
    internal struct Model { }
    internal struct Node { }
    internal struct NormalRenderer { }
    internal struct SceneGraph { }
    internal struct SkyBox { }
    internal struct SplineEditor { }
    internal struct SuspensionAnimator { }
}

namespace ksMath
{
    internal struct vec3f { }
    internal struct mat44f { }
}

namespace std
{
    internal struct _Container_base0 { }
    internal struct _Fac_node { }
    internal struct _Fac_tidy_reg_t { }
    internal struct _Facet_base { }
    internal struct _Ref_count_base { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct ao { }
    internal struct ap { }
    internal struct aq { }
    internal struct ar { }
    internal struct at { internal struct _Sentry_base { } internal struct sentry { } }
    internal struct au { }
    internal struct av { }
    internal struct aw { }
    internal struct ax { }
    internal struct ay { }
    internal struct az { }
    internal struct ba { }
    internal struct bad_cast { }
    internal struct bb { }
    internal struct bc { }
    internal struct bd { }
    internal struct be { }
    internal struct cn { }
    internal struct codecvt_base { }
    internal struct cp { }
    internal struct cq { }
    internal struct cr { }
    internal struct dc { }
    internal struct dd { }
    internal struct dh { }
    internal struct di { }
    internal struct dk { }
    internal struct dl { }
    internal struct dm { }
    internal struct dn { }
    internal struct dp { }
    internal struct dx { }
    internal struct exception { }
    internal struct fh { }
    internal struct fi { }
    internal struct fj { }
    internal struct fk { }
    internal struct fm { }
    internal struct fp { }
    internal struct fq { internal enum _Initfl { @new } }
    internal struct fr { }
    internal struct fu { internal enum _Initfl { @new } }
    internal struct fv { }
    internal struct fz { }
    internal struct gs { }
    internal struct gu { }
    internal struct hg { }
    internal struct hh { }
    internal struct hi { }
    internal struct hj { }
    internal struct ht { }
    internal struct hy { }
    internal struct hz { }
    internal struct ib { }
    internal struct ios_base { }
    internal struct locale { internal struct _Locimp { } internal struct facet { } internal struct id { } }
    internal struct logic_error { }
    internal struct wstring { }
}
