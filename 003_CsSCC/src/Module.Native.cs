using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

// The native types that the decompiled module (Program.cs) points to. Their layout lives in the native
// code, so they are declared opaque: the module only passes pointers to them between its functions.
namespace std
{
    internal struct k { }
    internal struct l { }
    internal struct m
    {
        internal struct iterator { }
        internal struct const_iterator { }
    }
    internal struct n { }
    internal struct o { }
    internal struct v { }
    internal struct x
    {
        internal struct iterator { }
        internal struct const_iterator { }
    }
    internal struct y { }
    internal struct z
    {
        internal struct _Node { }
    }
    internal struct aa { }
    internal struct an { }
    internal struct ao { }
    internal struct ap { }
    internal struct aq { }
    internal struct ar { }
    internal struct at { }
    internal struct au { }
    internal struct av { }
    internal struct ba { }
    internal struct _String_base { }
    internal struct _Lockit { }
    internal struct _Timevec { }
    internal struct locale { }
    internal struct logic_error { }
    internal struct _Nonscalar_ptr_iterator_tag { }
}

internal struct SCCWrapper { }
internal struct HWND__ { }
internal struct HINSTANCE__ { }
internal struct exception { }
internal struct CAutoLPSTR { }
internal struct _s__ThrowInfo { }

internal unsafe partial class Module
{
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.l* Assign(std.l* pthis, sbyte* ptr, uint count);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.l* Assign(std.l* pthis, std.l* right, uint offset, uint count);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void AddLocaleReference(int count);
}
