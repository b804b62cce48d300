/*
 * Drives the native scene for the editor. The constructor creates the graphics manager, scene
 * graph, view camera, mouse control, camera manager and spline editor; the methods then forward
 * loading, saving, picking and editing to NativeModule with those objects. Shared state lives in
 * fields. camera1 is the view camera used by picking, look-at, track cameras and spline placement,
 * and aiSpline gates the waypoint calls. cameraSpline, currentCameraSplinePosition and
 * suspAnimator, which loadCarAnimations sets, feed the per-frame update.
 */
using ksMathCore;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NativeModule = b.ThisModule;

namespace norveRix
{
    public partial class ksGraphics
    {
        public unsafe ksGraphics(IntPtr windowHandle)
        {
            // The most recently constructed instance replaces any earlier singleton.
            singleton = this;
            graphics = NativeModule.createGraphicsManager(windowHandle);
            sceneGraph = NativeModule.createSceneGraph();
            camera1 = NativeModule.createCamera();
            mouseControl = NativeModule.createMouseControl();
            cameraManager = (norveRix.CameraManager*)NativeModule.createCameraManager();
            splineEditor = (norveRix.SplineEditor*)NativeModule.allocBlock(128);
            // All speed and precision multipliers start at 1, so animation and camera motion are
            // unscaled until changed.
            animationSpeed = 1f;
            cameraSpeedMult = 1f;
            cameraPrecision = 1f;
            cameraSplineSpeedMult = 1f;
        }

        /// <summary>
        /// Turns the car's wheels once car animations are loaded, and plays the camera spline when
        /// its mode is on.
        /// </summary>
        public unsafe void update(float dt)
        {
            if(suspAnimator != null)
            {
                // Wheel animation is skipped until loadCarAnimations sets suspAnimator, and its
                // time step is scaled by animationSpeed.
                NativeModule.animateWheels(sceneGraph, suspAnimator, dt * animationSpeed);
            }
            if(controlMode == norveRix.eCameraControlMode.eSpline && cameraSpline != null)
            {
                float length = NativeModule.getCameraSplineLength(cameraSpline);
                // The step is a fraction of the spline, dt times speed over length: length 200, dt
                // 0.5 and speed 1 add 0.0025. A zero or negative length adds nothing, which avoids
                // a divide by zero.
                float position = currentCameraSplinePosition + (length > 0f ? dt * cameraSplineSpeedMult / length : 0f);
                // Subtracting the floor wraps the position into 0..1: 0.999 plus 0.005 gives
                // 1.004, which becomes 0.004, and -0.1 becomes 0.9.
                setCurrentCameraSplinePosition(position - (float)Math.Floor(position));
            }
        }

        public void render()
        {
        }

        /// <summary>
        /// Imports the file as a new model under the root and returns its number of materials.
        /// </summary>
        public unsafe uint loadFBX(string filename)
        {
            return NativeModule.loadFBX(sceneGraph, filename);
        }

        public unsafe void loadKN5(string filename)
        {
            NativeModule.loadKN5(sceneGraph, filename);
        }

