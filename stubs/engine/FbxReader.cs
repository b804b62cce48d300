// Part of the engine stand-in (stubs/engine): stands in for the native engine's FBX importer.
// Reads binary FBX 7.x files into a small scene model (models, hierarchy, transforms, mesh
// vertices and triangles, materials, textures, animation stack names).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace b.Engine
{
	/// <summary>
	/// Reads a binary FBX file into a small scene. Load checks the 21-byte header text, skips two
	/// bytes and reads the version; at 7500 or above, record offsets are 64-bit. ReadNode then
	/// reads top-level records until too few bytes remain for a header or a record's end offset is
	/// zero. Its helpers decode typed properties, and arrays marked as compressed are inflated
	/// after skipping their first two bytes. End-of-stream, invalid-data and argument errors are
	/// rethrown as InvalidDataException naming the file. BuildScene turns Objects records into
	/// models, materials, textures and animation stack names, then walks Connections: a model's
	/// first parent wins, materials and geometry attach to models, textures go to material slots,
	/// and polygons are fanned into triangles.
	/// </summary>
	internal class FbxScene
	{
		public List<FbxModel> Models = new List<FbxModel>();
		public List<FbxMaterial> Materials = new List<FbxMaterial>();
		public List<FbxTexture> Textures = new List<FbxTexture>();
		public List<string> AnimationStacks = new List<string>();
	}

	internal class FbxModel
	{
		public long Id;
		public string Name;
		public string Kind;
		public FbxModel Parent;
		public List<FbxModel> Children = new List<FbxModel>();
		public float[] Translation = { 0, 0, 0 };
		public float[] Rotation = { 0, 0, 0 };
		public float[] Scaling = { 1, 1, 1 };
		public float[] Vertices = new float[0];
		public int[] Indices = new int[0];
		public bool Skinned;
		public List<FbxMaterial> Materials = new List<FbxMaterial>();
	}

	internal class FbxMaterial
	{
		public long Id;
		public string Name;
		public Dictionary<string, FbxTexture> Textures = new Dictionary<string, FbxTexture>();
	}

	internal class FbxTexture
	{
		public long Id;
		public string Name;
		public string FileName;
	}

	internal static class FbxReader
	{
		// One node record: name, properties (numbers, strings, byte[] or typed arrays), children.
		class Node
		{
			public string Name;
			public List<object> Props = new List<object>();
			public List<Node> Kids = new List<Node>();

			public Node Kid(string name) => Kids.Find(k => k.Name == name);
			public string Str(int i) => i < Props.Count ? Props[i] as string : null;
			public long Id => Props.Count > 0 && Props[0] is long ? (long)Props[0] : 0;
		}

		const string Magic = "Kaydara FBX Binary  \0";

		public static FbxScene Load(string path)
		{
			var nodes = new List<Node>();
			using (var r = new BinaryReader(File.OpenRead(path)))
			{
				if (r.BaseStream.Length < 27 || Encoding.ASCII.GetString(r.ReadBytes(21)) != Magic)
					throw new InvalidDataException(path + " is not a binary FBX file");
				r.ReadBytes(2);
				bool wide = r.ReadInt32() >= 7500;
				try
				{
					for (Node n; (n = ReadNode(r, wide)) != null;)
						nodes.Add(n);
				}
				catch (Exception e) when (e is EndOfStreamException || e is InvalidDataException || e is ArgumentException)
				{
					throw new InvalidDataException(path + " is a malformed FBX file: " + e.Message, e);
				}
			}
			return BuildScene(nodes);
		}

		static Node ReadNode(BinaryReader r, bool wide)
		{
			long length = r.BaseStream.Length;
			if (r.BaseStream.Position + (wide ? 25 : 13) > length) return null;
			long end = wide ? r.ReadInt64() : r.ReadUInt32();
			long props = wide ? r.ReadInt64() : r.ReadUInt32();
			if (wide) r.ReadInt64(); else r.ReadUInt32();
			var n = new Node { Name = Encoding.ASCII.GetString(r.ReadBytes(r.ReadByte())) };
			if (end == 0) return null;
			if (end > length || end < r.BaseStream.Position) throw new InvalidDataException("bad record end in " + n.Name);
			for (long i = 0; i < props; i++)
				n.Props.Add(ReadProp(r));
			while (r.BaseStream.Position < end)
			{
				var k = ReadNode(r, wide);
				if (k == null) break;
				n.Kids.Add(k);
			}
			r.BaseStream.Position = end;
			return n;
		}

		static object ReadProp(BinaryReader r)
		{
			char t = (char)r.ReadByte();
			switch (t)
			{
				case 'Y': return r.ReadInt16();
				case 'C': return r.ReadByte() != 0;
				case 'I': return r.ReadInt32();
				case 'F': return r.ReadSingle();
				case 'D': return r.ReadDouble();
				case 'L': return r.ReadInt64();
				case 'S': return Encoding.UTF8.GetString(Bytes(r, r.ReadInt32()));
				case 'R': return Bytes(r, r.ReadInt32());
				case 'f': return ReadArray(r, typeof(float), 4);
				case 'd': return ReadArray(r, typeof(double), 8);
				case 'l': return ReadArray(r, typeof(long), 8);
				case 'i': return ReadArray(r, typeof(int), 4);
				case 'b': return ReadArray(r, typeof(bool), 1);
			}
			throw new InvalidDataException("unknown property type '" + t + "'");
		}

		static byte[] Bytes(BinaryReader r, int n)
		{
			if (n < 0 || n > r.BaseStream.Length - r.BaseStream.Position) throw new EndOfStreamException();
			return r.ReadBytes(n);
		}

		static Array ReadArray(BinaryReader r, Type type, int size)
		{
			int count = r.ReadInt32(), encoding = r.ReadInt32();
			byte[] data = Bytes(r, r.ReadInt32());
			if (encoding == 1)
			{
				var raw = new byte[(long)count * size];
				using (var z = new DeflateStream(new MemoryStream(data, 2, data.Length - 2), CompressionMode.Decompress))
					for (int got = 0, k; got < raw.Length; got += k)
						if ((k = z.Read(raw, got, raw.Length - got)) == 0) throw new EndOfStreamException("short compressed array");
				data = raw;
			}
			else if (data.Length < (long)count * size) throw new EndOfStreamException("short array");
			var a = Array.CreateInstance(type, count);
			Buffer.BlockCopy(data, 0, a, 0, count * size);
			return a;
		}

		static string CleanName(string s)
		{
			int i = s == null ? -1 : s.IndexOf("\0\x01", StringComparison.Ordinal);
			return i < 0 ? s ?? "" : s.Substring(0, i);
		}

		static float[] Floats(object a)
		{
			if (a is float[] f) return f;
			var d = a as double[] ?? new double[0];
			var res = new float[d.Length];
			for (int i = 0; i < d.Length; i++) res[i] = (float)d[i];
			return res;
		}

		static FbxScene BuildScene(List<Node> nodes)
		{
			var scene = new FbxScene();
			var objects = nodes.Find(n => n.Name == "Objects") ?? new Node();
			var byId = new Dictionary<long, object>();
			var geometries = new Dictionary<long, Node>();
			var skins = new HashSet<long>();
			foreach (var o in objects.Kids)
			{
				string name = CleanName(o.Str(1));
				switch (o.Name)
				{
					case "Model":
						var m = new FbxModel { Id = o.Id, Name = name, Kind = o.Str(2) ?? "" };
						ReadTransform(o, m);
						scene.Models.Add(m);
						byId[m.Id] = m;
						break;
					case "Geometry":
						geometries[o.Id] = o;
						break;
					case "Deformer":
						if (o.Str(2) == "Skin") skins.Add(o.Id);
						break;
					case "Material":
						var mat = new FbxMaterial { Id = o.Id, Name = name };
						scene.Materials.Add(mat);
						byId[mat.Id] = mat;
						break;
					case "Texture":
						string file = o.Kid("RelativeFilename")?.Str(0);
						if (string.IsNullOrEmpty(file)) file = o.Kid("FileName")?.Str(0) ?? "";
						file = file.Substring(file.LastIndexOfAny(new[] { '/', '\\' }) + 1);
						var tex = new FbxTexture { Id = o.Id, Name = name.Length > 0 ? name : file, FileName = file };
						scene.Textures.Add(tex);
						byId[tex.Id] = tex;
						break;
					case "AnimationStack":
						scene.AnimationStacks.Add(name);
						break;
				}
			}
			var connections = nodes.Find(n => n.Name == "Connections") ?? new Node();
			var geometryOf = new Dictionary<long, FbxModel>();
			var skinned = new HashSet<long>();
			foreach (var c in connections.Kids)
			{
				if (c.Name != "C" || c.Props.Count < 3) continue;
				long child = Convert.ToInt64(c.Props[1]), parent = Convert.ToInt64(c.Props[2]);
				byId.TryGetValue(child, out object co);
				byId.TryGetValue(parent, out object po);
				if (po is FbxModel pm)
				{
					if (co is FbxModel cm && cm.Parent == null)
					{
						cm.Parent = pm;
						pm.Children.Add(cm);
					}
					else if (co is FbxMaterial cmat)
						pm.Materials.Add(cmat);
					else if (geometries.TryGetValue(child, out Node g))
					{
						ReadGeometry(g, pm);
						geometryOf[child] = pm;
					}
				}
				else if (po is FbxMaterial pmat && co is FbxTexture ct)
				{
					string slot = c.Str(3) ?? "";
					slot = slot == "DiffuseColor" ? "txDiffuse" : slot == "NormalMap" || slot == "Bump" ? "txNormal" : slot;
					pmat.Textures[slot] = ct;
				}
				else if (skins.Contains(child))
					skinned.Add(parent);
			}
			foreach (var g in geometryOf)
				if (skinned.Contains(g.Key)) g.Value.Skinned = true;
			return scene;
		}

		static void ReadTransform(Node o, FbxModel m)
		{
			var props = o.Kid("Properties70");
			if (props == null) return;
			foreach (var p in props.Kids)
			{
				string key = p.Str(0);
				float[] v = key == "Lcl Translation" ? m.Translation : key == "Lcl Rotation" ? m.Rotation : key == "Lcl Scaling" ? m.Scaling : null;
				if (v == null || p.Props.Count < 7) continue;
				for (int i = 0; i < 3; i++) v[i] = Convert.ToSingle(p.Props[4 + i]);
			}
		}

		static void ReadGeometry(Node g, FbxModel m)
		{
			m.Vertices = Floats(g.Kid("Vertices")?.Props[0]);
			var poly = g.Kid("PolygonVertexIndex")?.Props[0] as int[] ?? new int[0];
			var tris = new List<int>();
			for (int start = 0, i = 0; i < poly.Length; i++)
			{
				if (poly[i] >= 0) continue;
				for (int k = start + 1; k + 1 <= i; k++)
				{
					tris.Add(poly[start]);
					tris.Add(poly[k]);
					tris.Add(k + 1 == i ? ~poly[i] : poly[k + 1]);
				}
				start = i + 1;
			}
			m.Indices = tris.ToArray();
		}
	}
}
