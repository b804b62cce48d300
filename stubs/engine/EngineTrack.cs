// Stand-in for the native engine (stubs/engine): its track tools. The AI spline (.ai) and its
// editor, the track cameras (.ini) and the camera spline (.spl) the camera can follow.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using b.Engine;

namespace b.Engine
{
	internal class EngineAIPoint
	{
		public float x, y, z, radius, left, right, camber;

		public EngineAIPoint Clone() => (EngineAIPoint)MemberwiseClone();
	}

	internal class EngineAISpline
	{
		public List<EngineAIPoint> points = new List<EngineAIPoint>();
		// As loaded (the defaults) and as when editing started (what a cancel goes back to).
		public List<EngineAIPoint> loaded, backup;
		public float sampleDistance;
	}

	internal class EngineTrackCamera
	{
		public string name;
		public float[] position = new float[3], forward = { 0, 0, 1 };
		public float fov = 60, inPoint, outPoint;
	}
}

namespace b
{
	internal partial class ThisModule
	{
		// .ai: "brAI", version 1, the sample distance, the point count, then per point x, y, z,
		// radius, left side, right side and camber, all little-endian floats.
		const string aiMagic = "brAI";

		// The spline editor's block: +4 the AI spline's handle, +8 the current point, +12 and +16
		// the track camera's in and out points, +20 the point where editing started, +24 editing,
		// +88..+92 display flags.
		internal static unsafe AISpline* loadAISpline(SplineEditor* e, string file)
		{
			var spline = new EngineAISpline();
			using (var r = new BinaryReader(File.OpenRead(file)))
			{
				if (Encoding.ASCII.GetString(r.ReadBytes(4)) != aiMagic || r.ReadInt32() != 1)
					throw new InvalidDataException(file + " is not an AI spline");
				spline.sampleDistance = r.ReadSingle();
				for (int i = r.ReadInt32(); i > 0; i--)
					spline.points.Add(new EngineAIPoint { x = r.ReadSingle(), y = r.ReadSingle(), z = r.ReadSingle(), radius = r.ReadSingle(), left = r.ReadSingle(), right = r.ReadSingle(), camber = r.ReadSingle() });
			}
			spline.loaded = spline.points.Select(p => p.Clone()).ToList();
			var block = (AISpline*)allocBlock(16);
			*(int*)block = *(int*)((byte*)e + 4) = addHandle(spline);
			*(int*)((byte*)e + 8) = *(int*)((byte*)e + 24) = 0;
			return block;
		}

		internal static unsafe void saveAISpline(SplineEditor* e, string file)
		{
			var spline = aiSplineOf(e);
			using (var w = new BinaryWriter(File.Create(file)))
			{
				w.Write(Encoding.ASCII.GetBytes(aiMagic));
				w.Write(1);
				w.Write(spline.sampleDistance);
				w.Write(spline.points.Count);
				foreach (var p in spline.points)
					foreach (float f in new[] { p.x, p.y, p.z, p.radius, p.left, p.right, p.camber })
						w.Write(f);
			}
		}

		// Before any spline is loaded the editor works on an empty one.
		static EngineAISpline aiSplineOf(int handle) => handles[handle] as EngineAISpline ?? new EngineAISpline();

		static unsafe EngineAISpline aiSplineOf(SplineEditor* e) => aiSplineOf(*(int*)((byte*)e + 4));

		static unsafe int currentIndex(SplineEditor* e) => *(int*)((byte*)e + 8);

		static unsafe void setCurrentIndex(SplineEditor* e, int index)
		{
			int count = aiSplineOf(e).points.Count;
			*(int*)((byte*)e + 8) = count == 0 ? 0 : ((index % count) + count) % count;
		}

		internal static unsafe EngineAIPoint getCurrentAIPoint(SplineEditor* e) =>
			aiSplineOf(e).points.Count > 0 ? aiSplineOf(e).points[currentIndex(e)] : new EngineAIPoint();

		// While editing, the points from where editing started to the current one; else the
		// current one.
		internal static unsafe List<EngineAIPoint> getSelectedAIPoints(SplineEditor* e)
		{
			var points = aiSplineOf(e).points;
			if (points.Count == 0)
				return points;
			int from = currentIndex(e), to = from;
			if (*(int*)((byte*)e + 24) != 0)
			{
				from = Math.Min(from, *(int*)((byte*)e + 20));
				to = Math.Min(Math.Max(to, *(int*)((byte*)e + 20)), points.Count - 1);
			}
			return points.GetRange(from, to - from + 1);
		}

		internal static unsafe void selectPreviousAIPoint(SplineEditor* e)
		{
			setCurrentIndex(e, currentIndex(e) - 1);
		}

		internal static unsafe void selectNextAIPoint(SplineEditor* e)
		{
			setCurrentIndex(e, currentIndex(e) + 1);
		}

		// The position is the current point's fraction of the spline, 0 at its start.
		internal static unsafe float getSplineEditorPosition(SplineEditor* e)
		{
			int count = aiSplineOf(e).points.Count;
			return count == 0 ? 0f : (float)currentIndex(e) / count;
		}

