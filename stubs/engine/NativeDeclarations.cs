// Stand-in for the native module's own declarations: the native functions and data that the
// bodies in ThisModule.cs refer to, and the C++/CLI runtime types they name. Opaque: the bodies
// that use them are the native startup and container code, which nothing here calls.
using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Declares the startup state enum, the module-load exception types, and ThisModule's shared static
/// fields and native entry points. Apart from the exception constructors, which pass the message
/// and inner exception on to Exception, nothing here has behaviour of its own. Every method of
/// ModuleUninitializer and ThisModule is declared extern with MethodImplOptions.Unmanaged and no
/// DllImport, so none of them has a managed body to run.
/// </summary>
internal enum __enative_startup_state { __uninitialized, __initializing, __initialized }

internal class ModuleLoadException : Exception
{
	internal ModuleLoadException(string message) : base(message) { }

	internal ModuleLoadException(string message, Exception inner) : base(message, inner) { }
}

internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
	internal ModuleLoadExceptionHandlerException(string message, Exception inner, Exception nested) : base(message, inner) { }
}

internal class ModuleUninitializer
{
	internal static ModuleUninitializer _ModuleUninitializer;

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal extern void AddHandler(EventHandler handler);
}

namespace b
{
	internal unsafe partial class ThisModule
	{
		internal static bool aqi, aqj, aqk, aqo;
		internal static int aql, aef, aeg;
		internal static uint aqs, __native_dllmain_reason;
		internal static delegate*<void>* aqt;
		internal static delegate*<void>* aqu;
		internal static std._Fac_node* aqz;
		internal static __enative_startup_state __native_startup_state;

		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void arr(std.ao* p0, bool p1, uint p2);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void aru(std.av* p0, bool p1, uint p2);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern std.av* art(std.av* p0, std.av* p1, uint p2, uint p3);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern std.av* art(std.av* p0, char* p1, uint p2);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int att(std.av* p0, uint p1, uint p2, char* p3, uint p4);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern bool ary(std.av* p0, uint p1, bool p2);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void avh(std.at._Sentry_base* p0);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void avj(std.aw* p0);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void avy(std.fh* p0);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void awb(std.fj* p0);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void awe(std.fk* p0);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void awu(std.cq* p0, uint p1);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void awv(std.fm* p0, uint p1);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void awx(std.fi* p0, uint p1);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void awz(std.dd* p0, uint p1);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void axa(std.fp* p0, uint p1);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void axo(std.be* p0, char* p1, uint p2, int p3);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void ayj(ACCamera* p0, ACCamera* p1);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void azg(std.gs* p0);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void azk(std.dn* p0, std.dn* p1);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void azl(uint p0);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern bool bdt();
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern bool bdu();
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void bdx();
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void bel(LanguageSupport* p0);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void beo();
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void bfb(object p0);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern object bfc();
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void bfd();
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void bfn(std._Fac_node* p0);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void bfq();
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int _atexit_m(delegate*<void> p0);
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void _app_exit_callback();
		[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void _exit_callback();
	}
}
