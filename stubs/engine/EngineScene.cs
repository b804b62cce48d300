// Stand-in for the native engine (stubs/engine): its scene work. FBX import (through FbxReader),
// KN5 write and read (through Kn5File), the persistence .ini beside a model, the hierarchy .knh,
// picking against mesh bounds, the camera's look-at, node collapse and reorder, dashboard gauge
// needles, textures, FBX animation stacks, and the lighting and fog .ini files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using b.Engine;

namespace b
{
	internal partial class ThisModule
	{
		internal static readonly List<string> animations = new List<string>();

		static readonly Dictionary<EngineNode, float[]> gaugeBase = new Dictionary<EngineNode, float[]>();

		internal static unsafe EngineNode getRoot(SceneGraph* s) => getNode(*(int*)((byte*)s + 4));

		internal static EngineNode findNode(EngineNode root, string name) => root.Subtree().FirstOrDefault(n => n.name == name);

		// Every model is a child of the root named after its file.
		static unsafe EngineNode addModel(SceneGraph* s, string file)
		{
			var model = newNode(Path.GetFileName(file), EngineNode.NullKind);
			model.fileName = Path.GetFullPath(file);
			return getRoot(s).Add(model);
		}

		internal static unsafe uint loadFBX(SceneGraph* s, string file)
		{
			var scene = FbxReader.Load(file);
			var model = addModel(s, file);
			var materials = new Dictionary<FbxMaterial, EngineMaterial>();
			foreach (var m in scene.Materials)
			{
				var em = newMaterial(m.Name, m.Textures.ContainsKey("txNormal") ? "ksPerPixelNM" : "ksPerPixel");
				foreach (var r in em.resources)
					if (m.Textures.TryGetValue(r.slot, out var t))
						r.texture = t.FileName;
				materials[m] = em;
				model.materials.Add(em);
			}
			foreach (var m in scene.Models.Where(x => x.Parent == null))
				model.Add(fromFbx(m, model, materials));
			return (uint)scene.Materials.Count;
		}

		static EngineNode fromFbx(FbxModel m, EngineNode model, Dictionary<FbxMaterial, EngineMaterial> materials)
		{
			bool mesh = m.Kind == "Mesh" || m.Vertices.Length > 0;
			var n = newNode(m.Name, !mesh ? EngineNode.NullKind : m.Skinned ? EngineNode.SkinnedMeshKind : EngineNode.MeshKind);
			n.matrix = Matrix.Compose(m.Translation, m.Rotation, m.Scaling);
			if (mesh)
			{
				n.vertices = new float[m.Vertices.Length / 3 * Kn5Node.VertexStride];
				for (int i = 0; i < m.Vertices.Length / 3; i++)
					Array.Copy(m.Vertices, i * 3, n.vertices, i * Kn5Node.VertexStride, 3);
				n.indices = m.Indices;
				n.material = m.Materials.Count > 0 ? materials[m.Materials[0]] : model.materials.Find(x => x.name == "DEFAULT");
				if (n.material == null)
					model.materials.Add(n.material = newMaterial("DEFAULT", "ksPerPixel"));
			}
			foreach (var c in m.Children)
				n.Add(fromFbx(c, model, materials));
			return n;
		}