		internal static unsafe void setSplineEditorPosition(SplineEditor* e, float position)
		{
			setCurrentIndex(e, (int)Math.Round(position * aiSplineOf(e).points.Count));
		}

		// The mean distance between neighbouring points.
		internal static unsafe void refreshSplineEditor(SplineEditor* e)
		{
			var p = aiSplineOf(e).points;
			float total = 0;
			for (int i = 1; i < p.Count; i++)
				total += distance(p[i - 1], p[i]);
			aiSplineOf(e).sampleDistance = p.Count > 1 ? total / (p.Count - 1) : 0f;
		}

		static float distance(EngineAIPoint a, EngineAIPoint b) =>
			(float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

		internal static unsafe float getSampleDistance(SplineEditor* e) => aiSplineOf(e).sampleDistance;

		// New points every `step` metres along the old ones, their values blended linearly.
		internal static unsafe void resample(SplineEditor* e, float step)
		{
			var spline = aiSplineOf(e);
			var p = spline.points;
			if (p.Count < 2 || step <= 0)
				return;
			var result = new List<EngineAIPoint> { p[0].Clone() };
			float start = 0, at = step;
			for (int i = 1; i < p.Count; i++)
			{
				float length = distance(p[i - 1], p[i]);
				for (; at <= start + length && length > 0; at += step)
					result.Add(blend(p[i - 1], p[i], (at - start) / length));
				start += length;
			}
			spline.points = result;
			spline.loaded = result.Select(x => x.Clone()).ToList();
			spline.sampleDistance = step;
			setCurrentIndex(e, 0);
		}

		static EngineAIPoint blend(EngineAIPoint a, EngineAIPoint b, float t) => new EngineAIPoint
		{
			x = a.x + (b.x - a.x) * t,
			y = a.y + (b.y - a.y) * t,
			z = a.z + (b.z - a.z) * t,
			radius = a.radius + (b.radius - a.radius) * t,
			left = a.left + (b.left - a.left) * t,
			right = a.right + (b.right - a.right) * t,
			camber = a.camber + (b.camber - a.camber) * t,
		};

		// Each point's radius is that of the circle, seen from above, through the points `range`
		// before and after it along the closed line; 10000 on a straight.
		internal static void calculateSplineRadius(int spline, int range)
		{
			var p = aiSplineOf(spline).points;
			for (int i = 0; i < p.Count; i++)
			{
				EngineAIPoint a = p[((i - range) % p.Count + p.Count) % p.Count], b = p[i], c = p[(i + range) % p.Count];
				double ab = Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.z - b.z) * (a.z - b.z)), bc = Math.Sqrt((b.x - c.x) * (b.x - c.x) + (b.z - c.z) * (b.z - c.z));
				double ca = Math.Sqrt((c.x - a.x) * (c.x - a.x) + (c.z - a.z) * (c.z - a.z));
				double area = Math.Abs((b.x - a.x) * (c.z - a.z) - (c.x - a.x) * (b.z - a.z)) / 2;
				p[i].radius = area < 1e-6 ? 10000f : (float)Math.Min(10000, ab * bc * ca / (4 * area));
			}
		}

		internal static unsafe void invertCamberOnSelectedIndices(SplineEditor* e)
		{
			foreach (var p in getSelectedAIPoints(e))
				p.camber = -p.camber;
		}

		internal static unsafe void startEditing(SplineEditor* e)
		{
			aiSplineOf(e).backup = aiSplineOf(e).points.Select(p => p.Clone()).ToList();
			*(int*)((byte*)e + 20) = currentIndex(e);
			*(int*)((byte*)e + 24) = 1;
		}

		internal static unsafe void finishEditing(SplineEditor* e)
		{
			*(int*)((byte*)e + 24) = 0;
		}

		internal static unsafe void cancelEditing(SplineEditor* e)
		{
			if (*(int*)((byte*)e + 24) != 0)
				aiSplineOf(e).points = aiSplineOf(e).backup;
			*(int*)((byte*)e + 24) = 0;
		}

		// The selected points get back the values they were loaded with.
		internal static unsafe void setCurrentIndicesToDefault(SplineEditor* e)
		{
			var spline = aiSplineOf(e);
			foreach (var p in getSelectedAIPoints(e))
			{
				int i = spline.points.IndexOf(p);
				if (i < spline.loaded.Count)
				{
					var d = spline.loaded[i];
					p.radius = d.radius;
					p.camber = d.camber;
					p.left = d.left;
					p.right = d.right;
				}
			}
		}

		internal static unsafe uint getPointCount(AISpline* s) => (uint)aiSplineOf(*(int*)s).points.Count;

		// The camera manager's block: +0 the handle of its list of track camera handles.
		internal static unsafe void* createCameraManager()
		{
			var m = allocBlock(16);
			*(int*)m = addHandle(new List<int>());
			return m;
		}

		internal static unsafe List<int> getTrackCameras(CameraManager* m) => (List<int>)handles[*(int*)m];

		internal static EngineTrackCamera getTrackCamera(int handle) => (EngineTrackCamera)handles[handle];

