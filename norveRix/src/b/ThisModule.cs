/*
 * Declares, in one partial static class, the native routines a mixed managed and native module
 * calls, and the managed helpers that stand in for small C++ library and math functions. The
 * extern methods bind C runtime, Windows and engine functions for graphics, splines, animation and
 * model files, mostly through raw pointers. The helpers work on native layouts by byte offset:
 * wide strings with an inline buffer of 8 UTF-16 units, vectors held as three pointers, shared
 * pointers as two words, plus 3-vector and 4×4 matrix math. The rest drives module load and
 * unload. A GCHandle carries the current failure message, the counter aql decides when final
 * teardown runs, and a reference-counted monitor lock guards exit-callback lists whose begin and
 * end pointers are kept in EncodePointer form.
 */
#pragma warning disable 0109
#pragma warning disable 0414
#pragma warning disable 0626
#pragma warning disable 0649

using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;

namespace b
{
	internal partial class ThisModule
	{
		/// <summary>
		/// Set to 1 by the first DomainUnload call that passes its Interlocked.Exchange gate, so a
		/// repeated unload notification skips the teardown; ResetUnloadHandled puts it back to 0.
		/// FixedAddressValueType keeps this and the other statics here at one fixed address, so
		/// native code can hold pointers to them.
		/// </summary>
		[FixedAddressValueType]
		internal static int domainUnloadHandled;

		/// <summary>
		/// Cleared to Progress.State.Uninitialized by ResetFourthInitState; the first, second and
		/// third states below follow the same pattern, each with its own reset method.
		/// </summary>
		[FixedAddressValueType]
		internal static Progress.State fourthInitState;

		[FixedAddressValueType]
		internal static bool initializedFlag;

		[FixedAddressValueType]
		internal static Progress.State secondInitState;

		/// <summary>
		/// Gate for DomainUnload: while it is 0, unload notifications do nothing at all and do not
		/// even mark domainUnloadHandled. ResetAppDomainInitialized writes 0 here.
		/// </summary>
		[FixedAddressValueType]
		internal static int appDomainInitialized;

		[FixedAddressValueType]
		internal static Progress.State firstInitState;

		[FixedAddressValueType]
		internal static Progress.State thirdInitState;

		/// <summary>
		/// Capacity of the app-domain exit list counted in entries, not bytes.
		/// _initatexit_app_domain starts it at 32, a 128-byte block of 4-byte entries, and
		/// _atexit_helper raises it when the list fills.
		/// </summary>
		[FixedAddressValueType]
		internal static uint __exit_list_size_app_domain;

		/// <summary>
		/// Start of the app-domain exit list, stored in EncodePointer form; it has to pass through
		/// DecodePointer before it is dereferenced, as _atexit_helper does.
		/// </summary>
		[FixedAddressValueType]
		internal static unsafe delegate*<void>* __onexitbegin_app_domain;

		/// <summary>
		/// One past the last registered entry of the same list, also encoded. It equals the begin
		/// pointer when the list is empty, and the byte distance between the two divided by 4 is
		/// the entry count.
		/// </summary>
		[FixedAddressValueType]
		internal static unsafe delegate*<void>* __onexitend_app_domain;

		/// <summary>
		/// Raw value of the GCHandle that GetLock turns back into a handle. Null means no lock is
		/// recorded, and GetLock then returns null; SetLock clears it before storing a new lock
		/// object.
		/// </summary>
		[FixedAddressValueType]
		internal static unsafe void* lockHandle;

		/// <summary>
		/// Number of AddLockRef calls not yet matched by ReleaseLockRef; when ReleaseLockRef brings
		/// it to 0, bfd runs. AddLockRef resets it to 0 whenever it has to create a fresh lock
		/// object.
		/// </summary>
		[FixedAddressValueType]
		internal static int lockRefCount;