		// One KN5 root named after the file holds every model's nodes; the transforms of the
		// model nodes and of meshes are baked into what lies below them.
		internal static unsafe void saveKN5(SceneGraph* s, string file, bool saveTextures)
		{
			var root = getRoot(s);
			var materials = collectMaterials(root).ToList();
			var kn5 = new Kn5Model { Root = new Kn5Node { Name = Path.GetFileName(file) } };
			foreach (var m in materials)
				kn5.Materials.Add(new Kn5Material
				{
					Name = m.name,
					Shader = m.shader,
					Vars = m.vars.Select(v => new Kn5MaterialVar { Name = v.name, Value = v.value[0], Vec2 = v.value.Take(2).ToArray(), Vec3 = v.value.Take(3).ToArray(), Vec4 = v.value.ToArray() }).ToList(),
					Mappings = m.resources.Where(r => r.texture != "").Select((r, i) => new Kn5TextureMapping { Slot = r.slot, Texture = r.texture, Index = i }).ToList(),
				});
			foreach (var model in root.children)
			{
				foreach (var name in model.materials.SelectMany(m => m.resources).Select(r => r.texture).Where(t => t != "").Distinct())
					if (!kn5.Textures.Exists(t => t.Name == name))
						kn5.Textures.Add(new Kn5Texture { Name = name, Data = saveTextures ? textureData(model, name) ?? new byte[0] : new byte[0] });
				foreach (var c in model.children)
					kn5.Root.Children.Add(toKn5(c, model.matrix, materials));
			}
			Kn5File.Write(file, kn5);
		}

		static byte[] textureData(EngineNode model, string name)
		{
			if (model.textures.TryGetValue(name, out var data))
				return data;
			// A texture is looked for in the model's "texture" folder, then beside the model.
			string path = Path.Combine(Path.GetDirectoryName(model.fileName), "texture", name);
			if (!File.Exists(path))
				path = Path.Combine(Path.GetDirectoryName(model.fileName), name);
			return File.Exists(path) ? File.ReadAllBytes(path) : null;
		}

		static Kn5Node toKn5(EngineNode n, float[] bake, List<EngineMaterial> materials)
		{
			var m = Matrix.Multiply(n.matrix, bake);
			var k = new Kn5Node { Name = n.name, Active = n.active };
			if (n.kind == EngineNode.NullKind)
			{
				k.Matrix = m;
				m = Matrix.Identity();
			}
			else
			{
				k.Class = n.kind == EngineNode.MeshKind ? Kn5Node.MeshClass : Kn5Node.SkinnedMeshClass;
				k.Vertices = (float[])n.vertices.Clone();
				var rotation = (float[])m.Clone();
				rotation[12] = rotation[13] = rotation[14] = 0;
				for (int i = 0; i < k.Vertices.Length; i += Kn5Node.VertexStride)
				{
					Array.Copy(Matrix.Transform(m, k.Vertices.Skip(i).Take(3).ToArray()), 0, k.Vertices, i, 3);
					Array.Copy(Matrix.Transform(rotation, k.Vertices.Skip(i + 3).Take(3).ToArray()), 0, k.Vertices, i + 3, 3);
				}
				k.Indices = n.indices.Select(i => (ushort)i).ToArray();
				k.CastShadows = n.castShadows;
				k.Transparent = n.transparent;
				k.Renderable = n.renderable;
				k.MaterialId = materials.IndexOf(n.material);
				k.Layer = n.priority;
				k.LodIn = n.lodIn;
				k.LodOut = n.lodOut;
				var bounds = new EngineNode { vertices = k.Vertices }.Bounds();
				k.BoundsCentre = bounds.Take(3).ToArray();
				k.BoundsRadius = bounds[3];
			}
			foreach (var c in n.children)
				k.Children.Add(toKn5(c, m, materials));
			return k;
		}

		internal static unsafe void loadKN5(SceneGraph* s, string file)
		{
			var kn5 = Kn5File.Read(file);
			var model = addModel(s, file);
			foreach (var t in kn5.Textures)
				model.textures[t.Name] = t.Data;
			foreach (var m in kn5.Materials)
			{
				var em = new EngineMaterial { name = m.Name, shader = m.Shader };
				em.handle = addHandle(em);
				em.vars = m.Vars.Select(v => new EngineVar { name = v.Name, value = v.Vec4 }).ToList();
				em.resources = m.Mappings.Select(r => new EngineResource { slot = r.Slot, texture = r.Texture }).ToList();
				// The slots of a known shader that the file maps no texture to come back empty.
				if (shaders.Any(x => x.name == m.Shader))
					setMaterialShader(em, m.Shader);
				model.materials.Add(em);
			}
			model.matrix = kn5.Root.Matrix;
			foreach (var c in kn5.Root.Children)
				model.Add(fromKn5(c, model.materials));
		}

