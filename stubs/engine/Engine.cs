// Stand-in for the native engine (stubs/engine): the part of the native module class that the
// wrapper calls as NativeModule.X. It holds the engine's handle table, its object model (nodes,
// materials, shader table, lights), the zeroed memory blocks the wrapper reads at fixed offsets,
// and the scene panel's F1/F3/F4 keys. It draws nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using b.Engine;

namespace b.Engine
{
	internal class EngineNode
	{
		public const int NullKind = 0, MeshKind = 1, SkinnedMeshKind = 2;

		public int handle;
		public string name = "";
		public int kind;
		public EngineNode parent;
		public List<EngineNode> children = new List<EngineNode>();
		// Row major, row vectors: the translation is in elements 12..14.
		public float[] matrix = Matrix.Identity();
		public bool active = true;
		public int priority;
		// Model nodes (children of the scene root): the file and its materials and texture data.
		public string fileName;
		public List<EngineMaterial> materials = new List<EngineMaterial>();
		public Dictionary<string, byte[]> textures = new Dictionary<string, byte[]>();
		// Meshes: vertices in the KN5 layout (Kn5Node.VertexStride floats, position first).
		public EngineMaterial material;
		public float[] vertices = new float[0];
		public int[] indices = new int[0];
		public bool castShadows = true, transparent, renderable = true;
		public int lodIn, lodOut;

		public EngineNode Add(EngineNode child)
		{
			child.parent = this;
			children.Add(child);
			return child;
		}

		public IEnumerable<EngineNode> Subtree()
		{
			yield return this;
			foreach (var c in children)
				foreach (var n in c.Subtree())
					yield return n;
		}

		public float[] World() => parent == null ? matrix : Matrix.Multiply(matrix, parent.World());

		// Bounds in world space: x, y, z of the centre and the radius.
		public float[] Bounds()
		{
			int count = vertices.Length / Kn5Node.VertexStride;
			if (count == 0) return new float[4];
			var min = new float[] { float.MaxValue, float.MaxValue, float.MaxValue };
			var max = new float[] { float.MinValue, float.MinValue, float.MinValue };
			for (int i = 0; i < count; i++)
				for (int k = 0; k < 3; k++)
				{
					min[k] = Math.Min(min[k], vertices[i * Kn5Node.VertexStride + k]);
					max[k] = Math.Max(max[k], vertices[i * Kn5Node.VertexStride + k]);
				}
			var centre = new float[] { (min[0] + max[0]) / 2, (min[1] + max[1]) / 2, (min[2] + max[2]) / 2 };
			float radius = 0;
			for (int i = 0; i < count; i++)
			{
				float dx = vertices[i * Kn5Node.VertexStride] - centre[0], dy = vertices[i * Kn5Node.VertexStride + 1] - centre[1], dz = vertices[i * Kn5Node.VertexStride + 2] - centre[2];
				radius = Math.Max(radius, (float)Math.Sqrt(dx * dx + dy * dy + dz * dz));
			}
			var w = World();
			var c = Matrix.Transform(w, centre);
			return new float[] { c[0], c[1], c[2], radius * Matrix.Scale(w) };
		}
	}

	internal class EngineMaterial
	{
		public int handle;
		public string name = "";
		public string shader = "";
		public List<EngineVar> vars = new List<EngineVar>();
		public List<EngineResource> resources = new List<EngineResource>();
	}

	internal class EngineVar
	{
		public string name;
		public float[] value = new float[4];
	}

	internal class EngineResource
	{
		public string slot;
		public string texture = "";
	}

	internal class EngineShader
	{
		public string name;
		public EngineVar[] vars;
		public string[] slots;
	}

	internal class EngineLights
	{
		public float angle = 45, heading, cloudOffset;
		public float[] sun = { 1, 1, 0.95f }, ambient = { 0.4f, 0.4f, 0.45f }, sky = { 0.45f, 0.6f, 0.8f }, fogColor = { 0.7f, 0.75f, 0.8f };
		public float sunMult = 1, ambientMult = 1, skyMult = 1, fogDistance = 5000, fogBlend = 0.5f;
		public float[] shadowBias = new float[3];
		public string ppFilter = "", lightingFile, fogFile;
	}