		/// <summary>
		/// Windows API that reverses EncodePointer. _atexit_helper uses the pair so the exit-list
		/// begin and end pointers are never stored in plain form.
		/// </summary>
		[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		[SecurityCritical]
		[SuppressUnmanagedCodeSecurity]
		public unsafe static extern void* DecodePointer(void* Ptr);

		/// <summary>
		/// Windows API that transforms a pointer with a per-process value. Only DecodePointer
		/// recovers the original, so every read of the stored list pointers must go through it.
		/// </summary>
		[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		[SuppressUnmanagedCodeSecurity]
		[SecurityCritical]
		public unsafe static extern void* EncodePointer(void* Ptr);

		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void bfu();

		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bfv(sbyte* p0);

		/// <summary>
		/// C runtime block copy that accepts overlapping ranges, with sizes in bytes. MoveString
		/// uses it for inline string buffers, and CopyNodes, CopyMeshes and CopyInts use it for
		/// element ranges.
		/// </summary>
		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void* memmove(void* p0, void* p1, uint p2);

		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bfw(sbyte* p0);

		/// <summary>
		/// C++ operator new taking a byte count; RegisterFacet asks it for an 8-byte list node.
		/// </summary>
		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void* @new(uint p0);

		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int __CxxQueryExceptionSize();

		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern int __CxxDetectRethrow(void* p0);

		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.exception* bfx(std.exception* p0, std.exception* p1);

		[DllImport("MSVCP80.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bfy(void* p0);

		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void delete(void* p0);

		[DllImport("MSVCP80.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bfz(std.exception* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void ShadowCameraSetArea(CameraShadowMapped* p0, float p1, float p2, float p3, float p4);

		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bgb(std._Container_base0* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerActionA(GraphicsManager* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerActionB(GraphicsManager* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void mul(mat44f* p0, mat44f* p1, mat44f* p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern Texture* ResourceStoreGetTexture(ResourceStore* p0, Texture* p1, std.av* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void AISplineAddPoint(AISpline* p0, vec3f* p1, AISplinePayload* p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void AISplineActionA(AISpline* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern AISplinePayload* AISplineGetPayloadAt(AISpline* p0, AISplinePayload* p1, float p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern vec3f* InterpolatingSplineGetPointAt(InterpolatingSpline* p0, vec3f* p1, float p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern float SplineGetLength(Spline* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void InterpolatingSplineActionA(InterpolatingSpline* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern vec3f* SplineGetPoint(Spline* p0, vec3f* p1, uint p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void AISplineSetPayload(AISpline* p0, uint p1, AISplinePayload p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern AISplinePayload* AISplineGetPayload(AISpline* p0, AISplinePayload* p1, uint p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern uint AISplineGetPayloadCount(AISpline* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern vec3f* NodeGetVector(Node* p0, vec3f* p1, vec3f* p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void NodeActionA(Node* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void MaterialActionA(Material* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.av* StringConvertA(std.av* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void ShaderVariableSet(ShaderVariable* p0, float* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void TextureActionA(Texture* p0);

		[DllImport("MSVCP80.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.exception* bfx(std.exception* p0, sbyte** p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern uint bgv(std.locale.id* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe static extern bool bgw(std.codecvt_base* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern int bgx(std.ap* p0, int* p1, sbyte* p2, sbyte* p3, sbyte** p4);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern uint bgy(std.locale.facet** p0, std.locale* p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U2)]
		internal unsafe static extern char bgz(std.aq* p0, sbyte p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern uint bha(std.locale.facet** p0, std.locale* p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe static extern bool bhb(std.ios_base* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe static extern bool bhc(std.ios_base* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern int bhd(std.ios_base* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern long bhe(std.ios_base* p0, long p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern long bhf(std.ios_base* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern long bhf(std.ios_base* p0, long p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.locale* bhg(std.ios_base* p0, std.locale* p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bhh(std.ay* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bhi(std.az* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern ushort bhj(std.az* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern ushort bhk(std.az* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bhl(std.ba* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bhm(std.ba* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bhn(std.bb* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bho(std.bb* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.az* bhp(std.bb* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.au* bhq(std.au* p0, std.ay* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bhr(std.au* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.au* bhs(std.au* p0, sbyte* p1, long p2);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.bc* bht(std.bc* p0, int p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.bc* bht(std.bc* p0, float p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bhu(std.ar* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.ar* bhv(std.ar* p0, sbyte* p1, long p2);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bhw(std.at* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bhx(std.bd* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern sbyte* bhy(std.ay* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern ushort bhz(std.az* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern char* bia(std.az* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern char* bib(std.az* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern char* bic(std.az* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern char* bid(std.az* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern char* bie(std.az* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bif(std.az* p0, char* p1, char* p2, char* p3);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern char* big(std.az* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bih(std.az* p0, char* p1, char* p2);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bih(std.az* p0, char* p1, char* p2, char* p3);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.ba* bii(std.ba* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U2)]
		internal unsafe static extern char bij(std.bb* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.bb* bik(std.bb* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.ar* bil(std.ar* p0, std.ay* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.at* bim(std.at* p0, std.az* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe static extern bool bin(std.at* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.bd* bio(std.bd* p0, std.az* p1, int p2);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern int bip(std.ax* p0, int* p1, sbyte* p2, sbyte* p3, sbyte** p4);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.ay* biq(std.ay* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.locale* bir(std.ay* p0, std.locale* p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bis(std.ay* p0, sbyte* p1, sbyte* p2, sbyte* p3);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bit(std.ay* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bit(std.ay* p0, sbyte** p1, sbyte** p2, int* p3, sbyte** p4, sbyte** p5, int* p6);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.az* biu(std.az* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.locale* biv(std.az* p0, std.locale* p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void biw(std.az* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.bc* bix(std.bb* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void biy(std.bc* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.bc* biz(std.bc* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern ushort bja(std.az* p0, [MarshalAs(UnmanagedType.U2)] char p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U2)]
		internal unsafe static extern char bjb(std.bb* p0, sbyte p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern uint bjc(std.locale.facet** p0, std.locale* p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern long bjd(std.az* p0, char* p1, long p2);

		[DllImport("MSVCP80.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.bad_cast* bje(std.bad_cast* p0, sbyte* p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static extern bool bjf();

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern int fclose(_iobuf* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern _iobuf* bjg(char* p0, int p1, int p2);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe static extern bool CheckStringWithGraphics(std.av* p0, GraphicsManager* p1, float p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void NativeActionA();

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerActionB(GraphicsManager* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe static extern bool CameraForwardYebisLoad(CameraForwardYebis* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void NativeActionB(uint p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.av* ksDecodeUtf8(std.av* p0, std.cp* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.cp* ksEncodeUtf8(std.cp* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void AISplineActionB(AISpline* p0, int p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroyAnimationPlayer(AnimationPlayer* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern AnimationPlayer* CreateAnimationPlayer(AnimationPlayer* p0, Animation* p1, Node* p2, AnimationPlayer.AnimationAddingMode p3);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void AnimationActionA(Animation* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.av* StringConvertB(std.av* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern Animation* FBXImporterLoadAnimation(FBXImporter* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void AISplineFileActionA(AISpline* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern AISpline* CreateAISpline(AISpline* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void AISplineFileActionB(AISpline* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroyAISpline(AISpline* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void SkeletonRendererRender(SkeletonRenderer* p0, Node* p1, Node* p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroySkeletonRenderer(SkeletonRenderer* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern SkeletonRenderer* CreateSkeletonRenderer(SkeletonRenderer* p0, GLRenderer* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void CameraManagerActionA(CameraManager* p0, std.av* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void CameraManagerActionB(CameraManager* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroyACCamera(ACCamera* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern ACCamera* CreateACCamera(ACCamera* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerSetValues(GraphicsManager* p0, float p1, float p2, float p3);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void TextureActionC(Texture* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe static extern bool ResourceStoreHas(ResourceStore* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void TextureActionB(Texture* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.av* StringConvertC(std.av* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.fm* GraphicsManagerGetStrings(GraphicsManager* p0, std.fm* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern Mesh* RayPickerPick(RayPicker* p0, int p1, int p2, Camera* p3, Node* p4);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroyRayPicker(RayPicker* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern RayPicker* CreateRayPicker(RayPicker* p0, float p1, float p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void KN5IOSave(KN5IO* p0, std.av* p1, Node* p2, int p3, [MarshalAs(UnmanagedType.U1)] bool p4, TextureConversionMode p5, uint p6);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void SceneGraphOptimizerOptimize(SceneGraphOptimizer* p0, Node* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroySceneGraphOptimizer(SceneGraphOptimizer* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern SceneGraphOptimizer* CreateSceneGraphOptimizer(SceneGraphOptimizer* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern Node* SceneGraphClonerClone(SceneGraphCloner* p0, Node* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroySceneGraphCloner(SceneGraphCloner* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern SceneGraphCloner* CreateSceneGraphCloner(SceneGraphCloner* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void TreeBlockGeneratorGenerate(TreeBlockGenerator* p0, Node* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroyTreeBlockGenerator(TreeBlockGenerator* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern TreeBlockGenerator* CreateTreeBlockGenerator(TreeBlockGenerator* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroyFBXImporter(FBXImporter* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern FBXImporter* CreateFBXImporter(FBXImporter* p0, GraphicsManager* p1, ResourceStore* p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern SkyBox* CreateSkyBox(SkyBox* p0, GraphicsManager* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern CameraMouseControlBase* CreateCameraMouseControl(CameraMouseControlBase* p0, Camera* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern CameraForwardYebis* CreateCameraForwardYebis(CameraForwardYebis* p0, std.av* p1, GraphicsManager* p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4, int p5);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerActionC(GraphicsManager* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void FontDrawText(Font* p0, float p1, float p2, std.av* p3, float p4, eFontAlign p5);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void FontSetColor(Font* p0, float p1, float p2, float p3, float p4);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerActionD(GraphicsManager* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GLRendererAddVertex(GLRenderer* p0, vec3f* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GLRendererActionA(GLRenderer* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GLRendererAddVertex(GLRenderer* p0, float p1, float p2, float p3);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GLRendererDraw(GLRenderer* p0, eGLPrimitiveType p1, Shader* p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GLRendererSetColor(GLRenderer* p0, float p1, float p2, float p3);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerSetDepthMode(GraphicsManager* p0, DepthMode p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerSetMatrixWithCamera(GraphicsManager* p0, mat44f* p1, Camera* p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerSetMatrix(GraphicsManager* p0, mat44f* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerActionE(GraphicsManager* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void AnimationPlayerStep(AnimationPlayer* p0, float p1, [MarshalAs(UnmanagedType.U1)] bool p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void CameraMouseControlUpdate(CameraMouseControlBase* p0, float p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GameTimeUpdate(GameTime* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void CameraMouseControlActionA(CameraMouseControlBase* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe static extern bool TriggerCheck(Trigger* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void CameraMouseControlSetValues(CameraMouseControlBase* p0, float p1, float p2, float p3);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern MaterialVar* MaterialGetVariable(Material* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GLRendererDrawQuad(GLRenderer* p0, float p1, float p2, float p3, float p4, [MarshalAs(UnmanagedType.U1)] bool p5, Shader* p6);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GLRendererSetColorVector(GLRenderer* p0, vec4f* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern uint SplineGetPointCount(Spline* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void InterpolatingSplineActionB(InterpolatingSpline* p0, vec3f* p1, int p2);

		[DllImport("msvcr80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern double _wtof(char* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern InterpolatingSpline* CreateInterpolatingSpline(InterpolatingSpline* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerSetVector(GraphicsManager* p0, vec3f p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void ModelLoad(Model* p0, std.av* p1, GraphicsManager* p2, IModelImporter* p3);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern Model* CreateModel(Model* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern CameraManager* CreateCameraManager(CameraManager* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern NormalRenderer* CreateNormalRenderer(NormalRenderer* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern GameTime* CreateGameTime(GameTime* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern Font* CreateFont(Font* p0, eFontType p1, float p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroyGraphicsManager(GraphicsManager* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern GraphicsManager* CreateGraphicsManager(GraphicsManager* p0, VideoSettings* p1);

		[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern int GetWindowRect(HWND__* p0, tagRECT* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern CrashGuard* CreateCrashGuard(CrashGuard* p0, std.av* p1);

		/// <summary>
		/// Milliseconds since system start as a 32-bit value, so it wraps after about 49.7 days;
		/// ResetSelectionTime stores it unchanged.
		/// </summary>
		[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern uint GetTickCount();

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void ksInitTimer();

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern DebugLog* CreateDebugLog(DebugLog* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern float INIReaderGetFloat(INIReader* p0, std.av* p1, std.av* p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern int INIReaderGetInt(INIReader* p0, std.av* p1, std.av* p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroyINIReader(INIReader* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern INIReader* CreateINIReader(INIReader* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroyTrigger(Trigger* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern Trigger* CreateTrigger(Trigger* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern NodeCallback* CreateNodeCallback(NodeCallback* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern Node* NodeGetByName(Node* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void WorldMatrixTraverserTraverse(WorldMatrixTraverser* p0, Node* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroyWorldMatrixTraverser(WorldMatrixTraverser* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern WorldMatrixTraverser* CreateWorldMatrixTraverser(WorldMatrixTraverser* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerRenderNode(GraphicsManager* p0, Node* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroyKN5IO(KN5IO* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern KN5IO* CreateKN5IO(KN5IO* p0, GraphicsManager* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe static extern bool StringFlagCheck(std.av* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern uint SplineGetIndex(Spline* p0, int p1);

		/// <summary>
		/// Returns a short whose high bit is set while the key is down and whose low bit can report
		/// a press since the previous query. ApplyUserInput treats any nonzero result as pressed.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern short GetAsyncKeyState(int p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern Camera* CameraMouseControlGetCamera(CameraMouseControlBase* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void* NativeAllocate(uint p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.locale._Locimp* bmy();

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void bmz(int p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void bna(int p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern Node* NodeResolve(Node* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void bnc(std.bc* p0);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.bc* bht(std.bc* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.bc* bht(std.bc* p0, uint p1);

		[DllImport("libcpmt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.bc* bnd(std.bc* p0, std.az* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe static extern bool INIReaderHasSection(INIReader* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void MaterialSetTexture(Material* p0, std.av* p1, Texture* p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern vec4f* INIReaderGetVector4(INIReader* p0, vec4f* p1, std.av* p2, std.av* p3);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern vec3f* INIReaderGetVector3(INIReader* p0, vec3f* p1, std.av* p2, std.av* p3);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern vec2f* INIReaderGetVector2(INIReader* p0, vec2f* p1, std.av* p2, std.av* p3);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.dh* MaterialListFind(MaterialList* p0, std.dh* p1, std.av* p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.av* INIReaderGetString(INIReader* p0, std.av* p1, std.av* p2, std.av* p3);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroyMaterialList(MaterialList* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern MaterialList* CreateMaterialList(MaterialList* p0, Node* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern Material* CreateMaterial(Material* p0, std.av* p1, GraphicsManager* p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroyMaterial(Material* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void NodeRender(Node* p0, RenderContext* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerSetViewport(GraphicsManager* p0, uint p1, uint p2, uint p3, uint p4);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerSetVertexBuffer(GraphicsManager* p0, IVertexBuffer* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerSetIndexBuffer(GraphicsManager* p0, IndexBuffer* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerActionF(GraphicsManager* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GraphicsManagerSetMatrixB(GraphicsManager* p0, mat44f* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void MaterialSetVector(Material* p0, std.av* p1, vec4f* p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void NodeActionC(Node* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void AISplineActionC(AISpline* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void SplineSetPoint(Spline* p0, uint p1, vec3f p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern uint InterpolatingSplineFindNearest(InterpolatingSpline* p0, vec3f* p1, float* p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void SplineInsertPoint(Spline* p0, vec3f* p1, int p2);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroySpline(Spline* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern Spline* CreateSpline(Spline* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void GLRendererDrawSpline(GLRenderer* p0, Spline* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void InterpolatingSplineActionC(InterpolatingSpline* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void NodeCallbackSetListener(NodeCallback* p0, INodeCallbackListener* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern Node* KN5IOLoad(KN5IO* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern mat44f* MatrixFrom(mat44f* p0, mat44f* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe static extern bool AnimationPlayerBind(AnimationPlayer* p0, Node* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void AnimationActionB(Animation* p0, std.av* p1);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern Animation* CreateAnimation(Animation* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void DestroyAnimation(Animation* p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void* _getFiberPtrId();

		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void _amsg_exit(int p0);

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void __security_init_cookie();

		[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void Sleep(uint p0);

		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void _cexit();

		[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

		[DllImport("MSVCP80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void terminate();

		/// <summary>
		/// Forwards to arr with true and 0, the same argument pattern DestroyString uses with aru.
		/// </summary>
		internal unsafe static void ReleaseAoValue(std.ao* c)
		{
			ThisModule.arr(c, true, 0U);
		}

		/// <summary>
		/// Assignment by move. When c and _Right are distinct objects, c goes through aru(c, true,
		/// 0) and then MoveString takes _Right's contents into c. Assigning a string to itself
		/// returns c untouched, which matters because MoveString ends by handing its source to aru,
		/// and that source would be c itself.
		/// </summary>
		internal unsafe static std.av* AssignString(std.av* c, std.av* _Right)
		{
			if (c != _Right)
			{
				ThisModule.aru(c, true, 0U);
				ThisModule.MoveString(c, _Right);
			}
			return c;
		}

		/// <summary>
		/// Calls aru(c, true, 0), the same step AssignString and DestroyStringRange take before a
		/// string is overwritten or dropped.
		/// </summary>
		internal unsafe static void DestroyString(std.av* c)
		{
			ThisModule.aru(c, true, 0U);
		}

		/// <summary>
		/// Moves a wide string in the layout the string helpers here share. Bytes 0–15 hold up to 8
		/// UTF-16 units inline or, once the capacity at offset 20 is 8 or more, a heap pointer at
		/// offset 0; offset 16 holds the length. c is written without anything being released
		/// first, so callers hand in a freshly emptied destination.
		/// </summary>
		internal unsafe static void MoveString(std.av* c, std.av* _Right)
		{
			// Short source: the characters are inline, so they are copied rather than shared.
			// Example: a length of 3 gives a count of 4 units including the terminator, and
			// memmove copies 8 bytes.
			if ((uint)(*(int*)((nint)_Right + 20)) < 8U)
			{
				uint charCount = (uint)(*(int*)((nint)_Right + 16) + 1);
				if (charCount != 0U)
				{
					ThisModule.memmove(c, _Right, charCount << 1);
				}
			}
			else
			{
				// Long source: only the heap pointer changes hands, so no characters are copied
				// and c refers to that buffer from here on.
				char** target = (char**)c;
				bool constructed = false;
				try
				{
					// The pointer is written only when c is non-null. The try/finally with
					// constructed follows the placement-construction pattern and calls the
					// two-argument delete if the write throws.
					if (c != null)
					{
						*(int*)c = *(int*)_Right;
					}
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						ThisModule.delete((void*)target, (void*)c);
					}
				}
				*(int*)_Right = 0;
			}
			*(int*)((nint)c + 16) = *(int*)((nint)_Right + 16);
			*(int*)((nint)c + 20) = *(int*)((nint)_Right + 20);
			// Length and capacity were copied first so that c describes the moved data. _Right's
			// pointer slot was zeroed before aru(_Right, false, 0) runs, so _Right no longer
			// refers to the buffer that c took.
			ThisModule.aru(_Right, false, 0U);
		}

		/// <summary>
		/// Sets the length at offset 16 to _Newsize and writes a 0 terminator right after the last
		/// character. It does not grow storage, so _Newsize must not exceed the capacity. Example:
		/// _Newsize 5 writes 0 at byte offset 10 of whichever buffer is active.
		/// </summary>
		internal unsafe static void SetStringLength(std.av* c, uint _Newsize)
		{
			*(int*)((nint)c + 16) = (int)_Newsize;
			char* buffer;
			// A capacity of 8 or more means the characters live on the heap at the pointer in the
			// first word; below 8 they sit inside the object itself.
			if (8U <= (uint)(*(int*)((nint)c + 20)))
			{
				buffer = (char*)(*(int*)c);
			}
			else
			{
				buffer = (char*)c;
			}
			*(short*)((int)(_Newsize * 2U) + (nint)buffer) = 0;
		}

		internal unsafe static void delete(void* A_0, void* A_1)
		{
		}

		/// <summary>
		/// Releases a Node* vector laid out as three words: first element at 0, end of the used
		/// range at 4, end of storage at 8. With no storage (first is 0) it does nothing. Otherwise
		/// it calls bgb, deletes the block and zeroes all three words so the vector reads as empty.
		/// The Node objects pointed to are not destroyed.
		/// </summary>
		internal unsafe static void TidyNodeVector(std.cq* c)
		{
			if (*(int*)c != 0)
			{
				ThisModule.bgb((std._Container_base0*)c);
				ThisModule.delete((void*)(*(int*)c));
				*(int*)c = 0;
				*(int*)((nint)c + 4) = 0;
				*(int*)((nint)c + 8) = 0;
			}
		}

		/// <summary>
		/// Builds a vector iterator that consists of the element pointer alone; the container
		/// pointer is not recorded. SetIntIterator, SetMeshIterator and SetMaterialIterator work
		/// the same way.
		/// </summary>
		internal unsafe static std.cn* SetNodeIterator(std.cn* c, Node** _Parg, std._Container_base0* _Pvector)
		{
			*(int*)c = (int)_Parg;
			return c;
		}

		/// <summary>
		/// Runs the std.exception teardown through bfz on the same address, treating the
		/// logic_error as starting with its exception part.
		/// </summary>
		internal unsafe static void DestroyLogicError(std.logic_error* c)
		{
			ThisModule.bfz((std.exception*)c);
		}

		/// <summary>
		/// Euclidean length sqrt(x² + y² + z²). Example: (3, 4, 0) gives squares summing to 25 and
		/// returns 5.
		/// </summary>
		internal unsafe static float GetLength(vec3f* c)
		{
			float y = *(float*)((int)c + 4);
			float x = *(float*)c;
			float z = *(float*)((int)c + 8);
			float lengthSquared = x * x + y * y + z * z;
			// A zero vector returns 0 at once, without calling Math.Sqrt.
			if (lengthSquared == 0f)
			{
				return 0f;
			}
			return (float)Math.Sqrt(lengthSquared);
		}

		/// <summary>
		/// Component-wise v1 − v2 into c. All three differences are computed before any write, so c
		/// may be the same vector as v1 or v2; Add and Multiply follow the same order.
		/// </summary>
		internal unsafe static vec3f* Subtract(vec3f* c, vec3f* v1, vec3f* v2)
		{
			float x = *(float*)v1 - *(float*)v2;
			float y = *(float*)((int)v1 + 4) - *(float*)((int)v2 + 4);
			float z = *(float*)((int)v1 + 8) - *(float*)((int)v2 + 8);
			*(float*)c = x;
			*(float*)((int)c + 4) = y;
			*(float*)((int)c + 8) = z;
			return c;
		}

		/// <summary>
		/// Writes the four floats at offsets 0, 4, 8 and 12 and returns c so the call can be
		/// chained.
		/// </summary>
		internal unsafe static vec4f* SetVector4(vec4f* c, float ix, float iy, float iz, float iw)
		{
			*(float*)c = ix;
			*(float*)((int)c + 4) = iy;
			*(float*)((int)c + 8) = iz;
			*(float*)((int)c + 12) = iw;
			return c;
		}

		/// <summary>
		/// Clears all 16 floats of a 4×4 matrix stored as 16 consecutive floats.
		/// </summary>
		internal unsafe static mat44f* SetZero(mat44f* c)
		{
			*(float*)c = 0f;
			*(float*)((int)c + 4) = 0f;
			*(float*)((int)c + 8) = 0f;
			*(float*)((int)c + 12) = 0f;
			*(float*)((int)c + 16) = 0f;
			*(float*)((int)c + 20) = 0f;
			*(float*)((int)c + 24) = 0f;
			*(float*)((int)c + 28) = 0f;
			*(float*)((int)c + 32) = 0f;
			*(float*)((int)c + 36) = 0f;
			*(float*)((int)c + 40) = 0f;
			*(float*)((int)c + 44) = 0f;
			*(float*)((int)c + 48) = 0f;
			*(float*)((int)c + 52) = 0f;
			*(float*)((int)c + 56) = 0f;
			*(float*)((int)c + 60) = 0f;
			return c;
		}

		/// <summary>
		/// Builds the rotation by angle radians about axis. Element i sits at byte 4·i, and
		/// transform reads element 4·column + row, so this is the standard right-handed axis-angle
		/// matrix. The axis is used as given and is not normalized here. Example: axis (0, 0, 1)
		/// with angle π/2 gives cos 0 and sin 1, so element 1 becomes 1 and element 4 becomes −1,
		/// and transform then maps (1, 0, 0) to (0, 1, 0).
		/// </summary>
		internal unsafe static mat44f* SetRotation(mat44f* c, vec3f* axis, float angle)
		{
			float cosine = (float)Math.Cos(angle);
			float sine = (float)Math.Sin(angle);
			float oneMinusCos = 1f - cosine;
			// Clearing first leaves the translation elements 12–14 and elements 3, 7 and 11 at 0.
			// Only the rotation entries and the final 1 at element 15 are filled in afterward.
			ThisModule.SetZero(c);
			float axisX = *(float*)axis;
			*(float*)c = axisX * axisX * oneMinusCos + cosine;
			float axisY = *(float*)((int)axis + 4);
			*(float*)((int)c + 20) = axisY * axisY * oneMinusCos + cosine;
			float axisZ = *(float*)((int)axis + 8);
			*(float*)((int)c + 40) = axisZ * axisZ * oneMinusCos + cosine;
			*(float*)((int)c + 60) = 1f;
			// Each off-diagonal pair shares an axis product times (1 − cos) and differs only in
			// the sign of a sine term. Here element 1 gets x·y·(1 − cos) + z·sin and element 4
			// gets the difference.
			float product = *(float*)((int)axis + 4) * *(float*)axis * oneMinusCos;
			float sineTerm = *(float*)((int)axis + 8) * sine;
			*(float*)((int)c + 4) = sineTerm + product;
			*(float*)((int)c + 16) = product - sineTerm;
			// The x·z pair: element 8 (offset 32) gets the product plus y·sin, and element 2
			// (offset 8) gets the product minus y·sin.
			product = *(float*)((int)axis + 8) * *(float*)axis * oneMinusCos;
			sineTerm = *(float*)((int)axis + 4) * sine;
			*(float*)((int)c + 8) = product - sineTerm;
			*(float*)((int)c + 32) = sineTerm + product;
			// The y·z pair: element 6 (offset 24) gets the product plus x·sin, and element 9
			// (offset 36) gets the product minus x·sin.
			product = *(float*)((int)axis + 8) * *(float*)((int)axis + 4) * oneMinusCos;
			sineTerm = *(float*)axis * sine;
			*(float*)((int)c + 24) = sineTerm + product;
			*(float*)((int)c + 36) = product - sineTerm;
			return c;
		}

		/// <summary>
		/// Puts a payload into its default state by byte offset. Every float from offset 0 through
		/// 72 is written with 0, except those at offsets 24 and 68, which get 1. The byte at 76 is
		/// cleared as well.
		/// </summary>
		internal unsafe static AISplinePayload* ZeroPayload(AISplinePayload* c)
		{
			*(float*)((int)c + 28) = 0f;
			*(float*)((int)c + 28 + 4) = 0f;
			*(float*)((int)c + 28 + 8) = 0f;
			*(float*)((int)c + 40) = 0f;
			*(float*)((int)c + 40 + 4) = 0f;
			*(float*)((int)c + 40 + 8) = 0f;
			*(float*)((int)c + 68) = 1f;
			*(float*)((int)c + 72) = 0f;
			*(sbyte*)((int)c + 76) = 0;
			*(float*)((int)c + 4) = 0f;
			*(float*)((int)c + 8) = 0f;
			*(float*)((int)c + 12) = 0f;
			*(float*)((int)c + 16) = 0f;
			*(float*)((int)c + 20) = 0f;
			*(float*)((int)c + 24) = 1f;
			*(float*)((int)c + 52) = 0f;
			*(float*)((int)c + 56) = 0f;
			*(float*)((int)c + 60) = 0f;
			*(float*)c = 0f;
			*(float*)((int)c + 64) = 0f;
			return c;
		}

		/// <summary>
		/// Copy-constructs a string. The length and capacity words are zeroed, aru(c, false, 0)
		/// sets up the empty state, and art copies _Right from position 0, with uint.MaxValue as
		/// the count in the usual "to the end" sense.
		/// </summary>
		[SpecialName]
		internal unsafe static std.av* ConstructString(std.av* c, std.av* _Right)
		{
			*(int*)((int)c + 16) = 0;
			*(int*)((int)c + 20) = 0;
			ThisModule.aru(c, false, 0U);
			ThisModule.art(c, _Right, 0U, uint.MaxValue);
			return c;
		}

		/// <summary>
		/// Constructs from a zero-terminated UTF-16 string. The length is found by scanning for the
		/// 0 unit, then art copies that many units. Example: "abc" stops the scan 3 units in, so
		/// art receives length 3. _Ptr is read without a null check, so it must point at a string.
		/// </summary>
		internal unsafe static std.av* ConstructString(std.av* c, char* _Ptr)
		{
			*(int*)((int)c + 16) = 0;
			*(int*)((int)c + 20) = 0;
			ThisModule.aru(c, false, 0U);
			uint length;
			if (*(ushort*)_Ptr == 0)
			{
				length = 0U;
			}
			else
			{
				char* end = _Ptr;
				do
				{
					end = (char*)((nint)end + 2);
				}
				while (*(short*)end != 0);
				// The pointer difference in bytes, shifted right by 1, gives the unit count, since
				// each UTF-16 unit is 2 bytes.
				length = (uint)(int)(((nint)end - (nint)_Ptr) >> 1);
			}
			ThisModule.art(c, _Ptr, length);
			return c;
		}

		/// <summary>
		/// Copy assignment through art for the whole of _Right. Self-assignment is skipped, and
		/// unlike AssignString the source keeps its contents.
		/// </summary>
		internal unsafe static std.av* AssignStringCopy(std.av* c, std.av* _Right)
		{
			if (c != _Right)
			{
				ThisModule.art(c, _Right, 0U, uint.MaxValue);
			}
			return c;
		}

		/// <summary>
		/// Destroys the vector by tidying it. TidyDkVector frees only the block, so no element
		/// teardown happens here.
		/// </summary>
		internal unsafe static void DestroyDkVector(std.dk* c)
		{
			ThisModule.TidyDkVector(c);
		}

		internal unsafe static void DestroyDlVector(std.dl* c)
		{
			ThisModule.TidyDlVector(c);
		}

		/// <summary>
		/// Empties the vector by setting the end-of-use word to the first element, which keeps the
		/// allocation for reuse. Elements are not torn down, so this only fits element types that
		/// need none; ClearIntVector, ClearGridVector and ClearCqVector work the same way.
		/// </summary>
		internal unsafe static void ClearDlVector(std.dl* c)
		{
			ThisModule.bgb((std._Container_base0*)c);
			*(int*)((int)c + 4) = *(int*)c;
		}

		internal unsafe static void DestroyDdVector(std.dd* c)
		{
			ThisModule.TidyDdVector(c);
		}

		/// <summary>
		/// Copies the first-element pointer into the iterator d; EndDd copies the end-of-use
		/// pointer, and together they span the range [begin, end).
		/// </summary>
		internal unsafe static std.dm* BeginDd(std.dd* c, std.dm* d)
		{
			*(int*)d = *(int*)c;
			return d;
		}

		internal unsafe static std.dm* EndDd(std.dd* c, std.dm* d)
		{
			*(int*)d = *(int*)((int)c + 4);
			return d;
		}

		/// <summary>
		/// Same release as TidyNodeVector for a vector whose elements need no teardown;
		/// TidyDlVector, TidyDdVector, TidyCpVector, TidyMeshVector and the other plain tidy
		/// helpers repeat it for their own types.
		/// </summary>
		internal unsafe static void TidyDkVector(std.dk* c)
		{
			if (*(int*)c != 0)
			{
				ThisModule.bgb((std._Container_base0*)c);
				ThisModule.delete((void*)(*(int*)c));
				*(int*)c = 0;
				*(int*)((int)c + 4) = 0;
				*(int*)((int)c + 8) = 0;
			}
		}

		internal unsafe static void TidyDlVector(std.dl* c)
		{
			if (*(int*)c != 0)
			{
				ThisModule.bgb((std._Container_base0*)c);
				ThisModule.delete((void*)(*(int*)c));
				*(int*)c = 0;
				*(int*)((int)c + 4) = 0;
				*(int*)((int)c + 8) = 0;
			}
		}

		internal unsafe static void TidyDdVector(std.dd* c)
		{
			if (*(int*)c != 0)
			{
				ThisModule.bgb((std._Container_base0*)c);
				ThisModule.delete((void*)(*(int*)c));
				*(int*)c = 0;
				*(int*)((int)c + 4) = 0;
				*(int*)((int)c + 8) = 0;
			}
		}

		internal unsafe static std.dc* SetIntIterator(std.dc* c, int* _Parg, std._Container_base0* _Pvector)
		{
			*(int*)c = (int)_Parg;
			return c;
		}

		/// <summary>
		/// Three-way comparison of the whole of c with a zero-terminated UTF-16 string. The length
		/// of _Ptr is counted the same way ConstructString counts it, and att then compares c from
		/// position 0 over its full length against those units.
		/// </summary>
		internal unsafe static int CompareString(std.av* c, char* _Ptr)
		{
			uint length;
			if (*(ushort*)_Ptr == 0)
			{
				length = 0U;
			}
			else
			{
				char* end = _Ptr;
				do
				{
					end = (char*)((nint)end + 2);
				}
				while (*(short*)end != 0);
				length = (uint)(int)(((nint)end - (nint)_Ptr) >> 1);
			}
			return ThisModule.att(c, 0U, (uint)(*(int*)((int)c + 16)), _Ptr, length);
		}

		/// <summary>
		/// Compares _Count UTF-16 units as unsigned 16-bit values and returns −1 or 1 at the first
		/// difference, or 0 when all units match or _Count is 0. Example: "ab" against "ac" matches
		/// at index 0, then 0x62 &lt; 0x63 gives −1.
		/// </summary>
		internal unsafe static int CompareChars(char* _First1, char* _First2, uint _Count)
		{
			if (_Count == 0U)
			{
				return 0;
			}
			uint remaining = _Count;
			char* second = _First2;
			char* first = _First1;
			do
			{
				if (*(ushort*)first != *(ushort*)second)
				{
					int result = -1;
					// This point is reached only when the units differ, so "greater or equal" here
					// means strictly greater, and it flips the result to 1.
					if (*(ushort*)first >= *(ushort*)second)
					{
						result = -result;
					}
					return result;
				}
				first = (char*)((nint)first + 2);
				second = (char*)((nint)second + 2);
				remaining--;
			}
			while (0U < remaining);
			return 0;
		}

		/// <summary>
		/// Runs the sentry's base teardown through avh at the same address.
		/// </summary>
		internal unsafe static void DestroySentry(std.at.sentry* c)
		{
			ThisModule.avh((std.at._Sentry_base*)c);
		}

		/// <summary>
		/// Scales c in place to unit length. A zero vector is left unchanged rather than divided by
		/// zero. Example: (0, 3, 4) has length 5 and becomes (0, 0.6, 0.8).
		/// </summary>
		internal unsafe static void Normalize(vec3f* c)
		{
			float y = *(float*)((int)c + 4);
			float x = *(float*)c;
			float z = *(float*)((int)c + 8);
			float lengthSquared = x * x + y * y + z * z;
			float length = (float)Math.Sqrt(lengthSquared);
			// Multiplying by a single reciprocal replaces three divisions.
			if (length != 0f)
			{
				float inverse = 1f / length;
				*(float*)c = inverse * x;
				*(float*)((int)c + 4) = inverse * y;
				*(float*)((int)c + 8) = inverse * z;
			}
		}

		/// <summary>
		/// Tears down an object whose subobject begins 104 bytes in: avj runs on that address
		/// first, then bhn runs on it as a std.bb. DestroyFhStream, DestroyFjStream,
		/// DestroyFkStream and DestroyGsStream repeat the pattern with offsets 112, 96, 112 and 96
		/// and their own first step.
		/// </summary>
		internal unsafe static void DestroyAwStream(std.aw* c)
		{
			std.aw* inner = (std.aw*)((int)c + 104);
			ThisModule.avj(inner);
			ThisModule.bhn((std.bb*)inner);
		}

		/// <summary>
		/// Cross product v1 × v2. Every input is read before c is written, so c may alias either
		/// input. Example: (1, 0, 0) × (0, 1, 0) gives x = 0, y = 0 and z = 1·1 − 0·0 = 1.
		/// </summary>
		internal unsafe static vec3f* cross(vec3f* c, vec3f* v1, vec3f* v2)
		{
			float v1y = *(float*)((int)v1 + 4);
			float v2z = *(float*)((int)v2 + 8);
			float v1z = *(float*)((int)v1 + 8);
			float v2y = *(float*)((int)v2 + 4);
			float x = v2z * v1y - v2y * v1z;
			float v2x = *(float*)v2;
			float v1x = *(float*)v1;
			float y = v2x * v1z - v1x * v2z;
			float z = v1x * v2y - v2x * v1y;
			*(float*)c = x;
			*(float*)((int)c + 4) = y;
			*(float*)((int)c + 8) = z;
			return c;
		}

		/// <summary>
		/// Component-wise sum. Like Subtract, it reads all inputs first, so c may alias one of
		/// them.
		/// </summary>
		internal unsafe static vec3f* Add(vec3f* c, vec3f* v1, vec3f* v2)
		{
			float x = *(float*)v1 + *(float*)v2;
			float y = *(float*)((int)v1 + 4) + *(float*)((int)v2 + 4);
			float z = *(float*)((int)v1 + 8) + *(float*)((int)v2 + 8);
			*(float*)c = x;
			*(float*)((int)c + 4) = y;
			*(float*)((int)c + 8) = z;
			return c;
		}

		/// <summary>
		/// Scales each component by f; c may be the same vector as v1.
		/// </summary>
		internal unsafe static vec3f* Multiply(vec3f* c, vec3f* v1, float f)
		{
			float x = *(float*)v1 * f;
			float y = *(float*)((int)v1 + 4) * f;
			float z = *(float*)((int)v1 + 8) * f;
			*(float*)c = x;
			*(float*)((int)c + 4) = y;
			*(float*)((int)c + 8) = z;
			return c;
		}

		/// <summary>
		/// Writes the 4×4 identity: 1 at elements 0, 5, 10 and 15 (byte offsets 0, 20, 40 and 60)
		/// and 0 everywhere else. MakeIdentity writes the same values and also returns c.
		/// </summary>
		internal unsafe static void SetIdentity(mat44f* c)
		{
			*(float*)c = 1f;
			*(float*)((int)c + 4) = 0f;
			*(float*)((int)c + 8) = 0f;
			*(float*)((int)c + 12) = 0f;
			*(float*)((int)c + 16) = 0f;
			*(float*)((int)c + 20) = 1f;
			*(float*)((int)c + 24) = 0f;
			*(float*)((int)c + 28) = 0f;
			*(float*)((int)c + 32) = 0f;
			*(float*)((int)c + 36) = 0f;
			*(float*)((int)c + 40) = 1f;
			*(float*)((int)c + 44) = 0f;
			*(float*)((int)c + 48) = 0f;
			*(float*)((int)c + 52) = 0f;
			*(float*)((int)c + 56) = 0f;
			*(float*)((int)c + 60) = 1f;
		}

		/// <summary>
		/// Converts spherical coordinates to Cartesian with y as the polar axis: x = r·sinθ·cosφ, y
		/// = r·cosθ and z = −r·sinθ·sinφ, with angles in radians. Example: θ = π/2 and φ = 0 give
		/// (r, 0, 0); θ = 0 gives (0, r, 0) whatever φ is.
		/// </summary>
		internal unsafe static vec3f* ksGetSphericalCoordinates(vec3f* c, float radius, float radTheta, float radPhi)
		{
			float sinTheta = (float)Math.Sin(radTheta);
			float cosTheta = (float)Math.Cos(radTheta);
			float sinPhi = (float)Math.Sin(radPhi);
			float cosPhi = (float)Math.Cos(radPhi);
			float scaled = sinTheta * radius;
			*(float*)c = scaled * cosPhi;
			*(float*)((int)c + 4) = cosTheta * radius;
			*(float*)((int)c + 8) = -(scaled * sinPhi);
			return c;
		}

		/// <summary>
		/// Fills a VideoSettings block with fixed constants by byte offset. The four bytes at 48–51
		/// and the byte at 17 are cleared, the byte at 16 is set to 1, and the double at 32 is
		/// cleared. Ints are written at 0, 4, 8, 12, 20, 24, 28, 40, 44, 52, 56 and 60. c is
		/// returned so the call can be used as a constructor.
		/// </summary>
		internal unsafe static VideoSettings* InitVideoSettings(VideoSettings* c)
		{
			*(sbyte*)((int)c + 48) = 0;
			*(sbyte*)((int)c + 49) = 0;
			*(sbyte*)((int)c + 50) = 0;
			*(sbyte*)((int)c + 51) = 0;
			*(int*)((int)c + 52) = 5;
			*(int*)((int)c + 56) = 5;
			*(int*)((int)c + 60) = 5;
			*(int*)((int)c + 4) = 1680;
			*(int*)((int)c + 8) = 1050;
			*(int*)((int)c + 12) = 0;
			*(sbyte*)((int)c + 16) = 1;
			*(sbyte*)((int)c + 17) = 0;
			*(int*)c = 1;
			*(int*)((int)c + 20) = 4;
			*(int*)((int)c + 24) = 0;
			*(int*)((int)c + 28) = 2048;
			*(double*)((int)c + 32) = 0.0;
			*(int*)((int)c + 40) = 0;
			*(int*)((int)c + 44) = 5;
			return c;
		}

		internal unsafe static void DestroyFhStream(std.fh* c)
		{
			std.fh* inner = (std.fh*)((int)c + 112);
			ThisModule.avy(inner);
			ThisModule.bhn((std.bb*)inner);
		}

		internal unsafe static void DestroyFjStream(std.fj* c)
		{
			std.fj* inner = (std.fj*)((int)c + 96);
			ThisModule.awb(inner);
			ThisModule.bhl((std.ba*)inner);
		}

		internal unsafe static void DestroyFkStream(std.fk* c)
		{
			std.fk* inner = (std.fk*)((int)c + 112);
			ThisModule.awe(inner);
			ThisModule.bhl((std.ba*)inner);
		}

		/// <summary>
		/// Default-constructs an empty string: the length and capacity words are zeroed, then
		/// aru(c, false, 0) runs. Every ConstructString variant begins this way before any content
		/// is copied.
		/// </summary>
		internal unsafe static std.av* ConstructString(std.av* c)
		{
			*(int*)((int)c + 16) = 0;
			*(int*)((int)c + 20) = 0;
			ThisModule.aru(c, false, 0U);
			return c;
		}

		internal unsafe static void DestroyCpVector(std.cp* c)
		{
			ThisModule.TidyCpVector(c);
		}

		internal unsafe static void DestroyNodeVector(std.cq* c)
		{
			ThisModule.TidyNodeVector(c);
		}

		/// <summary>
		/// Appends a Node* to a three-word vector (first, end of use, end of storage), growing it
		/// through awu when it is full. _Val may point into the vector itself, and growing can move
		/// the storage, so that case takes its own path.
		/// </summary>
		internal unsafe static void PushBackNode(std.cq* c, Node** _Val)
		{
			uint last = (uint)(*(int*)((nint)c + 4));
			bool aliased;
			// True when first ≤ _Val < end of use, which means _Val refers to an element of this
			// same vector.
			if (!((nuint)_Val >= last) && !((uint)(*(int*)c) > (nuint)_Val))
			{
				aliased = true;
			}
			else
			{
				aliased = false;
			}
			if (aliased)
			{
				// The element's index is saved before growth. After awu may have moved the block,
				// the source is rebuilt from the new first pointer and that index. Example: _Val
				// at first + 8 bytes gives index 2.
				nint index = ((nint)_Val - *(int*)c) >> 2;
				if ((int)last == *(int*)((nint)c + 8))
				{
					// Growth is needed only when the end of use has reached the end of storage.
					ThisModule.awu(c, 1U);
				}
				Node** source = (Node**)(index * 4 + *(int*)c);
				Node** slot = (Node**)(*(int*)((nint)c + 4));
				Node** slotCopy = slot;
				// The slot is written inside a try/finally that calls the two-argument delete if
				// the copy throws, the pattern every PushBack helper here uses. The end-of-use
				// word moves forward one 4-byte element only afterwards.
				bool constructed = false;
				try
				{
					if (slot != null)
					{
						*(int*)slot = *(int*)source;
					}
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						ThisModule.delete((void*)slotCopy, (void*)slot);
					}
				}
				*(int*)((nint)c + 4) = *(int*)((nint)c + 4) + 4;
			}
			else
			{
				// A _Val outside the vector stays valid across growth, so it is read directly
				// after awu.
				if ((int)last == *(int*)((nint)c + 8))
				{
					ThisModule.awu(c, 1U);
				}
				Node** slot = (Node**)(*(int*)((nint)c + 4));
				if (slot != null)
				{
					*(int*)slot = *(int*)_Val;
				}
				*(int*)((nint)c + 4) = *(int*)((nint)c + 4) + 4;
			}
		}

		/// <summary>
		/// Appends a 24-byte string element. Each new slot is set up empty and then MoveString
		/// takes the source, so the caller's string gives up its contents. awv grows the storage
		/// when it is full, and an aliased source is handled as in PushBackNode.
		/// </summary>
		internal unsafe static void PushBackString(std.fm* c, std.av* _Val)
		{
			uint last = (uint)(*(int*)((nint)c + 4));
			bool aliased;
			if (!((nuint)_Val >= last) && !((uint)(*(int*)c) > (nuint)_Val))
			{
				aliased = true;
			}
			else
			{
				aliased = false;
			}
			if (aliased)
			{
				// Elements are 24 bytes here, so the byte distance is divided by 24 instead of
				// shifted. Example: _Val 48 bytes past first is index 2.
				nint index = ((nint)_Val - *(int*)c) / 24;
				if ((int)last == *(int*)((nint)c + 8))
				{
					ThisModule.awv(c, 1U);
				}
				std.av* source = (std.av*)(index * 24 + *(int*)c);
				std.av* slot = (std.av*)(*(int*)((nint)c + 4));
				std.av* slotCopy = slot;
				bool constructed = false;
				try
				{
					if (slot != null)
					{
						*(int*)((nint)slot + 16) = 0;
						*(int*)((nint)slot + 20) = 0;
						// MoveString overwrites its destination without releasing anything, so the
						// slot is first made a valid empty string.
						ThisModule.aru(slot, false, 0U);
						ThisModule.MoveString(slot, source);
					}
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						ThisModule.delete((void*)slotCopy, (void*)slot);
					}
				}
				*(int*)((nint)c + 4) = *(int*)((nint)c + 4) + 24;
			}
			else
			{
				if ((int)last == *(int*)((nint)c + 8))
				{
					ThisModule.awv(c, 1U);
				}
				std.av* slot = (std.av*)(*(int*)((nint)c + 4));
				std.av* slotCopy = slot;
				bool constructed = false;
				try
				{
					if (slot != null)
					{
						*(int*)((nint)slot + 16) = 0;
						*(int*)((nint)slot + 20) = 0;
						ThisModule.aru(slot, false, 0U);
						ThisModule.MoveString(slot, _Val);
					}
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						ThisModule.delete((void*)slotCopy, (void*)slot);
					}
				}
				*(int*)((nint)c + 4) = *(int*)((nint)c + 4) + 24;
			}
		}

		internal unsafe static void DestroyStringVector(std.fm* c)
		{
			ThisModule.TidyStringVector(c);
		}

		internal unsafe static void DestroyMeshVector(std.fi* c)
		{
			ThisModule.TidyMeshVector(c);
		}

		/// <summary>
		/// Same append pattern as PushBackNode for Mesh* elements, growing through awx.
		/// </summary>
		internal unsafe static void PushBackMesh(std.fi* c, Mesh** _Val)
		{
			uint last = (uint)(*(int*)((nint)c + 4));
			bool aliased;
			if (!((nuint)_Val >= last) && !((uint)(*(int*)c) > (nuint)_Val))
			{
				aliased = true;
			}
			else
			{
				aliased = false;
			}
			if (aliased)
			{
				nint index = ((nint)_Val - *(int*)c) >> 2;
				if ((int)last == *(int*)((nint)c + 8))
				{
					ThisModule.awx(c, 1U);
				}
				Mesh** source = (Mesh**)(index * 4 + *(int*)c);
				Mesh** slot = (Mesh**)(*(int*)((nint)c + 4));
				Mesh** slotCopy = slot;
				bool constructed = false;
				try
				{
					if (slot != null)
					{
						*(int*)slot = *(int*)source;
					}
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						ThisModule.delete((void*)slotCopy, (void*)slot);
					}
				}
				*(int*)((nint)c + 4) = *(int*)((nint)c + 4) + 4;
			}
			else
			{
				if ((int)last == *(int*)((nint)c + 8))
				{
					ThisModule.awx(c, 1U);
				}
				Mesh** slot = (Mesh**)(*(int*)((nint)c + 4));
				if (slot != null)
				{
					*(int*)slot = *(int*)_Val;
				}
				*(int*)((nint)c + 4) = *(int*)((nint)c + 4) + 4;
			}
		}

		/// <summary>
		/// Same append pattern for int elements, growing through awz. The value is copied, so the
		/// caller keeps its own.
		/// </summary>
		internal unsafe static void PushBackInt(std.dd* c, int* _Val)
		{
			uint last = (uint)(*(int*)((nint)c + 4));
			bool aliased;
			if (!((nuint)_Val >= last) && !((uint)(*(int*)c) > (nuint)_Val))
			{
				aliased = true;
			}
			else
			{
				aliased = false;
			}
			if (aliased)
			{
				nint index = ((nint)_Val - *(int*)c) >> 2;
				if ((int)last == *(int*)((nint)c + 8))
				{
					ThisModule.awz(c, 1U);
				}
				int* source = (int*)(index * 4 + *(int*)c);
				int* slot = (int*)(*(int*)((nint)c + 4));
				int* slotCopy = slot;
				bool constructed = false;
				try
				{
					if (slot != null)
					{
						*slot = *source;
					}
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						ThisModule.delete((void*)slotCopy, (void*)slot);
					}
				}
				*(int*)((nint)c + 4) = *(int*)((nint)c + 4) + 4;
			}
			else
			{
				if ((int)last == *(int*)((nint)c + 8))
				{
					ThisModule.awz(c, 1U);
				}
				int* slot = (int*)(*(int*)((nint)c + 4));
				if (slot != null)
				{
					*slot = *_Val;
				}
				*(int*)((nint)c + 4) = *(int*)((nint)c + 4) + 4;
			}
		}

		internal unsafe static void ClearIntVector(std.dd* c)
		{
			ThisModule.bgb((std._Container_base0*)c);
			*(int*)((int)c + 4) = *(int*)c;
		}

		/// <summary>
		/// Appends a copy of a 216-byte ACCamera, growing through axa; ayj builds the new element
		/// in place from the source. An aliased source is located by dividing the byte distance by
		/// 216, so 432 bytes past first is index 2.
		/// </summary>
		internal unsafe static void PushBackCamera(std.fp* c, ACCamera* _Val)
		{
			uint last = (uint)(*(int*)((nint)c + 4));
			bool aliased;
			if (!((nuint)_Val >= last) && !((uint)(*(int*)c) > (nuint)_Val))
			{
				aliased = true;
			}
			else
			{
				aliased = false;
			}
			if (aliased)
			{
				nint index = ((nint)_Val - *(int*)c) / 216;
				if ((int)last == *(int*)((nint)c + 8))
				{
					ThisModule.axa(c, 1U);
				}
				ACCamera* source = (ACCamera*)(index * 216 + *(int*)c);
				ACCamera* slot = (ACCamera*)(*(int*)((nint)c + 4));
				ACCamera* slotCopy = slot;
				bool constructed = false;
				try
				{
					if (slot != null)
					{
						ThisModule.ayj(slot, source);
					}
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						ThisModule.delete((void*)slotCopy, (void*)slot);
					}
				}
				*(int*)((nint)c + 4) = *(int*)((nint)c + 4) + 216;
			}
			else
			{
				if ((int)last == *(int*)((nint)c + 8))
				{
					ThisModule.axa(c, 1U);
				}
				ACCamera* slot = (ACCamera*)(*(int*)((nint)c + 4));
				ACCamera* slotCopy = slot;
				bool constructed = false;
				try
				{
					if (slot != null)
					{
						ThisModule.ayj(slot, _Val);
					}
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						ThisModule.delete((void*)slotCopy, (void*)slot);
					}
				}
				*(int*)((nint)c + 4) = *(int*)((nint)c + 4) + 216;
			}
		}

		/// <summary>
		/// Finds the first occurrence of the _Count units at _Ptr in c at or after _Off, returning
		/// its index or uint.MaxValue when there is none. An empty pattern returns _Off when _Off
		/// is within the length. An _Off at or past the length, or a pattern longer than what
		/// remains, finds nothing.
		/// </summary>
		internal unsafe static uint FindString(std.av* c, char* _Ptr, uint _Off, uint _Count)
		{
			if (_Count == 0U && _Off <= (uint)(*(int*)((nint)c + 16)))
			{
				return _Off;
			}
			uint size = (uint)(*(int*)((nint)c + 16));
			if (_Off < size)
			{
				uint remaining = size - _Off;
				if (_Count <= remaining)
				{
					// remaining becomes the number of possible start positions, size − _Off −
					// _Count + 1. Example: "hello" with _Off 0 and the pattern "ll" gives 5 − 2 +
					// 1 = 4 starts, indexes 0 to 3.
					remaining = 1U - _Count + remaining;
					char* buffer;
					// The active buffer is chosen by capacity, as in every string helper here.
					if (8U <= (uint)(*(int*)((nint)c + 20)))
					{
						buffer = (char*)(*(int*)c);
					}
					else
					{
						buffer = (char*)c;
					}
					char* start = (char*)((int)(_Off * 2U) + (nint)buffer);
					char* match;
					while (true)
					{
						if (remaining == 0U)
						{
							return uint.MaxValue;
						}
						uint left = remaining;
						match = start;
						ushort firstChar = *(ushort*)_Ptr;
						// Scans up to remaining units for the pattern's first unit. In the
						// example, 'h' and 'e' are skipped, so match stops at index 2 with left at
						// 2.
						while (*(ushort*)match != firstChar)
						{
							match = (char*)((nint)match + 2);
							left--;
							if (0U >= left)
							{
								return uint.MaxValue;
							}
						}
						if (match == null)
						{
							return uint.MaxValue;
						}
						// A first-unit hit is confirmed by comparing all _Count units. In the
						// example, "ll" matches and the loop ends.
						if (ThisModule.CompareChars(match, _Ptr, _Count) == 0)
						{
							break;
						}
						// On a false hit, the candidates used up so far are removed: the offset of
						// match from start, plus one for match itself. The search then resumes one
						// unit past match.
						remaining = (uint)(int)(-1 - (((nint)match - (nint)start) >> 1) + (int)remaining);
						start = (char*)((nint)match + 2);
					}
					char* origin;
					if (8U <= (uint)(*(int*)((nint)c + 20)))
					{
						origin = (char*)(*(int*)c);
					}
					else
					{
						origin = (char*)c;
					}
					// The result is counted from the start of the buffer, not from _Off.
					return (uint)(int)(((nint)match - (nint)origin) >> 1);
				}
			}
			return uint.MaxValue;
		}

		/// <summary>
		/// Replaces a wide string buffer's contents with a copy of _Newstr. TidyStringBuffer drops
		/// the previous storage first, then axo receives _Newstr's characters and length together
		/// with the mode word at offset 60.
		/// </summary>
		internal unsafe static void SetStringBufferContent(std.be* c, std.av* _Newstr)
		{
			ThisModule.TidyStringBuffer(c);
			char* text;
			uint length = (uint)(*(int*)((int)_Newstr + 16));
			if (8U <= (uint)(*(int*)((int)_Newstr + 20)))
			{
				text = (char*)(*(int*)_Newstr);
			}
			else
			{
				text = (char*)_Newstr;
			}
			ThisModule.axo(c, text, length, *(int*)((int)c + 60));
		}

		/// <summary>
		/// Returns the buffer to having no storage. If bit 0 of the mode word at offset 60 is set,
		/// big or bie is called depending on whether bid returns non-null, and then the pointer bia
		/// returns is deleted.
		/// </summary>
		internal unsafe static void TidyStringBuffer(std.be* c)
		{
			if ((*(int*)((int)c + 60) & 1) != 0)
			{
				if (ThisModule.bid((std.az*)c) != null)
				{
					ThisModule.big((std.az*)c);
				}
				else
				{
					ThisModule.bie((std.az*)c);
				}
				ThisModule.bia((std.az*)c);
				ThisModule.delete((void*)ThisModule.bia((std.az*)c));
			}
			// In every case, bif and bih then receive null pointers, offset 56 is zeroed and bit 0
			// is cleared, so a second call only repeats the clearing.
			ThisModule.bif((std.az*)c, null, null, null);
			ThisModule.bih((std.az*)c, null, null);
			*(int*)((int)c + 56) = 0;
			*(int*)((int)c + 60) = *(int*)((int)c + 60) & -2;
		}

		internal unsafe static void TidyCpVector(std.cp* c)
		{
			if (*(int*)c != 0)
			{
				ThisModule.bgb((std._Container_base0*)c);
				ThisModule.delete((void*)(*(int*)c));
				*(int*)c = 0;
				*(int*)((int)c + 4) = 0;
				*(int*)((int)c + 8) = 0;
			}
		}

		/// <summary>
		/// Like the other tidy helpers, but its elements are strings that need teardown.
		/// DestroyStringRange runs over [first, end of use) before the block is deleted.
		/// </summary>
		internal unsafe static void TidyStringVector(std.fm* c)
		{
			if (*(int*)c != 0)
			{
				ThisModule.bgb((std._Container_base0*)c);
				ThisModule.DestroyStringRange(c, (std.av*)(*(int*)c), (std.av*)(*(int*)((int)c + 4)));
				ThisModule.delete((void*)(*(int*)c));
				*(int*)c = 0;
				*(int*)((int)c + 4) = 0;
				*(int*)((int)c + 8) = 0;
			}
		}

		internal unsafe static void TidyMeshVector(std.fi* c)
		{
			if (*(int*)c != 0)
			{
				ThisModule.bgb((std._Container_base0*)c);
				ThisModule.delete((void*)(*(int*)c));
				*(int*)c = 0;
				*(int*)((int)c + 4) = 0;
				*(int*)((int)c + 8) = 0;
			}
		}

		/// <summary>
		/// Prepares a file-backed buffer. The flag byte at 76 (ownsFile) is 1 only when _Which is
		/// _Initfl.@new. Then biw runs, the file pointer goes to offset 80, aeg to offset 72 and
		/// offset 64 is cleared.
		/// </summary>
		internal unsafe static void InitFileBuffer(std.fq* c, _iobuf* _File, std.fq._Initfl _Which)
		{
			int ownsFile;
			if (_Which == std.fq._Initfl.@new)
			{
				ownsFile = 1;
			}
			else
			{
				ownsFile = 0;
			}
			*(sbyte*)((int)c + 76) = (sbyte)ownsFile;
			*(sbyte*)((int)c + 70) = 0;
			ThisModule.biw((std.az*)c);
			*(int*)((int)c + 80) = (int)_File;
			*(int*)((int)c + 72) = ThisModule.aeg;
			*(int*)((int)c + 64) = 0;
		}

		/// <summary>
		/// When the current pointer that bia reports is the address c + 68, the area is reset from
		/// the pointers saved at offsets 56 and 60. The first of these is used as both start and
		/// current position. Otherwise nothing changes.
		/// </summary>
		internal unsafe static void UnlinkFileBuffer(std.fq* c)
		{
			if ((nint)ThisModule.bia((std.az*)c) == (nint)c + 68)
			{
				int position = *(int*)((int)c + 56);
				ThisModule.bif((std.az*)c, (char*)position, (char*)position, (char*)(*(int*)((int)c + 60)));
			}
		}

		/// <summary>
		/// Same setup as InitFileBuffer for a byte buffer, with bit in place of biw. When _File is
		/// non-null, the second bit overload receives the addresses of the fields at offsets 8, 0
		/// and 4 inside _File, passed twice, so both triples point at the file's own fields.
		/// </summary>
		internal unsafe static void InitIoBuffer(std.fu* c, _iobuf* _File, std.fu._Initfl _Which)
		{
			int ownsFile;
			if (_Which == std.fu._Initfl.@new)
			{
				ownsFile = 1;
			}
			else
			{
				ownsFile = 0;
			}
			*(sbyte*)((int)c + 76) = (sbyte)ownsFile;
			*(sbyte*)((int)c + 69) = 0;
			ThisModule.bit((std.ay*)c);
			if (_File != null)
			{
				sbyte** bufferEnd = (sbyte**)((int)_File + 8);
				_iobuf* counter = (_iobuf*)((int)_File + 4);
				ThisModule.bit((std.ay*)c, bufferEnd, (sbyte**)_File, (int*)counter, bufferEnd, (sbyte**)_File, (int*)counter);
			}
			*(int*)((int)c + 80) = (int)_File;
			*(int*)((int)c + 72) = ThisModule.aef;
			*(int*)((int)c + 64) = 0;
		}

		/// <summary>
		/// Byte-buffer counterpart of UnlinkFileBuffer, using bhy and bis with the same offsets 68,
		/// 56 and 60.
		/// </summary>
		internal unsafe static void UnlinkIoBuffer(std.fu* c)
		{
			if ((nint)ThisModule.bhy((std.ay*)c) == (nint)c + 68)
			{
				int position = *(int*)((int)c + 56);
				ThisModule.bis((std.ay*)c, (sbyte*)position, (sbyte*)position, (sbyte*)(*(int*)((int)c + 60)));
			}
		}

		/// <summary>
		/// Overwrites _Count units starting at _Off with _Ch. Neither the length nor the terminator
		/// changes, and there is no bounds check, so the caller must keep _Off + _Count within the
		/// buffer.
		/// </summary>
		internal unsafe static void FillChars(std.av* c, uint _Off, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch)
		{
			// A single unit is written directly; larger counts loop, and a _Count of 0 writes
			// nothing.
			if (_Count == 1U)
			{
				char* buffer;
				if (8U <= (uint)(*(int*)((int)c + 20)))
				{
					buffer = (char*)(*(int*)c);
				}
				else
				{
					buffer = (char*)c;
				}
				*(char*)((int)(_Off * 2U) + (nint)buffer) = _Ch;
				return;
			}
			char* data;
			if (8U <= (uint)(*(int*)((int)c + 20)))
			{
				data = (char*)(*(int*)c);
			}
			else
			{
				data = (char*)c;
			}
			uint remaining = _Count;
			char* target = (char*)((int)(_Off * 2U) + (nint)data);
			if (0U < _Count)
			{
				do
				{
					*target = _Ch;
					target = (char*)((nint)target + 2);
					remaining--;
				}
				while (0U < remaining);
			}
		}

		/// <summary>
		/// Maps open-mode bits to another flag set. Without bit 1 the result starts at 4, and with
		/// bit 1 it starts at 0. Bit 2 being clear adds 2, bit 8 carries over as 8, and bit 4 adds
		/// 16. Example: _Mode 1 gives 0 | 2 = 2; _Mode 3 gives 0; _Mode 4 gives 4 | 2 | 16 = 22.
		/// </summary>
		internal unsafe static int TranslateMode(std.be* c, int _Mode)
		{
			int result = 0;
			int initial;
			if ((_Mode & 1) != 0)
			{
				initial = result;
			}
			else
			{
				initial = 4;
			}
			result = initial;
			if ((_Mode & 2) == 0)
			{
				result |= 2;
			}
			if ((_Mode & 8) != 0)
			{
				result |= 8;
			}
			if ((_Mode & 4) != 0)
			{
				result |= 16;
			}
			return result;
		}

		/// <summary>
		/// Calls aru(current, true, 0) on each 24-byte string from _First up to but excluding
		/// _Last; an empty range does nothing. The block holding the strings is freed by the caller
		/// afterward.
		/// </summary>
		internal unsafe static void DestroyStringRange(std.fm* c, std.av* _First, std.av* _Last)
		{
			std.av* current = _First;
			if (_First != _Last)
			{
				do
				{
					ThisModule.aru(current, true, 0U);
					current = (std.av*)((nint)current + 24);
				}
				while (current != _Last);
			}
		}

		internal unsafe static std.fr* SetMeshIterator(std.fr* c, Mesh** _Parg, std._Container_base0* _Pvector)
		{
			*(int*)c = (int)_Parg;
			return c;
		}

		/// <summary>
		/// Changes the capacity to exactly _Newcap, but only when the current length fits and the
		/// capacity actually differs; otherwise nothing happens.
		/// </summary>
		internal unsafe static void ReallocateString(std.av* c, uint _Newcap)
		{
			uint size = (uint)(*(int*)((int)c + 16));
			if (size <= _Newcap)
			{
				if (*(int*)((int)c + 20) != (int)_Newcap)
				{
					// When ary reports success, the saved length is written back and a terminator
					// is placed after it in whichever buffer is now active, since the capacity
					// test decides between the inline and heap forms.
					if (ThisModule.ary(c, _Newcap, true))
					{
						char* buffer;
						*(int*)((int)c + 16) = (int)size;
						if (8U <= (uint)(*(int*)((int)c + 20)))
						{
							buffer = (char*)(*(int*)c);
						}
						else
						{
							buffer = (char*)c;
						}
						*(short*)((int)(size * 2U) + (nint)buffer) = 0;
					}
				}
			}
		}

		/// <summary>
		/// Compares all of c with all of _Right through att. _Right's characters are taken from its
		/// inline or heap buffer according to its capacity.
		/// </summary>
		internal unsafe static int CompareString(std.av* c, std.av* _Right)
		{
			char* text;
			uint length = (uint)(*(int*)((int)_Right + 16));
			if (8U <= (uint)(*(int*)((int)_Right + 20)))
			{
				text = (char*)(*(int*)_Right);
			}
			else
			{
				text = (char*)_Right;
			}
			return ThisModule.att(c, 0U, (uint)(*(int*)((int)c + 16)), text, length);
		}

		/// <summary>
		/// Copy-constructs a string in place at _Ptr, the way ConstructString does, and skips a
		/// null _Ptr. The two-argument delete runs if construction throws.
		/// </summary>
		internal unsafe static void ConstructStringAt(std.fv* c, std.av* _Ptr, std.av* _Val)
		{
			std.av* target = _Ptr;
			bool constructed = false;
			try
			{
				if (_Ptr != null)
				{
					*(int*)((int)_Ptr + 16) = 0;
					*(int*)((int)_Ptr + 20) = 0;
					ThisModule.aru(_Ptr, false, 0U);
					ThisModule.art(_Ptr, _Val, 0U, uint.MaxValue);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					ThisModule.delete((void*)target, (void*)_Ptr);
				}
			}
		}

		/// <summary>
		/// Copies the pointer range [_First, _Last) to _Dest with memmove, so the ranges may
		/// overlap, and returns the end of the written range. Example: three elements make 12
		/// bytes, and the result is _Dest + 3. The last three parameters only select the overload.
		/// CopyMeshes and CopyInts do the same for their element types.
		/// </summary>
		internal unsafe static Node** CopyNodes(Node** _First, Node** _Last, Node** _Dest, std.cr* unusedDestination, Node** unusedValue, std._Scalar_ptr_iterator_tag unusedTag)
		{
			uint byteCount = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
			return (Node**)((nint)ThisModule.memmove(_Dest, _First, byteCount) + (int)byteCount);
		}

		internal unsafe static Mesh** CopyMeshes(Mesh** _First, Mesh** _Last, Mesh** _Dest, std.fz* unusedDestination, Mesh** unusedValue, std._Scalar_ptr_iterator_tag unusedTag)
		{
			uint byteCount = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
			return (Mesh**)((nint)ThisModule.memmove(_Dest, _First, byteCount) + (int)byteCount);
		}

		internal unsafe static int* CopyInts(int* _First, int* _Last, int* _Dest, std.dx* unusedDestination, int* unusedValue, std._Scalar_ptr_iterator_tag unusedTag)
		{
			uint byteCount = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
			return (int*)((nint)ThisModule.memmove(_Dest, _First, byteCount) + (int)byteCount);
		}

		internal unsafe static void DestroyGsStream(std.gs* c)
		{
			std.gs* inner = (std.gs*)((int)c + 96);
			ThisModule.azg(inner);
			ThisModule.bhn((std.bb*)inner);
		}

		/// <summary>
		/// Copies a two-word shared pointer, with the object at offset 0 and the counter at offset
		/// 4. Both words are zeroed, then azk fills them from _Other.
		/// </summary>
		[SpecialName]
		internal unsafe static std.dh* CopySharedMaterial(std.dh* c, std.dh* _Other)
		{
			*(int*)c = 0;
			*(int*)((int)c + 4) = 0;
			ThisModule.azk((std.dn*)c, (std.dn*)_Other);
			return c;
		}

		/// <summary>
		/// Calls azl on the counter word at offset 4 when it is non-null, so an empty shared
		/// pointer needs no release. ReleaseSharedPointer does the same for std.dn.
		/// </summary>
		internal unsafe static void ReleaseSharedMaterial(std.dh* c)
		{
			uint counter = (uint)(*(int*)((int)c + 4));
			if (counter != 0U)
			{
				ThisModule.azl(counter);
			}
		}

		internal unsafe static void ReleaseSharedPointer(std.dn* c)
		{
			uint counter = (uint)(*(int*)((int)c + 4));
			if (counter != 0U)
			{
				ThisModule.azl(counter);
			}
		}

		internal unsafe static std.gu* SetMaterialIterator(std.gu* c, std.dh* _Parg, std._Container_base0* _Pvector)
		{
			*(int*)c = (int)_Parg;
			return c;
		}

		internal unsafe static void Traverse(NKUtils* c, Node* troot)
		{
		}

		/// <summary>
		/// Stores the current GetTickCount value in the int at offset 200; differences taken from
		/// it stay correct across one 2^32 ms wrap when computed in unsigned arithmetic.
		/// </summary>
		internal unsafe static void ResetSelectionTime(SelectedMesh* c)
		{
			*(int*)((int)c + 200) = (int)ThisModule.GetTickCount();
		}

		/// <summary>
		/// Move-constructs a shared pointer. c is zeroed, then its words are swapped with _Right's,
		/// which leaves _Right empty and c holding what _Right held; no counter is touched. When c
		/// and _Right are the same object, no swap takes place and the zeroing leaves it empty.
		/// </summary>
		internal unsafe static std.dn* MoveSharedPointer(std.dn* c, std.dn* _Right)
		{
			*(int*)c = 0;
			std.dn* counterSlot = (std.dn*)((int)c + 4);
			*(int*)counterSlot = 0;
			if (c != _Right)
			{
				std._Ref_count_base** counterRef = (std._Ref_count_base**)counterSlot;
				std._Ref_count_base* oldCounter = (std._Ref_count_base*)(*(int*)counterRef);
				*(int*)counterRef = *(int*)((int)_Right + 4);
				*(int*)((int)_Right + 4) = (int)oldCounter;
				Material* oldPointer = (Material*)(*(int*)c);
				*(int*)c = *(int*)_Right;
				*(int*)_Right = (int)oldPointer;
			}
			return c;
		}

		/// <summary>
		/// Same values as SetIdentity, but returns c so it can be used inline.
		/// </summary>
		internal unsafe static mat44f* MakeIdentity(mat44f* c)
		{
			*(float*)c = 1f;
			*(float*)((int)c + 4) = 0f;
			*(float*)((int)c + 8) = 0f;
			*(float*)((int)c + 12) = 0f;
			*(float*)((int)c + 16) = 0f;
			*(float*)((int)c + 20) = 1f;
			*(float*)((int)c + 24) = 0f;
			*(float*)((int)c + 28) = 0f;
			*(float*)((int)c + 32) = 0f;
			*(float*)((int)c + 36) = 0f;
			*(float*)((int)c + 40) = 1f;
			*(float*)((int)c + 44) = 0f;
			*(float*)((int)c + 48) = 0f;
			*(float*)((int)c + 52) = 0f;
			*(float*)((int)c + 56) = 0f;
			*(float*)((int)c + 60) = 1f;
			return c;
		}

		/// <summary>
		/// Transforms position by matrix into c, reading element 4·column + row: resultX = m0·x +
		/// m4·y + m8·z + m12, so elements 12–14 act as the translation. c is cleared before
		/// position is read, so c and position must be different vectors.
		/// </summary>
		internal unsafe static vec3f* transform(vec3f* c, vec3f* position, mat44f* matrix, [MarshalAs(UnmanagedType.U1)] bool homo)
		{
			*(float*)c = 0f;
			*(float*)((int)c + 4) = 0f;
			*(float*)((int)c + 8) = 0f;
			float y = *(float*)((int)position + 4);
			float x = *(float*)position;
			float z = *(float*)((int)position + 8);
			float resultX = *(float*)((int)matrix + 16) * y + *(float*)matrix * x + *(float*)((int)matrix + 32) * z + *(float*)((int)matrix + 48);
			float resultY = *(float*)((int)matrix + 4) * x + *(float*)((int)matrix + 20) * y + *(float*)((int)matrix + 36) * z + *(float*)((int)matrix + 52);
			float resultZ = *(float*)((int)matrix + 8) * x + *(float*)((int)matrix + 24) * y + *(float*)((int)matrix + 40) * z + *(float*)((int)matrix + 56);
			// With homo set, the fourth row gives w = m3·x + m7·y + m11·z + m15 and every
			// component is divided by it. For an affine matrix w is 1; a w of 0 gives infinite or
			// NaN components under float rules.
			if (homo)
			{
				float w = *(float*)((int)matrix + 12) * x + *(float*)((int)matrix + 28) * y + *(float*)((int)matrix + 44) * z + *(float*)((int)matrix + 60);
				float inverseW = 1f / w;
				*(float*)c = inverseW * resultX;
				*(float*)((int)c + 4) = inverseW * resultY;
				*(float*)((int)c + 8) = inverseW * resultZ;
			}
			else
			{
				*(float*)c = resultX;
				*(float*)((int)c + 4) = resultY;
				*(float*)((int)c + 8) = resultZ;
			}
			return c;
		}

		/// <summary>
		/// Nudges the point on numpad keys while they are held, at 0.1 units per second, or 1 while
		/// Ctrl is down. Numpad 8 and 2 move it along z, 4 and 6 along x, 9 and 3
		/// along y.
		/// </summary>
		internal unsafe static void ApplyUserInput(SplineEditor* c, vec3f* point, float dt)
		{
			// The step is chosen before any movement and multiplied by dt, so the speed is per
			// second. Example: with dt 0.5, a held NumPad6 adds 0.05 to x, or 0.5 while Ctrl is
			// down.
			float step = 0.1f;
			if (ThisModule.GetAsyncKeyState((int)Keys.ControlKey) != 0)
			{
				step = 1f;
			}
			// Each key is tested on its own. Opposite keys held together cancel out, and keys on
			// different axes combine into diagonal movement.
			if (ThisModule.GetAsyncKeyState((int)Keys.NumPad8) != 0)
			{
				*(float*)((int)point + 8) = *(float*)((int)point + 8) - step * dt;
			}
			if (ThisModule.GetAsyncKeyState((int)Keys.NumPad2) != 0)
			{
				*(float*)((int)point + 8) = step * dt + *(float*)((int)point + 8);
			}
			if (ThisModule.GetAsyncKeyState((int)Keys.NumPad4) != 0)
			{
				*(float*)point = *(float*)point - step * dt;
			}
			if (ThisModule.GetAsyncKeyState((int)Keys.NumPad6) != 0)
			{
				*(float*)point = step * dt + *(float*)point;
			}
			if (ThisModule.GetAsyncKeyState((int)Keys.NumPad9) != 0)
			{
				*(float*)((int)point + 4) = step * dt + *(float*)((int)point + 4);
			}
			if (ThisModule.GetAsyncKeyState((int)Keys.NumPad3) != 0)
			{
				*(float*)((int)point + 4) = *(float*)((int)point + 4) - step * dt;
			}
		}

		internal unsafe static void DestroyPayloadVector(std.hg* c)
		{
			ThisModule.TidyPayloadVector(c);
		}

		internal unsafe static void DestroyKnotVector(std.hh* c)
		{
			ThisModule.TidyKnotVector(c);
		}

		internal unsafe static void DestroyGridVector(std.hi* c)
		{
			ThisModule.TidyGridVector(c);
		}

		/// <summary>
		/// Copies the first-element pointer into d; EndGrid copies the end-of-use pointer.
		/// </summary>
		internal unsafe static std.hj* BeginGrid(std.hi* c, std.hj* d)
		{
			*(int*)d = *(int*)c;
			return d;
		}

		internal unsafe static std.hj* EndGrid(std.hi* c, std.hj* d)
		{
			*(int*)d = *(int*)((int)c + 4);
			return d;
		}

		/// <summary>
		/// Element count, taking elements as 28 bytes each: the byte distance from first to end of
		/// use divided by 28. Example: 84 bytes gives 3.
		/// </summary>
		internal unsafe static uint GridCount(std.hi* c)
		{
			return (uint)((*(int*)((int)c + 4) - *(int*)c) / 28);
		}

		internal unsafe static void ClearGridVector(std.hi* c)
		{
			ThisModule.bgb((std._Container_base0*)c);
			*(int*)((int)c + 4) = *(int*)c;
		}

		internal unsafe static void TidyPayloadVector(std.hg* c)
		{
			if (*(int*)c != 0)
			{
				ThisModule.bgb((std._Container_base0*)c);
				ThisModule.delete((void*)(*(int*)c));
				*(int*)c = 0;
				*(int*)((int)c + 4) = 0;
				*(int*)((int)c + 8) = 0;
			}
		}

		internal unsafe static void TidyDiVector(std.di* c)
		{
			if (*(int*)c != 0)
			{
				ThisModule.bgb((std._Container_base0*)c);
				ThisModule.delete((void*)(*(int*)c));
				*(int*)c = 0;
				*(int*)((int)c + 4) = 0;
				*(int*)((int)c + 8) = 0;
			}
		}

		/// <summary>
		/// Releases a vector of 12-byte std.ht elements, each itself a vector. DestroyKnotRange
		/// tidies every element before the outer block is deleted, so all three levels are freed:
		/// the knot vector, its ht vectors, and their GridElement entries.
		/// </summary>
		internal unsafe static void TidyKnotVector(std.hh* c)
		{
			if (*(int*)c != 0)
			{
				ThisModule.bgb((std._Container_base0*)c);
				ThisModule.DestroyKnotRange(c, (std.ht*)(*(int*)c), (std.ht*)(*(int*)((int)c + 4)));
				ThisModule.delete((void*)(*(int*)c));
				*(int*)c = 0;
				*(int*)((int)c + 4) = 0;
				*(int*)((int)c + 8) = 0;
			}
		}

		internal unsafe static void TidyDpVector(std.dp* c)
		{
			if (*(int*)c != 0)
			{
				ThisModule.bgb((std._Container_base0*)c);
				ThisModule.delete((void*)(*(int*)c));
				*(int*)c = 0;
				*(int*)((int)c + 4) = 0;
				*(int*)((int)c + 8) = 0;
			}
		}

		internal unsafe static void TidyGridVector(std.hi* c)
		{
			if (*(int*)c != 0)
			{
				ThisModule.bgb((std._Container_base0*)c);
				ThisModule.delete((void*)(*(int*)c));
				*(int*)c = 0;
				*(int*)((int)c + 4) = 0;
				*(int*)((int)c + 8) = 0;
			}
		}

		/// <summary>
		/// Walks [_First, _Last) in 12-byte steps and calls TidyHtVector on each element; an empty
		/// range does nothing.
		/// </summary>
		internal unsafe static void DestroyKnotRange(std.hh* c, std.ht* _First, std.ht* _Last)
		{
			std.ht* current = _First;
			if (_First != _Last)
			{
				do
				{
					ThisModule.TidyHtVector(current);
					current = (std.ht*)((nint)current + 12);
				}
				while (current != _Last);
			}
		}

		/// <summary>
		/// Tidies one std.ht. DestroyGridRange first releases each GridElement's storage, then the
		/// element block is deleted and the three words are zeroed.
		/// </summary>
		internal unsafe static void TidyHtVector(std.ht* c)
		{
			if (*(int*)c != 0)
			{
				ThisModule.bgb((std._Container_base0*)c);
				ThisModule.DestroyGridRange(c, (GridElement*)(*(int*)c), (GridElement*)(*(int*)((int)c + 4)));
				ThisModule.delete((void*)(*(int*)c));
				*(int*)c = 0;
				*(int*)((int)c + 4) = 0;
				*(int*)((int)c + 8) = 0;
			}
		}

		/// <summary>
		/// Treats each 12-byte GridElement as a std.di vector and tidies it. The elements
		/// themselves live in the block that TidyHtVector deletes afterward.
		/// </summary>
		internal unsafe static void DestroyGridRange(std.ht* c, GridElement* _First, GridElement* _Last)
		{
			GridElement* current = _First;
			if (_First != _Last)
			{
				do
				{
					ThisModule.TidyDiVector((std.di*)current);
					current = (GridElement*)((nint)current + 12);
				}
				while (current != _Last);
			}
		}

		/// <summary>
		/// Sets up a holder that owns at most one AnimationPlayer pointer, starting out empty.
		/// </summary>
		internal unsafe static std.hy* InitAnimationPlayerHolder(std.hy* c)
		{
			*(int*)c = 0;
			return c;
		}

		/// <summary>
		/// Destroys the owned player and deletes its memory; an empty holder does nothing. The
		/// holder word itself is not cleared.
		/// </summary>
		internal unsafe static void ReleaseAnimationPlayerHolder(std.hy* c)
		{
			uint address = (uint)(*(int*)c);
			if (address != 0U)
			{
				AnimationPlayer* player = (AnimationPlayer*)address;
				ThisModule.DestroyAnimationPlayer(player);
				ThisModule.delete((void*)player);
			}
		}

		internal unsafe static void DestroyHzVector(std.hz* c)
		{
			ThisModule.TidyHzVector(c);
		}

		internal unsafe static void DestroyIbVector(std.ib* c)
		{
			ThisModule.TidyIbVector(c);
		}

		internal unsafe static void ClearCqVector(std.cq* c)
		{
			ThisModule.bgb((std._Container_base0*)c);
			*(int*)((int)c + 4) = *(int*)c;
		}

		/// <summary>
		/// Installs _Ptr before destroying the previous player, so the holder never refers to an
		/// object under teardown. A null _Ptr empties the holder after the old player is disposed
		/// of.
		/// </summary>
		internal unsafe static void ResetAnimationPlayer(std.hy* c, AnimationPlayer* _Ptr)
		{
			AnimationPlayer* previous = (AnimationPlayer*)(*(int*)c);
			*(int*)c = (int)_Ptr;
			if (previous != null)
			{
				ThisModule.DestroyAnimationPlayer(previous);
				ThisModule.delete((void*)previous);
			}
		}

		internal unsafe static void TidyHzVector(std.hz* c)
		{
			if (*(int*)c != 0)
			{
				ThisModule.bgb((std._Container_base0*)c);
				ThisModule.delete((void*)(*(int*)c));
				*(int*)c = 0;
				*(int*)((int)c + 4) = 0;
				*(int*)((int)c + 8) = 0;
			}
		}

		internal unsafe static void TidyIbVector(std.ib* c)
		{
			if (*(int*)c != 0)
			{
				ThisModule.bgb((std._Container_base0*)c);
				ThisModule.delete((void*)(*(int*)c));
				*(int*)c = 0;
				*(int*)((int)c + 4) = 0;
				*(int*)((int)c + 8) = 0;
			}
		}

		/// <summary>
		/// Returns true when __native_dllmain_reason is uint.MaxValue. Otherwise it returns false
		/// only for reasons 0 and 1, which Windows uses for process detach and process attach.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool DllMainReasonCheck()
		{
			if (ThisModule.__native_dllmain_reason == uint.MaxValue)
			{
				return true;
			}
			return ThisModule.__native_dllmain_reason != 1U && ThisModule.__native_dllmain_reason != 0U;
		}

		/// <summary>
		/// Used when cleanup itself fails while a load failure is being handled. Both exceptions
		/// travel in one ModuleLoadExceptionHandlerException, and nestedException is null when the
		/// second failure was not an Exception.
		/// </summary>
		internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
		{
			throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
		}

		/// <summary>
		/// Always throws and never returns normally; Initialize relies on this after its rollback.
		/// </summary>
		internal static void ThrowModuleLoadException(string errorMessage)
		{
			throw new ModuleLoadException(errorMessage);
		}

		internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
		{
			throw new ModuleLoadException(errorMessage, innerException);
		}

		/// <summary>
		/// Adds the handler to ModuleUninitializer's list so it runs when the domain unloads;
		/// InitializeUninitializer registers DomainUnload this way.
		/// </summary>
		internal static void RegisterModuleUninitializer(EventHandler handler)
		{
			ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
		}

		/// <summary>
		/// Copies a native GUID's 16 bytes into a System.Guid in the standard layout: a 32-bit
		/// value, two 16-bit values, then eight single bytes.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static Guid ToGuid(_GUID* guid)
		{
			return new Guid((uint)(*(int*)guid), *(ushort*)((int)guid + 4), *(ushort*)((int)guid + 6), *(byte*)((int)guid + 8), *(byte*)((int)guid + 9), *(byte*)((int)guid + 10), *(byte*)((int)guid + 11), *(byte*)((int)guid + 12), *(byte*)((int)guid + 13), *(byte*)((int)guid + 14), *(byte*)((int)guid + 15));
		}

		[SecuritySafeCritical]
		internal unsafe static int KeepAliveCallback(void* cookie)
		{
			GC.KeepAlive(int.MaxValue);
			return 0;
		}

		/// <summary>
		/// True when bdt() holds and aqi is false, or when bdu() holds, aqk is false and the native
		/// startup state is still __uninitialized. DomainExitCallback clears aqi and aqk, which
		/// reopens both conditions.
		/// </summary>
		[SecuritySafeCritical]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool NeedsInitialization()
		{
			return (ThisModule.bdt() && !ThisModule.aqi) || (ThisModule.bdu() && !ThisModule.aqk && ThisModule.__native_startup_state == __enative_startup_state.__uninitialized);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool GetStartupFlag()
		{
			return ThisModule.aqj;
		}

		/// <summary>
		/// Puts DomainUnload back into its do-nothing state; the Reset methods that follow each
		/// clear one field the same way.
		/// </summary>
		internal static void ResetAppDomainInitialized()
		{
			ThisModule.appDomainInitialized = 0;
		}

		internal static void ResetUnloadHandled()
		{
			ThisModule.domainUnloadHandled = 0;
		}

		internal static void ResetInitializedFlag()
		{
			ThisModule.initializedFlag = false;
		}

		internal static void ResetFirstInitState()
		{
			ThisModule.firstInitState = Progress.State.Uninitialized;
		}

		internal static void ResetSecondInitState()
		{
			ThisModule.secondInitState = Progress.State.Uninitialized;
		}

		internal static void ResetThirdInitState()
		{
			ThisModule.thirdInitState = Progress.State.Uninitialized;
		}

		internal static void ResetFourthInitState()
		{
			ThisModule.fourthInitState = Progress.State.Uninitialized;
		}

		/// <summary>
		/// Sets the message that GetHandleTarget returns for the handle in c to the default-domain
		/// text, then runs bdx.
		/// </summary>
		[SecurityCritical]
		internal unsafe static void InitializeDefaultDomain(LanguageSupport* c)
		{
			ThisModule.SetHandleTarget((im*)c, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
			ThisModule.bdx();
		}

		/// <summary>
		/// Changes the handle's message to the unload-registration text, then registers
		/// DomainUnload with the module uninitializer.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static void InitializeUninitializer(LanguageSupport* c)
		{
			ThisModule.SetHandleTarget((im*)c, "The C++ module failed to load during registration for the unload events.\n");
			EventHandler eventHandler = new EventHandler(ThisModule.DomainUnload);
			ThisModule.RegisterModuleUninitializer(eventHandler);
		}

		/// <summary>
		/// Runs the app-domain exit callbacks through _app_exit_callback. DomainUnload and Cleanup
		/// both call it after decrementing aql.
		/// </summary>
		[SecurityCritical]
		internal static void RunAppExitCallbacks()
		{
			ThisModule._app_exit_callback();
		}

		/// <summary>
		/// Domain-exit teardown. _exit_callback runs first, then aqi is cleared. If aqo is set,
		/// _cexit runs, the native startup state returns to __uninitialized and aqo is cleared,
		/// which lets NeedsInitialization ask for the native side again. aqk is cleared last, and 0
		/// is always returned.
		/// </summary>
		[SecurityCritical]
		internal unsafe static int DomainExitCallback(void* cookie)
		{
			ThisModule._exit_callback();
			ThisModule.aqi = false;
			if (ThisModule.aqo)
			{
				ThisModule._cexit();
				ThisModule.__native_startup_state = __enative_startup_state.__uninitialized;
				ThisModule.aqo = false;
			}
			ThisModule.aqk = false;
			return 0;
		}

		/// <summary>
		/// Runs at most once per domain, and only after appDomainInitialized is set.
		/// Interlocked.Exchange flips domainUnloadHandled to 1, and only the caller that saw 0 goes
		/// on, even when notifications race.
		/// </summary>
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		[SecurityCritical]
		[PrePrepareMethod]
		internal static void DomainUnload(object source, EventArgs arguments)
		{
			if (ThisModule.appDomainInitialized != 0 && Interlocked.Exchange(ref ThisModule.domainUnloadHandled, 1) == 0)
			{
				// aql is raised by Initialize and lowered here and in Cleanup. The exit callbacks
				// always run, but beo runs only for the caller that brings the count to 0.
				bool lastReference = Interlocked.Decrement(ref ThisModule.aql) == 0;
				ThisModule.RunAppExitCallbacks();
				if (lastReference)
				{
					ThisModule.beo();
				}
			}
		}

		/// <summary>
		/// Rolls back Initialize's count after a failed load: decrements aql, runs the exit
		/// callbacks and calls beo if the count reached 0. If any of that throws, the new failure
		/// is wrapped together with innerException, so the original cause is kept.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		internal unsafe static void Cleanup(LanguageSupport* c, Exception innerException)
		{
			try
			{
				bool lastReference = Interlocked.Decrement(ref ThisModule.aql) == 0;
				ThisModule.RunAppExitCallbacks();
				if (lastReference)
				{
					ThisModule.beo();
				}
			}
			catch (Exception ex)
			{
				ThisModule.ThrowNestedModuleLoadException(innerException, ex);
			}
			catch
			{
				ThisModule.ThrowNestedModuleLoadException(innerException, null);
			}
		}

		/// <summary>
		/// Allocates the GCHandle that will carry the failure message; DestroyLanguageSupport frees
		/// it.
		/// </summary>
		[SecurityCritical]
		internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* c)
		{
			ThisModule.AllocHandle((im*)c);
			return c;
		}

		[SecurityCritical]
		internal unsafe static void DestroyLanguageSupport(LanguageSupport* c)
		{
			ThisModule.FreeHandle((im*)c);
		}

		/// <summary>
		/// Loads the module: it records the general failure message, counts the load in aql, then
		/// runs bel. Any failure, managed or not, ends in a ModuleLoadException carrying the text
		/// currently on the handle. Stage methods that call SetHandleTarget on the same handle
		/// replace that text, so the message names the last stage that set it.
		/// </summary>
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static void Initialize(LanguageSupport* c)
		{
			bool counted = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				ThisModule.SetHandleTarget((im*)c, "The C++ module failed to load.\n");
				// The increment sits in the finally block of an empty try inside a constrained
				// region, so a thread abort cannot fall between the increment and setting counted.
				// Cleanup then undoes the count exactly when it was taken.
				RuntimeHelpers.PrepareConstrainedRegions();
				try
				{
				}
				finally
				{
					Interlocked.Increment(ref ThisModule.aql);
					counted = true;
				}
				ThisModule.bel(c);
			}
			catch (Exception ex)
			{
				// Only a counted load is rolled back, so a failure in the first SetHandleTarget
				// does not lower aql below its true value.
				if (counted)
				{
					ThisModule.Cleanup(c, ex);
				}
				ThisModule.ThrowModuleLoadException(ThisModule.GetHandleTarget((im*)c), ex);
			}
			catch
			{
				// Catches anything not derived from Exception; the same rollback follows, with no
				// inner exception.
				if (counted)
				{
					ThisModule.Cleanup(c, null);
				}
				ThisModule.ThrowModuleLoadException(ThisModule.GetHandleTarget((im*)c), null);
			}
		}

		/// <summary>
		/// Creates a GCHandle with no target and stores its raw value as a 32-bit int in the first
		/// word of c. The handle stays allocated until FreeHandle runs.
		/// </summary>
		[SecuritySafeCritical]
		[DebuggerStepThrough]
		internal unsafe static im* AllocHandle(im* c)
		{
			IntPtr handlePointer = (IntPtr)GCHandle.Alloc(null);
			*(int*)c = (int)handlePointer.ToPointer();
			return c;
		}

		/// <summary>
		/// Rebuilds the GCHandle from the stored int, frees it and zeroes the word; it must be
		/// paired one to one with AllocHandle.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static void FreeHandle(im* c)
		{
			IntPtr handlePointer = new IntPtr(*(int*)c);
			GCHandle handle = (GCHandle)handlePointer;
			handle.Free();
			*(int*)c = 0;
		}

		/// <summary>
		/// Replaces the handle's target with t and returns c; GetHandleTarget reads the same object
		/// back as a string.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static im* SetHandleTarget(im* c, string t)
		{
			IntPtr handlePointer = new IntPtr(*(int*)c);
			GCHandle handle = (GCHandle)handlePointer;
			handle.Target = t;
			return c;
		}

		[SecuritySafeCritical]
		internal unsafe static string GetHandleTarget(im* c)
		{
			IntPtr handlePointer = new IntPtr(*(int*)c);
			GCHandle handle = (GCHandle)handlePointer;
			return (string)handle.Target;
		}

		/// <summary>
		/// Returns the lock's GCHandle boxed as a ValueType, or null when lockHandle holds no
		/// value.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static ValueType GetLock()
		{
			if (ThisModule.lockHandle != null)
			{
				IntPtr handlePointer = new IntPtr(ThisModule.lockHandle);
				return GCHandle.FromIntPtr(handlePointer);
			}
			return null;
		}

		/// <summary>
		/// Clears lockHandle, then passes value to bfb to become the new lock.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static void SetLock(object value)
		{
			ThisModule.lockHandle = null;
			ThisModule.bfb(value);
		}

		/// <summary>
		/// The lock counts as available when bfc returns a non-null object. AddLockRef and every
		/// Try method check this first.
		/// </summary>
		[SecuritySafeCritical]
		[DebuggerStepThrough]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool IsLockAvailable()
		{
			return ThisModule.bfc() != null;
		}

		/// <summary>
		/// If no lock is available, a fresh lock object is created and the count restarts at 0;
		/// then this reference is counted. Example: on the first call the count goes from 0 to 1,
		/// and a second call makes it 2 without creating a new object.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal static void AddLockRef()
		{
			if (!ThisModule.IsLockAvailable())
			{
				ThisModule.SetLock(new object());
				ThisModule.lockRefCount = 0;
			}
			ThisModule.lockRefCount++;
		}

		/// <summary>
		/// Drops one reference and runs bfd when the count reaches 0. Calls must match earlier
		/// AddLockRef calls one to one.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		internal static void ReleaseLockRef()
		{
			ThisModule.lockRefCount--;
			if (ThisModule.lockRefCount == 0)
			{
				ThisModule.bfd();
			}
		}

		/// <summary>
		/// Monitor.Enter on the current lock object. Callers outside the Try wrappers must make
		/// sure a lock exists; ExitLock releases the same object.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal static void EnterLock()
		{
			Monitor.Enter(ThisModule.bfc());
		}

		[SecurityCritical]
		[DebuggerStepThrough]
		internal static void ExitLock()
		{
			Monitor.Exit(ThisModule.bfc());
		}

		/// <summary>
		/// Enters the lock only when one exists and reports whether it did. _atexit_helper skips
		/// registration when this returns false.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool TryEnterLock()
		{
			bool entered = false;
			if (ThisModule.IsLockAvailable())
			{
				ThisModule.EnterLock();
				entered = true;
			}
			return entered;
		}

		/// <summary>
		/// Mirror of TryEnterLock. It exits whenever a lock exists, so it should only follow a
		/// successful TryEnterLock on the same thread.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool TryExitLock()
		{
			bool exited = false;
			if (ThisModule.IsLockAvailable())
			{
				ThisModule.ExitLock();
				exited = true;
			}
			return exited;
		}

		/// <summary>
		/// Takes a lock reference, creating the lock if needed, and reports whether one is now
		/// available; TermLock releases that reference.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool InitLock()
		{
			ThisModule.AddLockRef();
			return ThisModule.IsLockAvailable();
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal static void TermLock()
		{
			ThisModule.ReleaseLockRef();
		}

		/// <summary>
		/// Appends func to an exit-callback list described by its size in entries and its encoded
		/// begin and end pointers, growing the unmanaged block when full. Returns 0 when func was
		/// stored, and −1 when func is null, no lock exists or memory runs out.
		/// </summary>
		[SecurityCritical]
		internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
		{
			delegate*<void> registered = null;
			if (func == null)
			{
				return -1;
			}
			// All list access happens under the monitor lock, and TryExitLock in the finally
			// releases it on every path.
			if (ThisModule.TryEnterLock())
			{
				try
				{
					try
					{
						// The stored pointers are in encoded form, so both are decoded before use
						// and re-encoded only after the new entry is written.
						delegate*<void>* begin = (delegate*<void>*)ThisModule.DecodePointer(*__ponexitbegin_e);
						delegate*<void>* end = (delegate*<void>*)ThisModule.DecodePointer(*__ponexitend_e);
						int usedBytes = (int)((nint)end - (nint)begin);
						// Used entries are the byte count divided by 4, and the list grows when
						// they reach the size. Example: with size 32 and 32 entries, 31 < 32 is
						// true.
						if (*__pexit_list_size - 1U < (uint)usedBytes >> 2)
						{
							try
							{
								uint currentBytes = *__pexit_list_size * 4U;
								uint growth;
								// Growth doubles the byte size but adds at most 2048 bytes (512
								// entries) at once. Example: 32 entries grow from 128 to 256 bytes
								// and the size becomes 64; 1024 entries grow from 4096 to 6144
								// bytes and the size becomes 1536.
								if (currentBytes < 2048U)
								{
									growth = currentBytes;
								}
								else
								{
									growth = 2048U;
								}
								// ReAllocHGlobal may move the block, so end is rebuilt from the
								// new base and the saved used byte count instead of being kept.
								IntPtr newSize = new IntPtr((int)(currentBytes + growth));
								IntPtr block = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), newSize);
								end = (delegate*<void>*)((nint)block.ToPointer() + usedBytes);
								begin = (delegate*<void>*)block.ToPointer();
								uint count = *__pexit_list_size;
								uint extra;
								if (512U < count)
								{
									extra = 512U;
								}
								else
								{
									extra = count;
								}
								*__pexit_list_size = count + extra;
							}
							catch (OutOfMemoryException)
							{
								// When the doubled request runs out of memory, a smaller request
								// is tried on the same old block, and end keeps its byte offset
								// from begin.
								IntPtr newSize = new IntPtr((int)(*__pexit_list_size * 4U + 8U));
								IntPtr block = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), newSize);
								// The 8 bytes added are 2 more entries.
								end = (delegate*<void>*)((nint)block.ToPointer() - (nint)begin + (nint)end);
								begin = (delegate*<void>*)block.ToPointer();
								*__pexit_list_size = *__pexit_list_size + 2U;
							}
						}
						*end = func;
						// Each entry is a 4-byte function pointer, so end advances by 4.
						end = (delegate*<void>*)((nint)end + 4);
						// registered marks success. If an OutOfMemoryException escapes, including
						// from the fallback, the inner catch swallows it and registered stays
						// null. In that case −1 is returned and the stored pointers are left as
						// they were.
						registered = func;
						*__ponexitbegin_e = (delegate*<void>*)ThisModule.EncodePointer((void*)begin);
						*__ponexitend_e = (delegate*<void>*)ThisModule.EncodePointer((void*)end);
					}
					catch (OutOfMemoryException)
					{
					}
				}
				finally
				{
					ThisModule.TryExitLock();
				}
				if (registered != null)
				{
					return 0;
				}
			}
			return -1;
		}

		/// <summary>
		/// Sets up the process-wide exit list: a 128-byte block for 32 entries whose encoded
		/// address goes into both aqt and aqu, marking the list empty, with aqs set to 32. Returns
		/// 1 on success, or 0 without allocating when no lock could be obtained.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static int _initatexit_m()
		{
			int result = 0;
			if (ThisModule.InitLock())
			{
				IntPtr block = Marshal.AllocHGlobal(128);
				ThisModule.aqt = (delegate*<void>*)ThisModule.EncodePointer(block.ToPointer());
				ThisModule.aqu = ThisModule.aqt;
				ThisModule.aqs = 32U;
				result = 1;
			}
			return result;
		}

		/// <summary>
		/// App-domain version of the same setup, using the named fields above. It returns 1 even
		/// when InitLock reports no lock, in which case the list fields are left as they were.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static int _initatexit_app_domain()
		{
			if (ThisModule.InitLock())
			{
				IntPtr block = Marshal.AllocHGlobal(128);
				ThisModule.__onexitbegin_app_domain = (delegate*<void>*)ThisModule.EncodePointer(block.ToPointer());
				ThisModule.__onexitend_app_domain = ThisModule.__onexitbegin_app_domain;
				ThisModule.__exit_list_size_app_domain = 32U;
			}
			return 1;
		}

		/// <summary>
		/// Pops every node off the aqz list. The next pointer is read from the node's first word
		/// before bfn runs on the node and the node is deleted. RegisterFacet pushes at the front,
		/// so facets are processed newest first, and the loop ends with aqz null.
		/// </summary>
		internal unsafe static void TidyFacets(std._Fac_tidy_reg_t* c)
		{
			if (ThisModule.aqz != null)
			{
				do
				{
					std._Fac_node* node = ThisModule.aqz;
					ThisModule.aqz = (std._Fac_node*)(*(int*)ThisModule.aqz);
					ThisModule.bfn(node);
					ThisModule.delete((void*)node);
				}
				while (ThisModule.aqz != null);
			}
		}

		/// <summary>
		/// Registers bfq to run at exit through _atexit_m.
		/// </summary>
		internal unsafe static void RegisterFacetTidy()
		{
			ThisModule._atexit_m((delegate*<void>)(&ThisModule.bfq));
		}

		/// <summary>
		/// Pushes _This onto the front of the aqz list, where TidyFacets later releases it.
		/// </summary>
		internal unsafe static void RegisterFacet(std._Facet_base* _This)
		{
			// Each node is 8 bytes: the previous head at offset 0 and the facet at offset 4.
			std._Fac_node* node = (std._Fac_node*)ThisModule.@new(8U);
			bool constructed = false;
			std._Fac_node* head;
			try
			{
				if (node != null)
				{
					*(int*)node = (int)ThisModule.aqz;
					*(int*)((int)node + 4) = (int)_This;
					head = node;
					constructed = true;
				}
				else
				{
					head = null;
					constructed = true;
				}
			}
			finally
			{
				if (!constructed)
				{
					ThisModule.delete((void*)node);
				}
			}
			ThisModule.aqz = head;
		}

		/// <summary>
		/// Returns the ModuleHandle of the module that defines ThisModule; GetMethodPointer
		/// resolves tokens against it.
		/// </summary>
		[DebuggerStepThrough]
		internal static ModuleHandle GetModuleHandle()
		{
			return typeof(ThisModule).Module.ModuleHandle;
		}

		/// <summary>
		/// Treats the numeric value passed in as a metadata method token and resolves it against
		/// this module with ResolveMethodHandle. It returns the method's native entry point as
		/// given by GetFunctionPointer.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static delegate*<void*> GetMethodPointer(delegate*<void*> methodToken)
		{
			ModuleHandle module = ThisModule.GetModuleHandle();
			RuntimeMethodHandle method = module.ResolveMethodHandle((int)methodToken);
			IntPtr pointer = method.GetFunctionPointer();
			return (delegate*<void*>)pointer.ToPointer();
		}
	}
}
