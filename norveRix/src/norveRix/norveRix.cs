/*
 * Exposes a managed front end over native graphics objects held as raw pointers: the scene graph,
 * camera, mouse control, spline editor, AI spline and suspension animator. Each public method
 * either forwards to a NativeModule function or reads or writes a value at a fixed byte offset
 * inside one of those native objects, so the pointers must be set before these methods run. Camera
 * spline playback is driven by shared fields: play stores speed and lookahead and switches
 * controlMode to eSpline, while pause and stop return it to eFree. Many spline methods check
 * splineEditor, and some also aiSpline, and do nothing or return a default when a pointer is null.
 */
using ksMathCore;
using NativeModule = b.ThisModule;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Runtime.CompilerServices;

namespace norveRix
{
    public partial class ksGraphics
    {
        /// <summary>
        /// Native node pointer that clearCubeMapRenderer resets to null; that method only drops the
        /// pointer and frees nothing.
        /// </summary>
        internal unsafe norveRix.Node* cubeMapParent;

        /// <summary>
        /// Selects what drives the camera: playCameraSpline sets eSpline, and pauseCameraSpline and
        /// stopCameraSpline set eFree.
        /// </summary>
        internal norveRix.eCameraControlMode controlMode;

        internal float currentCameraSplinePosition;

        internal float cameraSplineLookahead;

        /// <summary>
        /// Set by playCameraSpline or by its own setter; playCameraSpline stores it only when
        /// cameraSpline is not null.
        /// </summary>
        internal float cameraSplineSpeedMult;

        internal unsafe norveRix.InterpolatingSpline* cameraSpline;

        internal unsafe norveRix.CameraManager* cameraManager;

        internal unsafe norveRix.Model* axis3D;

        internal static norveRix.ksGraphics singleton;

        internal unsafe norveRix.GraphicsManager* graphics;

        /// <summary>
        /// Read as an int at byte offset 0 by setMeshPropertyByMaterial and at byte offset 4 by
        /// getRoot and getMaterialList, so it must be set before those calls.
        /// </summary>
        internal unsafe norveRix.SceneGraph* sceneGraph;

        internal unsafe std.wstring* screenMessage;

        internal unsafe std.wstring* splineEditScreenMessage;

        internal uint screenMessageTime;

        internal unsafe norveRix.Font* screenFont;

        /// <summary>
        /// Several spline methods require both this and splineEditor to be non-null, and
        /// isSplineLoaded reports exactly that condition.
        /// </summary>
        internal unsafe norveRix.AISpline* aiSpline;

        internal float animationSpeed;

        internal float cameraSpeedMult;

        internal float cameraPrecision;

        /// <summary>
        /// Written directly at byte offset 4 by onMouseWheel and at byte offset 108 by
        /// setRenderAxisMode, and reinterpreted as a Camera pointer by getCamera.
        /// </summary>
        internal unsafe norveRix.CameraForward* camera1;

        /// <summary>
        /// Both of its writers check it for null; the floats at byte offsets 64 to 96 hold the
        /// values they set.
        /// </summary>
        internal unsafe norveRix.SuspensionAnimator* suspAnimator;

        /// <summary>
        /// The two-argument setMoveSpeedSteps reads its current base step from the float at byte
        /// offset 4 of this object.
        /// </summary>
        internal unsafe norveRix.CameraMouseControlBase* mouseControl;

        internal unsafe ksMath.vec3f* cameraDestination;

        internal unsafe ksMath.vec3f* cameraTarget;

        internal unsafe norveRix.GameTime* gameTime;

        internal unsafe norveRix.SkyBox* skyBox;

        internal bool wasFocused;

        internal unsafe norveRix.SplineEditor* splineEditor;

        internal unsafe std.wstring* vectNodeNames;

        internal unsafe ksMath.mat44f* vectNodeMatrix;

        internal unsafe norveRix.NormalRenderer* normalRenderer;

