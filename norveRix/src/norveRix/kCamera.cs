/*
 * Wraps native camera, track camera, AI waypoint and lighting data for the editor. kCamera reads
 * and writes floats directly inside a native camera block through its pointer. kACCamera looks its
 * camera up by handle on every access, while kLightSettings holds one lights object fetched when
 * it is built. The private helpers convert between the engine's 0..1 float triples and
 * System.Drawing.Color.
 */
using System;
using System.Drawing;
using NativeModule = b.ThisModule;

namespace norveRix
{
    /// <summary>
    /// ksGraphics.update moves the camera along the loaded camera spline only in eSpline; in eFree,
    /// update leaves it alone.
    /// </summary>
    internal enum eCameraControlMode : int
    {
        eFree = 0,
        eSpline = 1,
    } // end of enum: eCameraControlMode

    public class kCamera
    {
        /// <summary>
        /// This is a raw pointer into native memory, and the properties dereference it with no null
        /// check, so the wrapper must be built around a live camera.
        /// </summary>
        internal unsafe norveRix.Camera* camera;

        internal unsafe kCamera(norveRix.Camera* c)
        {
            camera = c;
        }

        public unsafe float FOV
        {
            // FOV is the float at byte offset 4 of the camera block and Near the one at offset 8.
            // Setters write straight into that memory, so every holder of the same camera sees the
            // change.
            get { return *(float*)((byte*)camera + 4); }
            set { *(float*)((byte*)camera + 4) = value; }
        }

        public unsafe float Near
        {
            get { return *(float*)((byte*)camera + 8); }
            set { *(float*)((byte*)camera + 8) = value; }
        }

        public override string ToString()
        {
            return "Camera";
        }
    } // end of class: kCamera

    public class kACCamera
    {
        internal int camera;

        internal kACCamera(int handle)
        {
            camera = handle;
        }

        public float InPoint
        {
            // Each access fetches the track camera by handle again, so the wrapper keeps no copy.
            // ksGraphics.moveToTrackCamera reads both points after moving the view.
            get { return NativeModule.getTrackCamera(camera).inPoint; }
            set { NativeModule.getTrackCamera(camera).inPoint = value; }
        }

        public float OutPoint
        {
            get { return NativeModule.getTrackCamera(camera).outPoint; }
            set { NativeModule.getTrackCamera(camera).outPoint = value; }
        }

        public override string ToString()
        {
            return NativeModule.getTrackCamera(camera).name;
        }
    } // end of class: kACCamera

    public class ksWaypoinInfo
    {
        /// <summary>
        /// This is a plain holder. ksGraphics.getCurrentWaypointInfo fills it from the current AI
        /// point, or leaves all four at 0 with no AI spline, and setWaypointInfo reads it as target
        /// or increment values.
        /// </summary>
        public float radius { get; set; }

        public float camber { get; set; }

        public float sideLeft { get; set; }

        public float sideRight { get; set; }
    } // end of class: ksWaypoinInfo

    /// <summary>
    /// The sun, light and fog values of the engine; colours are shown as colours, kept as 0..1.
    /// </summary>
    public class kLightSettings
    {
        /// <summary>
        /// Fetched once in the constructor; every property reads and writes this one object.
        /// </summary>
        internal b.Engine.EngineLights lights;

        internal unsafe kLightSettings(GraphicsManager* g)
        {
            lights = NativeModule.getLights(g);
        }

        public float CloudOffset
        {
            get { return lights.cloudOffset; }
            set { lights.cloudOffset = value; }
        }

        public float Angle
        {
            get { return lights.angle; }
            set { lights.angle = value; }
        }

        public float SunHeadingAngle
        {
            get { return lights.heading; }
            set { lights.heading = value; }
        }

        public Color SunColor
        {
            get { return toColor(lights.sun); }
            set { lights.sun = fromColor(value); }
        }

        public float SunMult
        {
            get { return lights.sunMult; }
            set { lights.sunMult = value; }
        }

        public Color AmbientColor
        {
            get { return toColor(lights.ambient); }
            set { lights.ambient = fromColor(value); }
        }

        public float AmbientMult
        {
            get { return lights.ambientMult; }
            set { lights.ambientMult = value; }
        }

        public Color SkyColor
        {
            get { return toColor(lights.sky); }
            set { lights.sky = fromColor(value); }
        }

        public float SkyMult
        {
            get { return lights.skyMult; }
            set { lights.skyMult = value; }
        }

        public Color FogColor
        {
            get { return toColor(lights.fogColor); }
            set { lights.fogColor = fromColor(value); }
        }

        public float FogDistance
        {
            get { return lights.fogDistance; }
            set { lights.fogDistance = value; }
        }

        public float FogBlend
        {
            get { return lights.fogBlend; }
            set { lights.fogBlend = value; }
        }

        /// <summary>
        /// Keeps the colours in the last loaded lighting and fog files, then reads those files again.
        /// </summary>
        public void reloadSettings()
        {
            // Saving comes first so the current values reach the files before they are read back.
            // Loading first would replace the edits with the old file contents.
            NativeModule.saveLighting(lights);
            NativeModule.loadLighting(lights, lights.lightingFile);
            NativeModule.loadFog(lights, lights.fogFile);
        }

        private static Color toColor(float[] c)
        {
            return Color.FromArgb(channel(c[0]), channel(c[1]), channel(c[2]));
        }

        private static int channel(float v)
        {
            // Clamps to 0..1, scales to 0..255 and rounds half to even: 0.5 gives 127.5, which
            // rounds to 128, and 1.3 clamps to 255.
            return (int)Math.Round(Math.Min(Math.Max(v, 0f), 1f) * 255f);
        }

        private static float[] fromColor(Color c)
        {
            // This is the inverse of toColor, dropping alpha. A round trip can shift a value
            // slightly: 0.5 becomes 128, then 128/255 ≈ 0.502.
            return new float[] { c.R / 255f, c.G / 255f, c.B / 255f };
        }
    } // end of class: kLightSettings
} // end of namespace: norveRix