	internal static class Matrix
	{
		public static float[] Identity() => new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };

		public static float[] Multiply(float[] a, float[] b)
		{
			var r = new float[16];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					for (int k = 0; k < 4; k++)
						r[i * 4 + j] += a[i * 4 + k] * b[k * 4 + j];
			return r;
		}

		public static float[] Transform(float[] m, float[] p) => new float[]
		{
			p[0] * m[0] + p[1] * m[4] + p[2] * m[8] + m[12],
			p[0] * m[1] + p[1] * m[5] + p[2] * m[9] + m[13],
			p[0] * m[2] + p[1] * m[6] + p[2] * m[10] + m[14],
		};

		public static float Distance(float[] a, float[] b) =>
			(float)Math.Sqrt((a[0] - b[0]) * (a[0] - b[0]) + (a[1] - b[1]) * (a[1] - b[1]) + (a[2] - b[2]) * (a[2] - b[2]));

		public static float Scale(float[] m)
		{
			float s = 0;
			for (int i = 0; i < 3; i++)
				s = Math.Max(s, (float)Math.Sqrt(m[i * 4] * m[i * 4] + m[i * 4 + 1] * m[i * 4 + 1] + m[i * 4 + 2] * m[i * 4 + 2]));
			return s;
		}

		// axis 0, 1, 2 = X, Y, Z; degrees.
		public static float[] Rotation(int axis, float degrees)
		{
			float a = degrees * (float)Math.PI / 180, c = (float)Math.Cos(a), s = (float)Math.Sin(a);
			var m = Identity();
			int i = (axis + 1) % 3, j = (axis + 2) % 3;
			m[i * 4 + i] = c;
			m[i * 4 + j] = s;
			m[j * 4 + i] = -s;
			m[j * 4 + j] = c;
			return m;
		}