		static EngineNode fromKn5(Kn5Node k, List<EngineMaterial> materials)
		{
			var n = newNode(k.Name, k.Class == Kn5Node.MeshClass ? EngineNode.MeshKind : k.Class == Kn5Node.SkinnedMeshClass ? EngineNode.SkinnedMeshKind : EngineNode.NullKind);
			n.active = k.Active;
			if (n.kind == EngineNode.NullKind)
				n.matrix = k.Matrix;
			else
			{
				n.vertices = k.Vertices;
				n.indices = k.Indices.Select(i => (int)i).ToArray();
				n.castShadows = k.CastShadows;
				n.transparent = k.Transparent;
				n.renderable = k.Renderable;
				n.material = k.MaterialId >= 0 && k.MaterialId < materials.Count ? materials[k.MaterialId] : null;
				n.priority = k.Layer;
				n.lodIn = (int)k.LodIn;
				n.lodOut = (int)k.LodOut;
			}
			foreach (var c in k.Children)
				n.Add(fromKn5(c, materials));
			return n;
		}

		// <model file>.ini: [HEADER] with the DLC key, one [MATERIAL_i] per material (shader,
		// VAR_j=name,x,y,z,w and RES_j=slot,texture) and one [NODE_i] per node with its flags.
		internal static unsafe void savePersistence(SceneGraph* s, int modelIndex, uint key)
		{
			var model = getRoot(s).children[modelIndex];
			var ini = new StringBuilder();
			ini.AppendLine("[HEADER]").AppendLine("VERSION=1").AppendLine("DLC_KEY=" + key);
			int i = 0;
			foreach (var m in model.materials)
			{
				ini.AppendLine().AppendLine("[MATERIAL_" + i++ + "]").AppendLine("NAME=" + m.name).AppendLine("SHADER=" + m.shader);
				for (int j = 0; j < m.vars.Count; j++)
					ini.AppendLine("VAR_" + j + "=" + m.vars[j].name + "," + IniFile.Join(m.vars[j].value));
				for (int j = 0; j < m.resources.Count; j++)
					ini.AppendLine("RES_" + j + "=" + m.resources[j].slot + "," + m.resources[j].texture);
			}
			i = 0;
			foreach (var n in model.Subtree().Skip(1))
			{
				ini.AppendLine().AppendLine("[NODE_" + i++ + "]").AppendLine("NAME=" + n.name).AppendLine("ACTIVE=" + (n.active ? 1 : 0)).AppendLine("PRIORITY=" + n.priority);
				if (n.kind != EngineNode.NullKind)
					ini.AppendLine("CAST_SHADOWS=" + (n.castShadows ? 1 : 0)).AppendLine("TRANSPARENT=" + (n.transparent ? 1 : 0)).AppendLine("RENDERABLE=" + (n.renderable ? 1 : 0))
						.AppendLine("LOD_IN=" + n.lodIn).AppendLine("LOD_OUT=" + n.lodOut);
			}
			File.WriteAllText(model.fileName + ".ini", ini.ToString());
		}

