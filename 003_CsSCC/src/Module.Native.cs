using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

// The native types that the decompiled module (Program.cs) points to. Their layout lives in the native
// code, so they are declared opaque: the module only passes pointers to them between its functions.
namespace std
{
    internal struct CharAllocator { }
    internal struct String { }
    internal struct StringVector
    {
        internal struct iterator { }
        internal struct const_iterator { }
    }
    internal struct VectorVal { }
    internal struct StringAllocator { }
    internal struct StringVal { }
    internal struct FilterTree
    {
        internal struct iterator { }
        internal struct const_iterator { }
    }
    internal struct FilterMap { }
    internal struct TreeNodes
    {
        internal struct _Node { }
    }
    internal struct FilterPair { }
    internal struct StringLess { }
    internal struct PairAllocator { }
    internal struct NodeAllocator { }
    internal struct InsertResult { }
    internal struct TreeVal { }
    internal struct NodePtrAllocator { }
    internal struct TreePtr { }
    internal struct ValueCompare { }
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
	public extern static std.String* Assign(std.String* pthis, sbyte* ptr, uint count);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.String* Assign(std.String* pthis, std.String* right, uint offset, uint count);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void AddLocaleReference(int count);
}
