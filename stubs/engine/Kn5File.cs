// Part of the engine stand-in (stubs/engine): stands in for the native engine's KN5 model
// exporter and loader. Writes and reads the KN5 layout: magic, version, textures, materials
// (properties, texture mappings), then the node tree with its meshes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace b.Engine
{
	/// <summary>
	/// Serializes a Kn5Model to a binary file and reads it back in the same field order. Every
	/// node's fields are written before its children, depth-first. Counts and strings carry an
	/// Int32 length prefix, and strings are UTF-8, with null written as empty. Read throws
	/// InvalidDataException on a wrong six-byte tag, on a count that is negative or larger than the
	/// stream, and on a node class outside 1 to 3. Vertex arrays are cut to whole 11-float
	/// vertices, and a float array shorter than its slot is padded with zeros.
	/// </summary>
	internal class Kn5Model
	{
		public int Version = 5;
		public List<Kn5Texture> Textures = new List<Kn5Texture>();
		public List<Kn5Material> Materials = new List<Kn5Material>();
		public Kn5Node Root;
	}

	internal class Kn5Texture
	{
		public bool Active = true;
		public string Name;
		public byte[] Data = new byte[0];
	}

	internal class Kn5Material
	{
		public string Name;
		public string Shader;
		public byte AlphaBlend;
		public bool AlphaTested;
		public int DepthMode;
		public List<Kn5MaterialVar> Vars = new List<Kn5MaterialVar>();
		public List<Kn5TextureMapping> Mappings = new List<Kn5TextureMapping>();
	}

	internal class Kn5MaterialVar
	{
		public string Name;
		public float Value;
		public float[] Vec2 = new float[2];
		public float[] Vec3 = new float[3];
		public float[] Vec4 = new float[4];
	}

	internal class Kn5TextureMapping
	{
		public string Slot;
		public string Texture;
		public int Index;
	}

	internal class Kn5Node
	{
		public const int NodeClass = 1, MeshClass = 2, SkinnedMeshClass = 3;
		// Floats per vertex: position(3) normal(3) uv(2) tangent(3).
		public const int VertexStride = 11;

		public int Class = NodeClass;
		public string Name;
		public bool Active = true;
		public List<Kn5Node> Children = new List<Kn5Node>();
		// Class 1: 16 floats, row major.
		public float[] Matrix = { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
		// Classes 2 and 3 (a skinned mesh is stored in the mesh layout).
		public bool CastShadows = true, Visible = true, Transparent, Renderable = true;
		public float[] Vertices = new float[0];
		public ushort[] Indices = new ushort[0];
		public int MaterialId, Layer;
		public float LodIn, LodOut;
		public float[] BoundsCentre = new float[3];
		public float BoundsRadius;
	}

	internal static class Kn5File
	{
		const string Magic = "sc6969";

		public static void Write(string path, Kn5Model m)
		{
			using (var w = new BinaryWriter(File.Create(path)))
			{
				w.Write(Encoding.ASCII.GetBytes(Magic));
				w.Write(m.Version);
				w.Write(m.Textures.Count);
				foreach (var t in m.Textures)
				{
					w.Write(t.Active ? 1 : 0);
					Str(w, t.Name);
					w.Write(t.Data.Length);
					w.Write(t.Data);
				}
				w.Write(m.Materials.Count);
				foreach (var mat in m.Materials)
				{
					Str(w, mat.Name);
					Str(w, mat.Shader);
					w.Write(mat.AlphaBlend);
					w.Write(mat.AlphaTested);
					w.Write(mat.DepthMode);
					w.Write(mat.Vars.Count);
					foreach (var v in mat.Vars)
					{
						Str(w, v.Name);
						w.Write(v.Value);
						Floats(w, v.Vec2, 2);
						Floats(w, v.Vec3, 3);
						Floats(w, v.Vec4, 4);
					}
					w.Write(mat.Mappings.Count);
					foreach (var t in mat.Mappings)
					{
						Str(w, t.Slot);
						Str(w, t.Texture);
						w.Write(t.Index);
					}
				}
				WriteNode(w, m.Root);
			}
		}

		static void WriteNode(BinaryWriter w, Kn5Node n)
		{
			w.Write(n.Class);
			Str(w, n.Name);
			w.Write(n.Children.Count);
			w.Write(n.Active);
			if (n.Class == Kn5Node.NodeClass)
				Floats(w, n.Matrix, 16);
			else
			{
				w.Write(n.CastShadows);
				w.Write(n.Visible);
				w.Write(n.Transparent);
				w.Write(n.Vertices.Length / Kn5Node.VertexStride);
				Floats(w, n.Vertices, n.Vertices.Length / Kn5Node.VertexStride * Kn5Node.VertexStride);
				w.Write(n.Indices.Length);
				foreach (var i in n.Indices) w.Write(i);
				w.Write(n.MaterialId);
				w.Write(n.Layer);
				w.Write(n.LodIn);
				w.Write(n.LodOut);
				Floats(w, n.BoundsCentre, 3);
				w.Write(n.BoundsRadius);
				w.Write(n.Renderable);
			}
			foreach (var c in n.Children) WriteNode(w, c);
		}

		public static Kn5Model Read(string path)
		{
			using (var r = new BinaryReader(File.OpenRead(path)))
			{
				if (Encoding.ASCII.GetString(r.ReadBytes(6)) != Magic)
					throw new InvalidDataException(path + " is not a KN5 file");
				var m = new Kn5Model { Version = r.ReadInt32() };
				for (int i = Count(r); i > 0; i--)
				{
					var t = new Kn5Texture { Active = r.ReadInt32() != 0, Name = Str(r) };
					t.Data = r.ReadBytes(Count(r));
					m.Textures.Add(t);
				}
				for (int i = Count(r); i > 0; i--)
				{
					var mat = new Kn5Material { Name = Str(r), Shader = Str(r), AlphaBlend = r.ReadByte(), AlphaTested = r.ReadBoolean(), DepthMode = r.ReadInt32() };
					for (int j = Count(r); j > 0; j--)
						mat.Vars.Add(new Kn5MaterialVar { Name = Str(r), Value = r.ReadSingle(), Vec2 = Floats(r, 2), Vec3 = Floats(r, 3), Vec4 = Floats(r, 4) });
					for (int j = Count(r); j > 0; j--)
						mat.Mappings.Add(new Kn5TextureMapping { Slot = Str(r), Texture = Str(r), Index = r.ReadInt32() });
					m.Materials.Add(mat);
				}
				m.Root = ReadNode(r);
				return m;
			}
		}

		static Kn5Node ReadNode(BinaryReader r)
		{
			var n = new Kn5Node { Class = r.ReadInt32(), Name = Str(r) };
			int children = Count(r);
			n.Active = r.ReadBoolean();
			if (n.Class == Kn5Node.NodeClass)
				n.Matrix = Floats(r, 16);
			else if (n.Class == Kn5Node.MeshClass || n.Class == Kn5Node.SkinnedMeshClass)
			{
				n.CastShadows = r.ReadBoolean();
				n.Visible = r.ReadBoolean();
				n.Transparent = r.ReadBoolean();
				n.Vertices = Floats(r, Count(r) * Kn5Node.VertexStride);
				n.Indices = new ushort[Count(r)];
				for (int i = 0; i < n.Indices.Length; i++) n.Indices[i] = r.ReadUInt16();
				n.MaterialId = r.ReadInt32();
				n.Layer = r.ReadInt32();
				n.LodIn = r.ReadSingle();
				n.LodOut = r.ReadSingle();
				n.BoundsCentre = Floats(r, 3);
				n.BoundsRadius = r.ReadSingle();
				n.Renderable = r.ReadBoolean();
			}
			else
				throw new InvalidDataException("KN5: unknown node class " + n.Class);
			for (int i = 0; i < children; i++) n.Children.Add(ReadNode(r));
			return n;
		}

		static int Count(BinaryReader r)
		{
			int n = r.ReadInt32();
			if (n < 0 || n > r.BaseStream.Length) throw new InvalidDataException("KN5: bad count " + n);
			return n;
		}

		static void Str(BinaryWriter w, string s)
		{
			var b = Encoding.UTF8.GetBytes(s ?? "");
			w.Write(b.Length);
			w.Write(b);
		}

		static string Str(BinaryReader r) => Encoding.UTF8.GetString(r.ReadBytes(Count(r)));

		static void Floats(BinaryWriter w, float[] f, int n)
		{
			for (int i = 0; i < n; i++) w.Write(i < f.Length ? f[i] : 0f);
		}

		static float[] Floats(BinaryReader r, int n)
		{
			var f = new float[n];
			for (int i = 0; i < n; i++) f[i] = r.ReadSingle();
			return f;
		}
	}
}