		// Applies the file to the model node of that name, by material and node names; false when
		// there is no such model or no such file.
		internal static unsafe bool loadPersistence(SceneGraph* s, string file, string modelName, out uint key)
		{
			key = 0;
			var model = getRoot(s).children.Find(n => n.name == modelName);
			if (model == null || !File.Exists(file))
				return false;
			var ini = new IniFile(file);
			uint.TryParse(ini.Get("HEADER", "DLC_KEY"), out key);
			foreach (var section in ini.sections)
			{
				var get = section.Value;
				if (section.Key.StartsWith("MATERIAL_"))
				{
					var m = model.materials.Find(x => x.name == ini.Get(section.Key, "NAME"));
					if (m == null)
						continue;
					setMaterialShader(m, ini.Get(section.Key, "SHADER"));
					foreach (var entry in get.Where(e => e.Key.StartsWith("VAR_")).Select(e => e.Value.Split(',')))
					{
						var v = m.vars.Find(x => x.name == entry[0]);
						if (v != null)
							v.value = entry.Skip(1).Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
					}
					foreach (var entry in get.Where(e => e.Key.StartsWith("RES_")).Select(e => e.Value.Split(new[] { ',' }, 2)))
					{
						var r = m.resources.Find(x => x.slot == entry[0]);
						if (r != null)
							r.texture = entry[1];
					}
				}
				else if (section.Key.StartsWith("NODE_"))
				{
					var n = findNode(model, ini.Get(section.Key, "NAME"));
					if (n == null)
						continue;
					n.active = ini.Get(section.Key, "ACTIVE", "1") != "0";
					n.priority = (int)ini.Float(section.Key, "PRIORITY", 0);
					n.castShadows = ini.Get(section.Key, "CAST_SHADOWS", "1") != "0";
					n.transparent = ini.Get(section.Key, "TRANSPARENT", "0") != "0";
					n.renderable = ini.Get(section.Key, "RENDERABLE", "1") != "0";
					n.lodIn = (int)ini.Float(section.Key, "LOD_IN", 0);
					n.lodOut = (int)ini.Float(section.Key, "LOD_OUT", 0);
				}
			}
			return true;
		}

		// The ray from the camera through the pixel against the bounding spheres of the active,
		// renderable meshes; the handle of the nearest one hit, or 0.
		internal static unsafe int pickMesh(SceneGraph* s, CameraForward* camera, int x, int y, int w, int h)
		{
			float* c = (float*)camera;
			float[] o = { c[4], c[5], c[6] }, f = { c[7], c[8], c[9] };
			var right = normalize(new[] { f[2], 0f, -f[0] });
			float[] up = { f[1] * right[2] - f[2] * right[1], f[2] * right[0] - f[0] * right[2], f[0] * right[1] - f[1] * right[0] };
			float t = (float)Math.Tan(c[1] * Math.PI / 360), px = (2f * (x + 0.5f) / w - 1f) * t * w / h, py = (1f - 2f * (y + 0.5f) / h) * t;
			var d = normalize(new[] { f[0] + right[0] * px + up[0] * py, f[1] + right[1] * px + up[1] * py, f[2] + right[2] * px + up[2] * py });
			int best = 0;
			float nearest = float.MaxValue;
			foreach (var n in getRoot(s).Subtree())
			{
				if (n.kind == EngineNode.NullKind || !n.renderable || !activeUp(n))
					continue;
				var b = n.Bounds();
				float[] oc = { b[0] - o[0], b[1] - o[1], b[2] - o[2] };
				float along = oc[0] * d[0] + oc[1] * d[1] + oc[2] * d[2], miss = oc[0] * oc[0] + oc[1] * oc[1] + oc[2] * oc[2] - along * along;
				if (miss > b[3] * b[3] || along + b[3] < 0)
					continue;
				float hit = Math.Max(0, along - (float)Math.Sqrt(b[3] * b[3] - miss));
				if (hit < nearest)
				{
					nearest = hit;
					best = n.handle;
				}
			}
			return best;
		}

		static bool activeUp(EngineNode n) => n == null || (n.active && activeUp(n.parent));