        internal unsafe norveRix.DebugLog* log;

        internal unsafe norveRix.CrashGuard* crashGuard;

        /// <summary>
        /// Reports the NativeModule flag; MarshalAs U1 makes the bool cross interop as a single
        /// byte, as on the other bool getters and parameters here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool areGlassesBrokenShowed()
        {
            return NativeModule.areBrokenGlassShowed;
        }

        /// <summary>
        /// Writes the same NativeModule flag that getGridVisibility reads, so a set is seen by the
        /// next get.
        /// </summary>
        public void setGridVisibility([MarshalAs(UnmanagedType.U1)] bool value)
        {
            NativeModule.isGridVisible = value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool getGridVisibility()
        {
            return NativeModule.isGridVisible;
        }

        /// <summary>
        /// Pairs with getCrossVisibility through one shared NativeModule flag.
        /// </summary>
        public void setCrossVisibility([MarshalAs(UnmanagedType.U1)] bool value)
        {
            NativeModule.isCrossVisible = value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool getCrossVisibility()
        {
            return NativeModule.isCrossVisible;
        }

        public unsafe void setMoveSpeedSteps(float @base, float shift, float ctrl)
        {
            NativeModule.setCameraMoveSpeedSteps(mouseControl, @base, shift, ctrl);
        }

        /// <summary>
        /// Keeps the current base step by reading the float at byte offset 4 of mouseControl and
        /// passing it back, so only the shift and ctrl steps change.
        /// </summary>
        public unsafe void setMoveSpeedSteps(float shift, float ctrl)
        {
            NativeModule.setCameraMoveSpeedSteps(mouseControl, *(float*)((byte*)mouseControl + 4), shift, ctrl);
        }

        /// <summary>
        /// Each of the four change...Analogic methods forwards its arguments unchanged to
        /// changeTempAnalogic, so all four behave identically.
        /// </summary>
        public void changeWaterTempAnalogic(string name, float zero, float min_value, float step, float temp)
        {
            changeTempAnalogic(name, zero, min_value, step, temp);
        }

        public void changeOilTempAnalogic(string name, float zero, float min_value, float step, float temp)
        {
            changeTempAnalogic(name, zero, min_value, step, temp);
        }

        public void changeSpeedAnalogic(string name, float zero, float min_value, float step, float temp)
        {
            changeTempAnalogic(name, zero, min_value, step, temp);
        }

        public void changeRPMAnalogic(string name, float zero, float min_value, float step, float temp)
        {
            changeTempAnalogic(name, zero, min_value, step, temp);
        }

        /// <summary>
        /// Multiplies the native result by 3.6, so a native value of 20 comes back as 72.
        /// </summary>
        public float evalProjSpeed(float radius, float latg, float camberRAD)
        {
            return NativeModule.ksSpeedFromRadius(radius, latg, camberRAD) * 3.6f;
        }

        /// <summary>
        /// Builds the node from the int at byte offset 4 of sceneGraph; getMaterialList uses the
        /// same value.
        /// </summary>
        public unsafe norveRix.kNode getRoot()
        {
            return new norveRix.kNode(*(int*)((byte*)sceneGraph + 4));
        }

        public void addDLCKey(uint key)
        {
            NativeModule.registerDLCKey(key);
        }

        public unsafe norveRix.MaterialList getMaterialList()
        {
            return new norveRix.MaterialList(*(int*)((byte*)sceneGraph + 4));
        }

        public void onResize(int width, int height)
        {
        }

        /// <summary>
        /// For example, step 3 calls selectNextAIPoint three times and step -2 calls
        /// selectPreviousAIPoint twice.
        /// </summary>
        public unsafe void moveCurrentAIPoint(int step)
        {
            // A step moves that many points: forward when positive, back otherwise (zero moves one
            // point back).
            for(int i = 0; i < System.Math.Max(1, System.Math.Abs(step)); i++)
            {
                if(step <= 0)
                {
                    NativeModule.selectPreviousAIPoint(splineEditor);
                }
                else
                {
                    NativeModule.selectNextAIPoint(splineEditor);
                }
            }
        }

        public List<float> getAIRadiusProfile(int range)
        {
            return new List<float>();
        }

        /// <summary>
        /// Hands the native calculation the int at byte offset 4 of splineEditor, rather than the
        /// editor pointer itself, along with range.
        /// </summary>
        public unsafe void calculateAIRadius(int range)
        {
            NativeModule.calculateSplineRadius(*(int*)((byte*)splineEditor + 4), range);
        }

        /// <summary>
        /// A null material is sent as 0 in place of a material handle; both paths pass the int at
        /// byte offset 0 of sceneGraph.
        /// </summary>
        public unsafe void setMeshPropertyByMaterial(norveRix.kMaterial material, norveRix.kMeshProperty prop, float value)
        {
            if(material != null)
            {
                NativeModule.setMeshPropertyForMaterial(material.material, *(int*)sceneGraph, prop, value);
                return;
            }
            NativeModule.setMeshPropertyForMaterial(0, *(int*)sceneGraph, prop, value);
        }

        public unsafe void invertCamberOnSplineSelectedIndices()
        {
            if(splineEditor != null)
            {
                NativeModule.invertCamberOnSelectedIndices(splineEditor);
            }
        }

        /// <summary>
        /// Reinterprets camera1 as a Camera pointer for the wrapper.
        /// </summary>
        public unsafe norveRix.kCamera getCamera()
        {
            return new norveRix.kCamera((norveRix.Camera*)camera1);
        }

        public unsafe norveRix.kLightSettings getLightSettings()
        {
            return new norveRix.kLightSettings(graphics);
        }

        public unsafe void setShadowMapBias(float b0, float b1, float b2)
        {
            NativeModule.setShadowBias(graphics, b0, b1, b2);
        }

        /// <summary>
        /// Scales delta by 1/120 and truncates to int before subtracting: delta 120 lowers the
        /// value by 1, delta -240 raises it by 2, and delta 60 truncates to 0 and changes nothing.
        /// The result is then clamped to the range 1 to 120.
        /// </summary>
        public unsafe void onMouseWheel(int delta)
        {
            float* fov = (float*)((byte*)camera1 + 4);
            *fov = *fov - (int)(delta * 0.008333334f);
            if(*fov > 120f)
            {
                *fov = 120f;
            }
            else if(*fov < 1f)
            {
                *fov = 1f;
            }
        }

        /// <summary>
        /// A null camera is ignored; otherwise the wrapped camera goes to the other
        /// setCameraFromHere overload.
        /// </summary>
        public unsafe void setCameraFromHere(norveRix.kACCamera camera)
        {
            if(camera != null)
            {
                setCameraFromHere(camera.camera);
            }
        }

        /// <summary>
        /// Stores the in point at byte offset 12 and the out point at byte offset 16 of
        /// splineEditor, without calling into the native module.
        /// </summary>
        public unsafe void setCameraInOutPoints(float inpoint, float outpoint)
        {
            *(float*)((byte*)splineEditor + 12) = inpoint;
            *(float*)((byte*)splineEditor + 16) = outpoint;
        }

        /// <summary>
        /// The native editor holds the position, so both getCurrentSplinePos and
        /// setCurrentSplinePos go through NativeModule rather than a field.
        /// </summary>
        public unsafe float getCurrentSplinePos()
        {
            return NativeModule.getSplineEditorPosition(splineEditor);
        }

        public unsafe void setCurrentSplinePos(float v)
        {
            NativeModule.setSplineEditorPosition(splineEditor, v);
        }

        public void setAnimationSpeed(float v)
        {
            animationSpeed = v;
        }

        /// <summary>
        /// Writes the mode straight into the int at byte offset 108 of camera1; the value is not
        /// range-checked here.
        /// </summary>
        public unsafe void setRenderAxisMode(int mode)
        {
            *(int*)((byte*)camera1 + 108) = mode;
        }

        /// <summary>
        /// Stores the four wheel values at byte offsets 80 to 92 and the steering value at offset
        /// 96 after multiplying it by 0.017453, about pi/180, so 90 becomes about 1.5708. Nothing
        /// is written when suspAnimator is null.
        /// </summary>
        public unsafe void setSuspensionAnimationPosition(float lf, float rf, float lr, float rr, float steerDEG)
        {
            if(suspAnimator != null)
            {
                *(float*)((byte*)suspAnimator + 80) = lf;
                *(float*)((byte*)suspAnimator + 84) = rf;
                *(float*)((byte*)suspAnimator + 88) = lr;
                *(float*)((byte*)suspAnimator + 92) = rr;
                *(float*)((byte*)suspAnimator + 96) = steerDEG * 0.017453f;
            }
        }

        /// <summary>
        /// Uses byte offsets 64 to 76, and writes nothing when suspAnimator is null.
        /// </summary>
        public unsafe void setWheelSpeed(float v)
        {
            if(suspAnimator != null)
            {
                *(float*)((byte*)suspAnimator + 64) = v;
                // All four wheels get the same speed, so v = 5 writes 5, 5, 5, 5.
                *(float*)((byte*)suspAnimator + 68) = v;
                *(float*)((byte*)suspAnimator + 72) = v;
                *(float*)((byte*)suspAnimator + 76) = v;
            }
        }

        /// <summary>
        /// Without a cameraSpline the call changes nothing, including speed and lookahead;
        /// otherwise both are stored before the mode switches to eSpline.
        /// </summary>
        public unsafe void playCameraSpline(float speedMultiplier, float lookahead)
        {
            if(cameraSpline != null)
            {
                cameraSplineSpeedMult = speedMultiplier;
                cameraSplineLookahead = lookahead;
                controlMode = norveRix.eCameraControlMode.eSpline;
            }
        }

        /// <summary>
        /// Differs from pauseCameraSpline only by also calling setCurrentCameraSplinePosition with
        /// 0; pause leaves currentCameraSplinePosition as it is.
        /// </summary>
        public void stopCameraSpline()
        {
            controlMode = norveRix.eCameraControlMode.eFree;
            setCurrentCameraSplinePosition(0f);
        }

        public void pauseCameraSpline()
        {
            controlMode = norveRix.eCameraControlMode.eFree;
        }

        /// <summary>
        /// Unlike playCameraSpline, this setter and setCameraSplineLookahead store their value even
        /// when no cameraSpline is loaded.
        /// </summary>
        public void setCameraSplineSpeedMult(float aSpeed)
        {
            cameraSplineSpeedMult = aSpeed;
        }

        public void setCameraSplineLookahead(float aLookahead)
        {
            cameraSplineLookahead = aLookahead;
        }

        public void setCameraSpeedMult(float aSpeed)
        {
            cameraSpeedMult = aSpeed;
        }

        public void setCameraPrecision(float aPrecision)
        {
            cameraPrecision = aPrecision;
        }

        public unsafe void clearCubeMapRenderer()
        {
            cubeMapParent = null;
        }

        /// <summary>
        /// Side 0 sets the flag at byte offset 88 of splineEditor; any other side, including
        /// negatives, sets the flag at offset 89.
        /// </summary>
        public unsafe void showSideSpline(int side, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            if(splineEditor != null)
            {
                if(side != 0)
                {
                    *(bool*)((byte*)splineEditor + 89) = value;
                }
                else
                {
                    *(bool*)((byte*)splineEditor + 88) = value;
                }
            }
        }

        /// <summary>
        /// Needs both splineEditor and aiSpline, unlike setShowInterpolation, which needs only
        /// splineEditor.
        /// </summary>
        public unsafe void showCamberOnSpline([MarshalAs(UnmanagedType.U1)] bool value)
        {
            if (splineEditor != null && aiSpline != null)
            {
                *(bool*)((byte*)splineEditor + 90) = value;
            }
        }

        public unsafe void allowSplineEdit([MarshalAs(UnmanagedType.U1)] bool value)
        {
            if (splineEditor != null && aiSpline != null)
            {
                *(bool*)((byte*)splineEditor + 91) = value;
            }
        }

        public unsafe void refreshSplines()
        {
            if(splineEditor != null && aiSpline != null)
            {
                NativeModule.refreshSplineEditor(splineEditor);
            }
        }

        /// <summary>
        /// Loaded means both splineEditor and aiSpline are non-null, the same test several other
        /// spline methods use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isSplineLoaded()
        {
            if(splineEditor != null && aiSpline != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 0 when either pointer is null.
        /// </summary>
        public unsafe float getSplineSampleDistance()
        {
            if(splineEditor != null && aiSpline != null)
            {
                return NativeModule.getSampleDistance(splineEditor);
            }
            return 0f;
        }

        /// <summary>
        /// Multiplies decimeters by 0.1 before the native call, so 25 becomes 2.5.
        /// </summary>
        public unsafe void resampleSpline(float decimeters)
        {
            if(splineEditor != null && aiSpline != null)
            {
                NativeModule.resample(splineEditor, decimeters * 0.1f);
            }
        }

        /// <summary>
        /// Needs only aiSpline; the unchecked cast means an out-of-range native count does not
        /// throw.
        /// </summary>
        public unsafe int getSplinePointsCount()
        {
            if(aiSpline != null)
            {
                return unchecked((int)NativeModule.getPointCount(aiSpline));
            }
            return 0;
        }

        public unsafe void setShowInterpolation([MarshalAs(UnmanagedType.U1)] bool value)
        {
            if (splineEditor != null)
            {
                *(bool*)((byte*)splineEditor + 92) = value;
            }
        }

        /// <summary>
        /// Start, finish and cancel editing each check only splineEditor and then forward it to
        /// NativeModule.
        /// </summary>
        public unsafe void startEditingSpline()
        {
            if(splineEditor != null)
            {
                NativeModule.startEditing(splineEditor);
            }
        }

        public unsafe void finishEditingSpline()
        {
            if(splineEditor != null)
            {
                NativeModule.finishEditing(splineEditor);
            }
        }

        public unsafe void cancelEditingSpline()
        {
            if(splineEditor != null)
            {
                NativeModule.cancelEditing(splineEditor);
            }
        }

        public unsafe void setSplineCurrentIndicesToDefault()
        {
            if(splineEditor != null)
            {
                NativeModule.setCurrentIndicesToDefault(splineEditor);
            }
        }

        internal void renderSpline()
        {
        }

        static ksGraphics()
        {
        }
    } // end of class: ksGraphics
} // end of namespace: norveRix

namespace norveRix
{
    public enum eBlendModeNET : int
    {
        eOpaque = 0,
        eAlphaBlend = 1,
        eAlphaTest = 2,
    } // end of enum: eBlendModeNET

    public enum eDepthModeNET : int
    {
        eDepthNormal = 0,
        eNoZWrite = 1,
        eOff = 2,
    } // end of enum: eDepthModeNET

    /// <summary>
    /// IS_TRANSPARENT is an alias sharing the value 0 with Transparent, so the enum has two
    /// distinct values; setMeshPropertyByMaterial passes them to the native call.
    /// </summary>
    public enum kMeshProperty : int
    {
        Transparent = 0,
        IS_TRANSPARENT = Transparent,
        PROPERTY_CASTS_SHADOWS = 1,
    } // end of enum: kMeshProperty
} // end of namespace: norveRix