		// Scaling, then rotation about X, Y and Z, then translation.
		public static float[] Compose(float[] t, float[] r, float[] s)
		{
			var m = Identity();
			m[0] = s[0];
			m[5] = s[1];
			m[10] = s[2];
			for (int axis = 0; axis < 3; axis++)
				m = Multiply(m, Rotation(axis, r[axis]));
			m[12] = t[0];
			m[13] = t[1];
			m[14] = t[2];
			return m;
		}
	}

	// Plain INI files: [SECTION] then KEY=VALUE lines; ';' starts a comment.
	internal class IniFile
	{
		public Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

		public string path;

		public IniFile(string path)
		{
			var section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			// The editor names some files with Windows separators.
			this.path = File.Exists(path) ? path : path.Replace('\\', '/');
			foreach (string raw in File.ReadAllLines(this.path))
			{
				string line = raw.Split(';')[0].Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
					sections[line.Substring(1, line.Length - 2)] = section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				else if (line.Contains("="))
					section[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
			}
		}

		public string Get(string section, string key, string fallback = "") =>
			sections.TryGetValue(section, out var s) && s.TryGetValue(key, out var v) ? v : fallback;

		public float Float(string section, string key, float fallback) =>
			float.TryParse(Get(section, key), NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : fallback;

		public float[] Floats(string section, string key, float[] fallback)
		{
			string v = Get(section, key);
			return v == "" ? fallback : v.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
		}

		public void Set(string section, string key, string value)
		{
			if (!sections.ContainsKey(section))
				sections[section] = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			sections[section][key] = value;
		}

		// Writes the sections back to the file read, in their order.
		public void Save() =>
			File.WriteAllLines(path, sections.SelectMany(s => new[] { "[" + s.Key + "]" }.Concat(s.Value.Select(v => v.Key + "=" + v.Value)).Concat(new[] { "" })));

		public static string Join(IEnumerable<float> values) => string.Join(",", values.Select(x => x.ToString("R", CultureInfo.InvariantCulture)));
	}
}

namespace b
{
	internal partial class ThisModule
	{
		internal static bool areBrokenGlassShowed;

		internal static bool isGridVisible = true;

		internal static bool isCrossVisible;

		internal static bool areBlurredRimsShowed;

		internal static bool isCockpitHR = true;

		internal static readonly List<object> handles = new List<object> { null };

		internal static readonly HashSet<uint> dlcKeys = new HashSet<uint>();

		internal static readonly EngineShader[] shaders =
		{
			Shader("ksPerPixel", "txDiffuse"),
			Shader("ksPerPixelNM", "txDiffuse,txNormal"),
			Shader("ksPerPixelAT", "txDiffuse", "ksAlphaRef=0.5"),
			Shader("ksPerPixelMultiMap", "txDiffuse,txNormal,txMaps", "fresnelC=0.1", "fresnelEXP=5", "fresnelMaxLevel=0.5", "damageZones=0"),
			Shader("ksBrakeDisc", "txDiffuse,txGlow", "glowMult=0"),
			Shader("ksTyres", "txDiffuse,txNormal,txBlur,txDirty", "blurLevel=0", "dirtyLevel=0"),
			Shader("ksWindscreen", "txDiffuse", "damageZones=0"),
			Shader("ksSkyBox", "txDiffuse"),
		};

		// Every shader has the lighting variables first, then its own ones.
		static EngineShader Shader(string name, string slots, params string[] vars)
		{
			var all = new[] { "ksAmbient=0.6", "ksDiffuse=0.6", "ksSpecular=0.9", "ksSpecularEXP=50", "ksEmissive=0" }.Concat(vars);
			return new EngineShader
			{
				name = name,
				slots = slots.Split(','),
				vars = all.Select(v => new EngineVar { name = v.Split('=')[0], value = Enumerable.Repeat(float.Parse(v.Split('=')[1], CultureInfo.InvariantCulture), 4).ToArray() }).ToArray(),
			};
		}

		internal static int addHandle(object o)
		{
			handles.Add(o);
			return handles.Count - 1;
		}

		internal static EngineNode getNode(int handle) => handle > 0 && handle < handles.Count ? handles[handle] as EngineNode : null;

		internal static EngineMaterial getMaterial(int handle) => handle > 0 && handle < handles.Count ? handles[handle] as EngineMaterial : null;

		internal static EngineNode newNode(string name, int kind)
		{
			var n = new EngineNode { name = name, kind = kind };
			n.handle = addHandle(n);
			return n;
		}

		internal static EngineMaterial newMaterial(string name, string shader)
		{
			var m = new EngineMaterial { name = name };
			m.handle = addHandle(m);
			setMaterialShader(m, shader);
			return m;
		}

		// The material takes the shader's variables and texture slots, keeping the values and
		// textures of those whose names it already had.
		internal static void setMaterialShader(EngineMaterial m, string shader)
		{
			var s = shaders.FirstOrDefault(x => x.name == shader) ?? shaders[0];
			m.shader = s.name;
			m.vars = s.vars.Select(v => new EngineVar { name = v.name, value = (m.vars.Find(o => o.name == v.name)?.value ?? v.value).ToArray() }).ToList();
			m.resources = s.slots.Select(slot => new EngineResource { slot = slot, texture = m.resources.Find(o => o.slot == slot)?.texture ?? "" }).ToList();
		}

		internal static unsafe void* allocBlock(int size)
		{
			byte* p = (byte*)Marshal.AllocHGlobal(size);
			for (int i = 0; i < size; i++)
				p[i] = 0;
			return p;
		}

		// +0: the handle of the engine's lights; the F1/F3/F4 keys are read from the application's
		// message queue, whichever control has the focus.
		internal static unsafe GraphicsManager* createGraphicsManager(IntPtr window)
		{
			var g = (GraphicsManager*)allocBlock(64);
			*(int*)g = addHandle(new EngineLights());
			if (keyFilter == null)
				Application.AddMessageFilter(keyFilter = new KeyFilter());
			// Mono's X11 SendKeys takes a key with no entry in this table for the keysym of the same
			// number ({F4} = 115 would arrive as 's'): F1..F12 are given their keysyms (0xFFBE on).
			int[] keysyms = typeof(Form).Assembly.GetType("System.Windows.Forms.X11Keyboard")?.GetField("nonchar_vkey_key", BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null) as int[];
			for (int i = 0; keysyms != null && i < 12; i++)
				keysyms[(int)Keys.F1 + i] = 0xFFBE + i;
			return g;
		}

		static KeyFilter keyFilter;

		class KeyFilter : IMessageFilter
		{
			public bool PreFilterMessage(ref Message m)
			{
				if (m.Msg == 0x100)
				{
					switch ((Keys)(int)m.WParam)
					{
						case Keys.F1: areBlurredRimsShowed = !areBlurredRimsShowed; break;
						case Keys.F3: isCockpitHR = !isCockpitHR; break;
						case Keys.F4: areBrokenGlassShowed = !areBrokenGlassShowed; break;
					}
				}
				return false;
			}
		}

		internal static unsafe EngineLights getLights(GraphicsManager* g) => (EngineLights)handles[*(int*)g];

		// +0 and +4: the root's handle.
		internal static unsafe SceneGraph* createSceneGraph()
		{
			var s = (SceneGraph*)allocBlock(64);
			*(int*)s = *(int*)((byte*)s + 4) = newNode("SCENE_ROOT", EngineNode.NullKind).handle;
			return s;
		}

		// +4 FOV, +8 near, +12 far, +16 position, +28 forward (unit), +108 axis mode.
		internal static unsafe CameraForward* createCamera()
		{
			float* c = (float*)allocBlock(256);
			c[1] = 60f;
			c[2] = 0.1f;
			c[3] = 10000f;
			c[5] = 2f;
			c[6] = -10f;
			c[9] = 1f;
			return (CameraForward*)c;
		}

		// +4 base step, +8 shift factor, +12 ctrl factor.
		internal static unsafe CameraMouseControlBase* createMouseControl()
		{
			var m = (CameraMouseControlBase*)allocBlock(64);
			setCameraMoveSpeedSteps(m, 1f, 10f, 0.1f);
			return m;
		}

		internal static unsafe void setCameraMoveSpeedSteps(CameraMouseControlBase* m, float step, float shift, float ctrl)
		{
			float* f = (float*)m;
			f[1] = step;
			f[2] = shift;
			f[3] = ctrl;
		}

		internal static unsafe void setShadowBias(GraphicsManager* g, float b0, float b1, float b2)
		{
			getLights(g).shadowBias = new[] { b0, b1, b2 };
		}

		internal static void registerDLCKey(uint key)
		{
			dlcKeys.Add(key);
		}

		// A material of 0 applies to every mesh under the scene graph's root.
		internal static void setMeshPropertyForMaterial(int material, int root, norveRix.kMeshProperty prop, float value)
		{
			foreach (var n in getNode(root).Subtree())
			{
				if (n.kind == EngineNode.NullKind || (material != 0 && (n.material == null || n.material.handle != material)))
					continue;
				if (prop == norveRix.kMeshProperty.IS_TRANSPARENT)
					n.transparent = value != 0;
				else if (prop == norveRix.kMeshProperty.PROPERTY_CASTS_SHADOWS)
					n.castShadows = value != 0;
			}
		}

		// The speed in m/s at which a car holding latG of lateral grip goes round a bend of the
		// given radius, the camber's slope adding to the grip: v = sqrt(r * g * (latG + tan(camber))).
		internal static float ksSpeedFromRadius(float radius, float latG, float camberRad)
		{
			double grip = latG + Math.Tan(camberRad);
			return grip <= 0 ? 0f : (float)Math.Sqrt(radius * 9.81 * grip);
		}

		internal static IEnumerable<EngineMaterial> collectMaterials(EngineNode n) => n.Subtree().SelectMany(x => x.materials);
	}
}