		static float[] normalize(float[] v)
		{
			float l = (float)Math.Sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]);
			return l == 0 ? v : new[] { v[0] / l, v[1] / l, v[2] / l };
		}

		internal static unsafe void cameraLookAt(CameraForward* camera, float x, float y, float z)
		{
			float* c = (float*)camera;
			var f = normalize(new[] { x - c[4], y - c[5], z - c[6] });
			if (f[0] != 0 || f[1] != 0 || f[2] != 0)
			{
				c[7] = f[0];
				c[8] = f[1];
				c[9] = f[2];
			}
		}

		// The meshes of the subtree become the node's children, keeping where they are; the null
		// nodes between them go.
		internal static void collapseNode(EngineNode node)
		{
			var meshes = node.Subtree().Skip(1).Where(n => n.kind != EngineNode.NullKind).ToList();
			// Deepest first, so that the transforms above a mesh are still the ones it had.
			foreach (var m in Enumerable.Reverse(meshes))
			{
				var relative = m.matrix;
				for (var p = m.parent; p != node; p = p.parent)
					relative = Matrix.Multiply(relative, p.matrix);
				m.matrix = relative;
				m.children.Clear();
			}
			node.children.Clear();
			foreach (var m in meshes)
				node.Add(m);
		}

		// Sorts the nodes of every model by name, the models keeping their order.
		internal static void reorderNodes(EngineNode root)
		{
			foreach (var n in root.Subtree().Skip(1))
				n.children.Sort((a, c) => string.CompareOrdinal(a.name, c.name));
		}

		// A needle turns about its own Z axis from the transform it had first (as do the wheels).
		internal static unsafe void setGaugeAngle(SceneGraph* s, string name, float degrees)
		{
			var n = findNode(getRoot(s), name);
			if (n == null)
				return;
			if (!gaugeBase.TryGetValue(n, out var start))
				gaugeBase[n] = start = n.matrix;
			n.matrix = Matrix.Multiply(Matrix.Rotation(2, degrees), start);
		}

		// The suspension animator's block: +0..+12 the wheels' turned angles (radians), +64..+76
		// their speeds, +80..+92 their suspension positions (0..1, at rest 0.5), +96 the steering
		// angle (radians), in the order LF, RF, LR, RR.
		internal static unsafe SuspensionAnimator* createSuspensionAnimator()
		{
			float* f = (float*)allocBlock(128);
			f[20] = f[21] = f[22] = f[23] = 0.5f;
			return (SuspensionAnimator*)f;
		}

		// The wheel nodes turn, steer and rise (metres above rest) from where they were first.
		internal static unsafe void animateWheels(SceneGraph* s, SuspensionAnimator* a, float dt)
		{
			float* f = (float*)a;
			string[] wheels = { "WHEEL_LF", "WHEEL_RF", "WHEEL_LR", "WHEEL_RR" };
			for (int i = 0; i < 4; i++)
			{
				var n = findNode(getRoot(s), wheels[i]);
				if (n == null)
					continue;
				if (!gaugeBase.TryGetValue(n, out var start))
					gaugeBase[n] = start = n.matrix;
				f[i] = (f[i] + f[16 + i] * dt) % (2f * (float)Math.PI);
				var m = Matrix.Multiply(Matrix.Rotation(0, f[i] * 180f / (float)Math.PI), Matrix.Multiply(Matrix.Rotation(1, i < 2 ? f[24] * 180f / (float)Math.PI : 0f), start));
				m[13] += f[20 + i] - 0.5f;
				n.matrix = m;
			}
		}

		internal static unsafe void loadAnimation(SceneGraph* s, string file)
		{
			animations.AddRange(FbxReader.Load(file).AnimationStacks);
		}

		// .knh: each node from the root down as its name, its 16 matrix floats and its child count.
		internal static unsafe void saveHierarchy(SceneGraph* s, string file)
		{
			using (var w = new BinaryWriter(File.Create(file)))
				writeHierarchy(w, getRoot(s));
		}

		static void writeHierarchy(BinaryWriter w, EngineNode n)
		{
			w.Write(n.name);
			foreach (float f in n.matrix)
				w.Write(f);
			w.Write(n.children.Count);
			foreach (var c in n.children)
				writeHierarchy(w, c);
		}

		// Every node of the file gives its transform to the scene's node of the same name.
		internal static unsafe void loadHierarchy(SceneGraph* s, string file)
		{
			using (var r = new BinaryReader(File.OpenRead(file)))
				readHierarchy(r, getRoot(s));
		}

		static void readHierarchy(BinaryReader r, EngineNode root)
		{
			string name = r.ReadString();
			var matrix = new float[16];
			for (int i = 0; i < 16; i++)
				matrix[i] = r.ReadSingle();
			var n = findNode(root, name);
			if (n != null)
				n.matrix = matrix;
			for (int i = r.ReadInt32(); i > 0; i--)
				readHierarchy(r, root);
		}

		internal static unsafe void saveTexture(SceneGraph* s, string name, string folder)
		{
			foreach (var model in getRoot(s).children)
			{
				var data = textureData(model, name);
				if (data != null)
				{
					File.WriteAllBytes(Path.Combine(folder, name), data);
					return;
				}
			}
		}

		internal static unsafe void reloadTexture(SceneGraph* s, string path)
		{
			foreach (var model in getRoot(s).children.Where(m => m.textures.ContainsKey(Path.GetFileName(path))))
				model.textures[Path.GetFileName(path)] = File.ReadAllBytes(path);
		}

		// colorCurves.ini: [SUN], [AMBIENT] and [SKY], each with COLOR=r,g,b (0..255) and MULT; [SUN]
		// may also give ANGLE and HEADING (degrees).
		internal static void loadLighting(EngineLights l, string file)
		{
			if (file == null)
				return;
			var ini = new IniFile(file);
			l.lightingFile = file;
			l.sun = color(ini, "SUN", l.sun);
			l.sunMult = ini.Float("SUN", "MULT", l.sunMult);
			l.ambient = color(ini, "AMBIENT", l.ambient);
			l.ambientMult = ini.Float("AMBIENT", "MULT", l.ambientMult);
			l.sky = color(ini, "SKY", l.sky);
			l.skyMult = ini.Float("SKY", "MULT", l.skyMult);
			l.angle = ini.Float("SUN", "ANGLE", l.angle);
			l.heading = ini.Float("SUN", "HEADING", l.heading);
		}

		// "Save colors": the colours (0..255) and multipliers go back into the files last read, so
		// the next load of that weather gives them again.
		internal static void saveLighting(EngineLights l)
		{
			if (l.lightingFile != null)
			{
				var ini = new IniFile(l.lightingFile);
				foreach (var (section, c, mult) in new[] { ("SUN", l.sun, l.sunMult), ("AMBIENT", l.ambient, l.ambientMult), ("SKY", l.sky, l.skyMult) })
				{
					ini.Set(section, "COLOR", colorText(c));
					ini.Set(section, "MULT", IniFile.Join(new[] { mult }));
				}
				ini.Save();
			}
			if (l.fogFile != null)
			{
				var ini = new IniFile(l.fogFile);
				ini.Set("FOG", "COLOR", colorText(l.fogColor));
				ini.Save();
			}
		}

		static string colorText(float[] c) => IniFile.Join(c.Select(x => (float)Math.Round(x * 255)));

		static float[] color(IniFile ini, string section, float[] fallback) =>
			ini.Floats(section, "COLOR", fallback.Select(x => x * 255).ToArray()).Select(x => x / 255).ToArray();

		// weather.ini: [FOG] with COLOR=r,g,b (0..255), DISTANCE (metres) and BLEND, [CLOUDS] with
		// OFFSET.
		internal static void loadFog(EngineLights l, string file)
		{
			if (file == null)
				return;
			var ini = new IniFile(file);
			l.fogFile = file;
			l.fogColor = color(ini, "FOG", l.fogColor);
			l.fogDistance = ini.Float("FOG", "DISTANCE", l.fogDistance);
			l.fogBlend = ini.Float("FOG", "BLEND", l.fogBlend);
			l.cloudOffset = ini.Float("CLOUDS", "OFFSET", l.cloudOffset);
		}
	}
}