        public unsafe void saveKN5(string file, [MarshalAs(UnmanagedType.U1)] bool isTrack, int format, [MarshalAs(UnmanagedType.U1)] bool saveTextures, [MarshalAs(UnmanagedType.U1)] bool experimental, uint key)
        {
            NativeModule.saveKN5(sceneGraph, file, saveTextures);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool loadPersistence(string iniFile, string modelNodeName, out uint dlcKey)
        {
            return NativeModule.loadPersistence(sceneGraph, iniFile, modelNodeName, out dlcKey);
        }

        public unsafe void savePersistence(int modelIndex, uint dlcKey)
        {
            NativeModule.savePersistence(sceneGraph, modelIndex, dlcKey);
        }

        public unsafe string getModelFilename(int modelIndex)
        {
            b.Engine.EngineNode root = NativeModule.getRoot(sceneGraph);
            // Model indexes are positions among the root's children. An index outside them returns
            // an empty string rather than throwing.
            if(modelIndex < 0 || modelIndex >= root.children.Count)
            {
                return "";
            }
            return root.children[modelIndex].fileName;
        }

        public List<string> getShaderList()
        {
            // Names come in the order of NativeModule.shaders, and a fresh list is built on each
            // call.
            List<string> list = new List<string>();
            foreach (b.Engine.EngineShader s in NativeModule.shaders)
            {
                list.Add(s.name);
            }
            return list;
        }

        /// <summary>
        /// The nearest mesh whose bounds the ray from the camera through the pixel meets, or null.
        /// </summary>
        public unsafe norveRix.kMesh pickMesh(int x, int y, int w, int h)
        {
            int mesh = NativeModule.pickMesh(sceneGraph, camera1, x, y, w, h);
            // Zero from the native pick means no mesh was hit, and gives null.
            return mesh != 0 ? (norveRix.kMesh)norveRix.kNode.create(mesh) : null;
        }

        /// <summary>
        /// Writes the mesh handle into the scene graph block at byte offset 8, or 0 when mesh is
        /// null.
        /// </summary>
        public unsafe void setSelectedMesh(norveRix.kMesh mesh)
        {
            *(int*)((byte*)sceneGraph + 8) = mesh != null ? mesh.node : 0;
        }

        public unsafe Vector3 getCameraPosition()
        {
            float* c = (float*)camera1;
            // Position is read from floats 4 to 6 of the camera block and direction from floats 7
            // to 9. moveToLookAt writes the same position floats.
            return new Vector3(c[4], c[5], c[6]);
        }

        public unsafe Vector3 getCameraDirection()
        {
            float* c = (float*)camera1;
            return new Vector3(c[7], c[8], c[9]);
        }

        /// <summary>
        /// Keeps the viewing direction and moves the camera to the given distance from the point.
        /// </summary>
        public unsafe void moveToLookAt(float x, float y, float z, float distance)
        {
            float* c = (float*)camera1;
            // The position becomes the point minus direction times distance. Looking along (0, 0,
            // 1) at the origin with distance 5 puts the camera at (0, 0, -5); the distance is
            // exact only when the direction has unit length.
            c[4] = x - c[7] * distance;
            c[5] = y - c[8] * distance;
            c[6] = z - c[9] * distance;
        }

        public unsafe void lookAt(float x, float y, float z)
        {
            NativeModule.cameraLookAt(camera1, x, y, z);
        }

        public void collapseNode(norveRix.kNode node)
        {
            NativeModule.collapseNode(NativeModule.getNode(node.node));
        }

        public unsafe void reorderNodes()
        {
            NativeModule.reorderNodes(NativeModule.getRoot(sceneGraph));
        }

        internal unsafe void changeTempAnalogic(string name, float zero, float min_value, float step, float temp)
        {
            // The needle angle is linear in the value: zero -120, min_value 50, step 2 and temp 90
            // give -120 + 40 × 2 = -40.
            NativeModule.setGaugeAngle(sceneGraph, name, zero + (temp - min_value) * step);
        }

        public unsafe void loadFBXAnimation(string file)
        {
            NativeModule.loadAnimation(sceneGraph, file);
        }

        public unsafe void loadCarAnimations(string folder)
        {
            // Loads every .fbx file directly in the folder, without subfolders, as an animation
            // before creating the suspension animator. From then on, update animates the wheels.
            foreach (string file in System.IO.Directory.GetFiles(folder, "*.fbx"))
            {
                NativeModule.loadAnimation(sceneGraph, file);
            }
            suspAnimator = NativeModule.createSuspensionAnimator();
        }

        public unsafe void saveDriverBasePos(string file)
        {
            NativeModule.saveHierarchy(sceneGraph, file);
        }

        public unsafe void loadDriverBasePos(string file)
        {
            NativeModule.loadHierarchy(sceneGraph, file);
        }

        /// <summary>
        /// The cube map is rendered around the named node: SCENE_ROOT or one of its children.
        /// </summary>
        public unsafe void addCubeMapNode(string name)
        {
            b.Engine.EngineNode n = NativeModule.findNode(NativeModule.getRoot(sceneGraph), name);
            // An unknown name leaves cubeMapParent as it was. A found node gets a new 16-byte
            // block whose first int is its handle.
            if(n != null)
            {
                cubeMapParent = (norveRix.Node*)NativeModule.allocBlock(16);
                *(int*)cubeMapParent = n.handle;
            }
        }

        public unsafe void setSunDirection(float zenith, float azimuth)
        {
            // Writes the same fields that kLightSettings exposes as Angle and SunHeadingAngle.
            b.Engine.EngineLights lights = NativeModule.getLights(graphics);
            lights.angle = zenith;
            lights.heading = azimuth;
        }

        public unsafe void setPPfilter(string name)
        {
            NativeModule.getLights(graphics).ppFilter = name;
        }

        public unsafe void loadLightingSettings(string file)
        {
            NativeModule.loadLighting(NativeModule.getLights(graphics), file);
        }

        public unsafe void loadFogSettings(string file)
        {
            NativeModule.loadFog(NativeModule.getLights(graphics), file);
        }

        public unsafe void saveTexture(string name, string folder)
        {
            NativeModule.saveTexture(sceneGraph, name, folder);
        }

        public unsafe void reloadTexture(string path)
        {
            NativeModule.reloadTexture(sceneGraph, path);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool areBlurredRimsVisible()
        {
            return NativeModule.areBlurredRimsShowed;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCockpitHD()
        {
            return NativeModule.isCockpitHR;
        }

        public unsafe void loadAISpline(string file)
        {
            aiSpline = NativeModule.loadAISpline(splineEditor, file);
        }

        public unsafe void saveAISpline(string file)
        {
            // With no AI spline loaded nothing is saved; getCurrentWaypointInfo and
            // setWaypointInfo also check aiSpline first.
            if(aiSpline != null)
            {
                NativeModule.saveAISpline(splineEditor, file);
            }
        }

        public unsafe norveRix.ksWaypoinInfo getCurrentWaypointInfo()
        {
            if(aiSpline == null)
            {
                return new norveRix.ksWaypoinInfo();
            }
            b.Engine.EngineAIPoint p = NativeModule.getCurrentAIPoint(splineEditor);
            // Copies the four values of the current AI point into a new holder.
            return new norveRix.ksWaypoinInfo { radius = p.radius, camber = p.camber, sideLeft = p.left, sideRight = p.right };
        }

        /// <summary>
        /// Mode 0 gives every selected point the current values plus the added ones; any other mode
        /// adds the added values to what each selected point has.
        /// </summary>
        public unsafe void setWaypointInfo(norveRix.ksWaypoinInfo current, int mode, norveRix.ksWaypoinInfo add)
        {
            // With no AI spline, or a null current or add, every point stays unchanged.
            if(aiSpline != null && current != null && add != null)
            {
                foreach (b.Engine.EngineAIPoint p in NativeModule.getSelectedAIPoints(splineEditor))
                {
                    // With current radius 10, add 2 and a point at 5, mode 0 gives 12 and any
                    // other mode gives 7.
                    p.radius = (mode == 0 ? current.radius : p.radius) + add.radius;
                    p.camber = (mode == 0 ? current.camber : p.camber) + add.camber;
                    p.left = (mode == 0 ? current.sideLeft : p.left) + add.sideLeft;
                    p.right = (mode == 0 ? current.sideRight : p.right) + add.sideRight;
                }
            }
        }

        public unsafe List<norveRix.kACCamera> getTrackCameraList()
        {
            List<norveRix.kACCamera> list = new List<norveRix.kACCamera>();
            // Each handle gets a new kACCamera, and the list is rebuilt on every call.
            foreach (int camera in NativeModule.getTrackCameras(cameraManager))
            {
                list.Add(new norveRix.kACCamera(camera));
            }
            return list;
        }

        public unsafe void addCameraHere()
        {
            NativeModule.addTrackCamera(cameraManager, camera1);
        }

        internal unsafe void setCameraFromHere(int camera)
        {
            NativeModule.setTrackCameraFrom(camera, camera1);
        }

        public unsafe void moveToTrackCamera(norveRix.kACCamera camera)
        {
            if(camera != null)
            {
                NativeModule.moveCameraTo(camera1, camera.camera);
                setCameraInOutPoints(camera.InPoint, camera.OutPoint);
            }
        }

        public unsafe void loadTrackCameras(string file)
        {
            NativeModule.loadTrackCameras(cameraManager, file);
        }

        public unsafe void saveTrackCameras(string file)
        {
            NativeModule.saveTrackCameras(cameraManager, file);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool loadCameraSpline(string file)
        {
            norveRix.InterpolatingSpline* spline = NativeModule.loadCameraSpline(file);
            // A failed load returns false and keeps the previous spline and position.
            if(spline == null)
            {
                return false;
            }
            cameraSpline = spline;
            // A new spline starts at its beginning, so the camera is placed on it at once.
            setCurrentCameraSplinePosition(0f);
            return true;
        }

        /// <summary>
        /// Puts the camera at the fraction of the camera spline, looking at the point lookahead
        /// metres further on.
        /// </summary>
        public unsafe void setCurrentCameraSplinePosition(float position)
        {
            // The position is stored even with no spline loaded, but only a loaded spline moves
            // the camera.
            currentCameraSplinePosition = position;
            if(cameraSpline != null)
            {
                NativeModule.placeCameraOnSpline(camera1, cameraSpline, position, cameraSplineLookahead);
            }
        }
    } // end of class: ksGraphics
} // end of namespace: norveRix