		internal static unsafe void addTrackCamera(CameraManager* m, CameraForward* camera)
		{
			var list = getTrackCameras(m);
			list.Add(addHandle(new EngineTrackCamera { name = "Camera " + list.Count }));
			setTrackCameraFrom(list.Last(), camera);
		}

		internal static unsafe void setTrackCameraFrom(int handle, CameraForward* camera)
		{
			float* c = (float*)camera;
			var t = getTrackCamera(handle);
			t.fov = c[1];
			t.position = new[] { c[4], c[5], c[6] };
			t.forward = new[] { c[7], c[8], c[9] };
		}

		internal static unsafe void moveCameraTo(CameraForward* camera, int handle)
		{
			float* c = (float*)camera;
			var t = getTrackCamera(handle);
			c[1] = t.fov;
			for (int i = 0; i < 3; i++)
			{
				c[4 + i] = t.position[i];
				c[7 + i] = t.forward[i];
			}
		}

		// [CAMERA_i] with NAME, POSITION=x,y,z, FORWARD=x,y,z, FOV, IN_POINT and OUT_POINT.
		internal static unsafe void loadTrackCameras(CameraManager* m, string file)
		{
			var ini = new IniFile(file);
			var list = getTrackCameras(m);
			list.Clear();
			for (int i = 0; ini.sections.ContainsKey("CAMERA_" + i); i++)
			{
				string s = "CAMERA_" + i;
				list.Add(addHandle(new EngineTrackCamera
				{
					name = ini.Get(s, "NAME", "Camera " + i),
					position = ini.Floats(s, "POSITION", new float[3]),
					forward = ini.Floats(s, "FORWARD", new float[] { 0, 0, 1 }),
					fov = ini.Float(s, "FOV", 60),
					inPoint = ini.Float(s, "IN_POINT", 0),
					outPoint = ini.Float(s, "OUT_POINT", 0),
				}));
			}
		}

		internal static unsafe void saveTrackCameras(CameraManager* m, string file)
		{
			var ini = new StringBuilder();
			var list = getTrackCameras(m);
			for (int i = 0; i < list.Count; i++)
			{
				var t = getTrackCamera(list[i]);
				ini.AppendLine("[CAMERA_" + i + "]").AppendLine("NAME=" + t.name).AppendLine("POSITION=" + IniFile.Join(t.position)).AppendLine("FORWARD=" + IniFile.Join(t.forward))
					.AppendLine("FOV=" + IniFile.Join(new[] { t.fov })).AppendLine("IN_POINT=" + IniFile.Join(new[] { t.inPoint })).AppendLine("OUT_POINT=" + IniFile.Join(new[] { t.outPoint })).AppendLine();
			}
			File.WriteAllText(file, ini.ToString());
		}

		// .spl: the point count, then x, y, z per point (little-endian); null unless it holds at
		// least two points and nothing more.
		internal static unsafe InterpolatingSpline* loadCameraSpline(string file)
		{
			var data = File.ReadAllBytes(file);
			int count = data.Length >= 4 ? BitConverter.ToInt32(data, 0) : 0;
			if (count < 2 || data.Length != 4 + count * 12L)
				return null;
			var points = new float[count][];
			for (int i = 0; i < count; i++)
				points[i] = new[] { BitConverter.ToSingle(data, 4 + i * 12), BitConverter.ToSingle(data, 8 + i * 12), BitConverter.ToSingle(data, 12 + i * 12) };
			var block = (InterpolatingSpline*)allocBlock(16);
			*(int*)block = addHandle(points);
			return block;
		}

		internal static unsafe float getCameraSplineLength(InterpolatingSpline* s)
		{
			var p = (float[][])handles[*(int*)s];
			float length = 0;
			for (int i = 1; i < p.Length; i++)
				length += Matrix.Distance(p[i - 1], p[i]);
			return length;
		}

		// The point `along` metres from the spline's start, kept within its ends.
		static float[] cameraSplinePoint(float[][] p, float along)
		{
			for (int i = 1; i < p.Length; i++)
			{
				float length = Matrix.Distance(p[i - 1], p[i]);
				if (along <= length || i == p.Length - 1)
				{
					float t = length == 0 ? 0 : Math.Min(Math.Max(along / length, 0f), 1f);
					return new[] { p[i - 1][0] + (p[i][0] - p[i - 1][0]) * t, p[i - 1][1] + (p[i][1] - p[i - 1][1]) * t, p[i - 1][2] + (p[i][2] - p[i - 1][2]) * t };
				}
				along -= length;
			}
			return p[0];
		}

		internal static unsafe void placeCameraOnSpline(CameraForward* camera, InterpolatingSpline* s, float position, float lookahead)
		{
			var p = (float[][])handles[*(int*)s];
			float along = position * getCameraSplineLength(s);
			var at = cameraSplinePoint(p, along);
			var target = cameraSplinePoint(p, along + Math.Max(lookahead, 1f));
			float* c = (float*)camera;
			c[4] = at[0];
			c[5] = at[1];
			c[6] = at[2];
			cameraLookAt(camera, target[0], target[1], target[2]);
		}
	}
}
