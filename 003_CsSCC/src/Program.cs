/*
 * Lets managed code drive a native source-control layer and read and write the native string,
 * string-vector and string-keyed tree objects it uses, by raw byte offset. The extern block binds
 * native entry points for a provider object, a wrapper object, string vectors, a node-based tree
 * of filter pairs and C++ exception support. The methods after it rebuild the small string and
 * iterator helpers in managed code. Each string uses one layout: a 16-byte inline buffer or heap
 * pointer at offset 4, the length at offset 20 and the capacity at offset 24, and string arrays
 * step 28 bytes per element. All offset arithmetic goes through int, so the layout assumes 4-byte
 * pointers, and only ConstructStringAt checks a pointer for null.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module {
	#region Interop functions

	/// <summary>
	/// These entries have no managed body and run in native code. PreserveSig keeps the native
	/// return value unchanged, and SuppressUnmanagedCodeSecurity skips the unmanaged-code
	/// permission stack walk on every call. The first parameter, named pthis throughout, is the
	/// native object being acted on. This one maps a provider pointer to an SCCWrapper pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static SCCWrapper* ProviderWrapper(SCCProvider* pthis);
	/// <summary>
	/// Reports the vector's size limit as a uint. It pairs with VectorSize and VectorCapacity
	/// below, which read the same vector.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static uint VectorMaxSize(std.StringVector* pthis);
	/// <summary>
	/// SpecialName marks constructor-style entries. Like the managed constructors further down,
	/// they take the storage to fill as their first pointer and return a pointer of the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.StringAllocator* ConstructStringAllocator(std.StringAllocator* alloc);
	/// <summary>
	/// Standard C length of a zero-terminated byte string, not counting the terminator.
	/// ConstructString and both sbyte* Assign overloads use it to size the copy, so any bytes after
	/// an embedded zero are not counted.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static uint strlen(sbyte* _Str);
	/// <summary>
	/// Standard C copy that stays correct when the source and destination ranges overlap. MoveChars
	/// forwards to it with a byte count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void* memmove(void* _Dst, void* _Src, uint _Size);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.StringAllocator* ConstructStringAllocator(std.StringAllocator* alloc, std.StringAllocator* other);
	/// <summary>
	/// Releases count string slots that AllocateStrings produced. It does not run string
	/// destructors; DestroyStringRange does that element by element.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void DeallocateStrings(std.StringAllocator* pthis, std.String* ptr, uint count);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static uint StringAllocatorMaxSize(std.StringAllocator* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static uint VectorCapacity(std.StringVector* pthis);
	/// <summary>
	/// Native operator delete. The managed string code calls it on heap text buffers, and on the
	/// string object itself when bit 0 of the destructor flags is set.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void delete(void* pointer);
	/// <summary>
	/// Native character allocation. AllocateCharBuffer always passes a null hint.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static sbyte* AllocateChars(uint count, sbyte* hint);
	/// <summary>
	/// Vector begin and end take caller-owned iterator storage as result, so no managed allocation
	/// is needed to get an iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.StringVector.const_iterator* VectorBegin(std.StringVector* pthis, std.StringVector.const_iterator* result);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.StringVector.iterator* VectorEnd(std.StringVector* pthis, std.StringVector.iterator* result);
	/// <summary>
	/// Sets up the vector's value part with the given string allocator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.VectorVal* ConstructVectorVal(std.VectorVal* pthis, std.StringAllocator* alloc);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.StringVector.iterator* VectorBegin(std.StringVector* pthis, std.StringVector.iterator* result);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static uint VectorSize(std.StringVector* pthis);
	/// <summary>
	/// Gets storage for count strings from the allocator. The slots hold no constructed strings
	/// until something like AllocatorConstruct or ConstructStringAt runs on them.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.String* AllocateStrings(std.StringAllocator* pthis, uint count);
	/// <summary>
	/// Checked or unchecked element access by index. VectorElement further down is the other index
	/// accessor declared here.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.String* VectorAt(std.StringVector* pthis, uint index);
	/// <summary>
	/// Called by the five-argument Compare when the start offset is past the string's length.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void ThrowOutOfRange(std._String_base* pthis);
	/// <summary>
	/// The following entries are C++ runtime hooks for registering, throwing, filtering and
	/// detecting rethrows of native exception objects. They are declared so the native exception
	/// machinery can be reached from this module.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void __CxxUnregisterExceptionObject(void* pExcept, int frameInfo);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void _CxxThrowException(void* pExceptionObject, _s__ThrowInfo* pThrowInfo);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int __CxxRegisterExceptionObject(void* pExcept, void* pRN);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int __CxxQueryExceptionSize();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int __CxxDetectRethrow(void* pExcept);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int __CxxExceptionFilter(void* ExceptionPointers, void* pNT_Handler, int pExcept, void* pRN);
	/// <summary>
	/// Takes a whole vector of strings as its one argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void Print(std.StringVector* szString);
	/// <summary>
	/// Raises the string length error for a string object.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void ThrowLengthError(std._String_base* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void DestroyException(exception* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void ReleaseObject(void* pthis);
	/// <summary>
	/// Takes string storage f alongside the provider and returns a string pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.String* ProviderName(SCCProvider* pthis, std.String* f);
	/// <summary>
	/// Copy-constructs one exception object from another. The one-argument overload below builds a
	/// default one.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static exception* ConstructException(exception* pthis, exception* other);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static exception* ConstructException(exception* pthis);
	/// <summary>
	/// Destroys one string in place through the allocator. DestroyStringRange calls this once per
	/// 28-byte element.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void AllocatorDestroy(std.StringAllocator* pthis, std.String* ptr);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void VectorTidy(std.StringVector* pthis);
	/// <summary>
	/// Constructs a string at ptr as a copy of value, through the allocator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void AllocatorConstruct(std.StringAllocator* pthis, std.String* ptr, std.String* value);
	/// <summary>
	/// This overload takes the tag that PointerCategory returns, which picks the non-scalar copy
	/// path. The four-argument overload below has no tag.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.String* UninitializedCopy(std.String* first, std.String* last, std.String* dest, std.StringAllocator* alloc, std._Nonscalar_ptr_iterator_tag tag);
	/// <summary>
	/// U1 marshals the native one-byte bool return.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern static bool VectorBuy(std.StringVector* pthis, uint b);
	/// <summary>
	/// Fills _Count uninitialized string slots with copies of _Val, using the tagged path.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void UninitializedFill(std.String* _Ptr, uint _Count, std.String* _Val, std.StringAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.String* UninitializedCopy(std.String* first, std.String* last, std.String* dest, std.StringAllocator* alloc);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.StringVector* ConstructVector(std.StringVector* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void VectorDestroy(std.StringVector* pthis, std.String* first, std.String* alloc);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void UninitializedFill(std.String* _Ptr, uint _Count, std.String* _Al, std.StringAllocator* _Alin);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.String* VectorUninitializedCopy(std.StringVector* pthis, std.String* first, std.String* last, std.String* alloc);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void VectorThrowLength(std.StringVector* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.String* VectorUninitializedFill(std.StringVector* pthis, std.String* ptr, uint count, std.String* alloc);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void VectorInsert(std.StringVector* pthis, std.StringVector.iterator where, uint count, std.String* alloc);
	/// <summary>
	/// Native vector destructor. VectorClear and VectorTidy below act on the same vector without
	/// destroying it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void DestroyVector(std.StringVector* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void VectorClear(std.StringVector* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.StringVector.iterator* VectorInsertAt(std.StringVector* pthis, std.StringVector.iterator* result, std.StringVector.iterator b, std.String* c);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void VectorPushBack(std.StringVector* pthis, std.String* b);
	/// <summary>
	/// Native program entry, returning an int status.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int main();
	/// <summary>
	/// The node accessors return the address of a node's link field, so callers read or overwrite
	/// the link through them. TreeIteratorStep reads NodeRight and NodeParent this way.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes._Node** NodeLeft(std.TreeNodes._Node* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.FilterPair* NodeValue(std.TreeNodes._Node* pthis);
	/// <summary>
	/// Returns a pointer to the node's nil flag byte. A zero byte there means a real node, and
	/// nonzero marks the tree's sentinel.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static sbyte* NodeIsNil(std.TreeNodes._Node* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes._Node** NodeParent(std.TreeNodes._Node* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes._Node** NodeRight(std.TreeNodes._Node* pthis);
	/// <summary>
	/// Follows left links to the smallest node of a subtree. TreeIteratorStep uses it to enter a
	/// right subtree.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes._Node* NodeMin(std.TreeNodes._Node* pthis);
	/// <summary>
	/// Native operator new for a byte count. AllocateStringArray calls it with count times 28.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void* @new(uint _Count);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes._Node** TreeRoot(std.FilterTree* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.FilterTree.iterator* TreeBegin(std.FilterTree* pthis, std.FilterTree.iterator* result);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.FilterTree.iterator* TreeEnd(std.FilterTree* pthis, std.FilterTree.iterator* result);
	/// <summary>
	/// Provider lifecycle entries: constructing, destroying, checking whether something is loaded,
	/// initializing, closing and unloading. Each takes the same provider pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static SCCProvider* ConstructProvider(SCCProvider* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void DestroyProvider(SCCProvider* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern static bool ProviderIsLoaded(SCCProvider* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int ProviderInitialize(SCCProvider* pthis);
	/// <summary>
	/// The three output strings are written by native code. UpdateVersionID is passed as an int
	/// pointer so the callee can write back through it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int ProviderFileInfo(SCCProvider* pthis, HWND__* hWnd, std.String* szINFileName, std.String* OutInfo, std.String* OutVersionID, std.String* OutDateTime, bool bSucceeded, int* UpdateVersionID);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern static bool ProviderGetProjectPath(SCCProvider* pthis, HWND__* hWnd, std.String* szUserName, std.String* szProjName);
	/// <summary>
	/// Takes five strings and two flags. HWND__ values come from ToNative for a Forms window.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int ProviderOpenProject(SCCProvider* pthis, HWND__* hWnd, std.String* szUserName, std.String* szLocalProjPath, std.String* szSCCProj, std.String* szComment, std.String* szAuxProjPath, bool CreateLocalPath, bool ContinueOnError);
	/// <summary>
	/// Returns the provider's filter map. FilterMapItem below looks up an int slot in such a map by
	/// string key.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.FilterMap* ProviderFilters(SCCProvider* pthis);
	/// <summary>
	/// The file operations take the target file names as one native string vector plus an owner
	/// window handle. Each returns an int status.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int ProviderQueryPaths(SCCProvider* pthis, std.StringVector* allPaths);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int ProviderQueryInfo(SCCProvider* pthis, std.StringVector* filenames);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int ProviderGet(SCCProvider* pthis, HWND__* hWnd, std.StringVector* FileNames, bool GetLocalCopy);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int ProviderDiff(SCCProvider* pthis, HWND__* hWnd, std.StringVector* Filenames);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int ProviderAdd(SCCProvider* pthis, HWND__* hWnd, std.StringVector* Filenames, std.String* szComment);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int ProviderCheckout(SCCProvider* pthis, HWND__* hWnd, std.StringVector* szFileNames, std.String* szComment, bool bUICheck);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int ProviderUncheckout(SCCProvider* pthis, HWND__* hWnd, std.StringVector* szFileNames);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int ProviderCheckin(SCCProvider* pthis, HWND__* hWnd, std.StringVector* szFileNames, std.String* szComment, int GetLocalCopy, bool bUICheck);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int ProviderRemove(SCCProvider* pthis, HWND__* hWnd, std.StringVector* szFileNames, std.String* szComment);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int ProviderHistory(SCCProvider* pthis, HWND__* hWnd, std.StringVector* szFileNames);
	/// <summary>
	/// Wrapper counterparts to the provider entries follow. Their file operations take an int and a
	/// raw sbyte** list instead of a string vector.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.FilterMap* WrapperFilters(SCCWrapper* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void* WrapperDeletingDestructor(SCCWrapper* pthis, uint flags);
	/// <summary>
	/// CAutoLPSTR is built from a string vector. AutoListCount returns a uint and AutoListArray an
	/// sbyte** array, the same shape as the int and sbyte** pair the Wrapper file operations
	/// accept.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void DestroyAutoList(CAutoLPSTR* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static uint AutoListCount(CAutoLPSTR* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static sbyte** AutoListArray(CAutoLPSTR* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static CAutoLPSTR* ConstructAutoList(CAutoLPSTR* pthis, std.StringVector* list);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void ProviderClose(SCCProvider* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void* ProviderDeletingDestructor(SCCProvider* pthis, uint flags);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void ProviderUnload(SCCProvider* pthis);
	/// <summary>
	/// Takes an untyped pointer and returns a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern static bool IsValid(void* p);
	/// <summary>
	/// Callback signature receiving a zero-terminated text and a uint status.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int _TextOutProcCallback(sbyte* szOut, uint Status);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperInitialize(SCCWrapper* pthis);
	/// <summary>
	/// Standard C byte comparison returning negative, zero or positive. The five-argument Compare
	/// returns its nonzero result unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int memcmp(void* _Left, void* _Right, uint _Size);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperFileStatus(SCCWrapper* pthis, sbyte* szFileName, uint FILE_ATTRIBS);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void WrapperReset(SCCWrapper* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void WrapperSetAttributes(SCCWrapper* pthis, int FILE_ATTRIBS);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void DestroyWrapper(SCCWrapper* pthis);
	/// <summary>
	/// Returns a pointer to the node's color byte. Along with TreeRotateLeft and TreeRotateRight,
	/// this serves the tree's rebalancing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static sbyte* NodeColor(std.TreeNodes._Node* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes._Node* NodeMax(std.TreeNodes._Node* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes._Node** TreeLeftmost(std.FilterTree* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes._Node** TreeRightmost(std.FilterTree* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void TreeRotateLeft(std.FilterTree* pthis, std.TreeNodes._Node* _Pnode);
	/// <summary>
	/// Allocator constructors for tree pairs, node pointers and nodes. The node and node-pointer
	/// allocators are built from a pair allocator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.PairAllocator* ConstructAllocator(std.PairAllocator* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void DeallocateNodes(std.NodeAllocator* pthis, std.TreeNodes._Node* _Parg, uint _Wherenode);
	/// <summary>
	/// Extracts the node pointer held inside a tree const iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes._Node* IteratorNode(std.FilterTree.const_iterator* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static uint TreeSize(std.FilterTree* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.String* PairKey(std.FilterPair* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.PairAllocator* ConstructAllocator(std.PairAllocator* pthis, std.PairAllocator* other);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes._Node** TreeHead(std.FilterTree* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.FilterTree.const_iterator* ConstructTreeConstIterator(std.FilterTree.const_iterator* pthis);
	/// <summary>
	/// Builds an insert result from an iterator and a bool that tells whether an element was added.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.InsertResult* ConstructInsertResult(std.InsertResult* pthis, std.FilterTree.iterator* next, bool* added);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static uint AllocatorMaxSize(std.PairAllocator* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void TreeIteratorStepBack(std.FilterTree.const_iterator* pthis);
	/// <summary>
	/// Wraps the StringLess comparer for comparing whole pairs.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.ValueCompare* ConstructValueCompare(std.ValueCompare* pthis, std.StringLess compare);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void CopyChar(sbyte* _Left, sbyte* _Right);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void ReleaseNodePointer(std.TreeNodes._Node** pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.NodePtrAllocator* ConstructNodePtrAllocator(std.NodePtrAllocator* pthis, std.PairAllocator* right);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.NodeAllocator* ConstructNodeAllocator(std.NodeAllocator* pthis, std.PairAllocator* right);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes._Node* AllocateNodesRaw(uint count, std.TreeNodes._Node* hint);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void SwapNodePointers(std.TreeNodes._Node** left, std.TreeNodes._Node** right);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperClose(SCCWrapper* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperGet(SCCWrapper* pthis, HWND__* hWnd, int item, sbyte** arrayList, bool flag);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperDiff(SCCWrapper* pthis, HWND__* hWnd, int item, sbyte** arrayList);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperUncheckout(SCCWrapper* pthis, HWND__* hWnd, int item, sbyte** arrayList);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperHistory(SCCWrapper* pthis, HWND__* hWnd, int item, sbyte** arrayList);
	/// <summary>
	/// Returns the string key stored in a node.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.String* NodeKey(std.TreeNodes._Node* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void TreeRotateRight(std.FilterTree* pthis, std.TreeNodes._Node* _Pnode);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void DestroyNodePtr(std.NodePtrAllocator* pthis, std.TreeNodes._Node** pnext);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.FilterTree.iterator* ConstructTreeIterator(std.FilterTree.iterator* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static uint TreeMaxSize(std.FilterTree* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.FilterTree.const_iterator* TreeConstIteratorPrevious(std.FilterTree.const_iterator* pthis);
	/// <summary>
	/// Tree base constructors taking the key comparer and the pair allocator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes* ConstructTreeNodes(std.TreeNodes* pthis, std.StringLess* additional, std.PairAllocator* askmoreRV);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes._Node* AllocateNodes(std.NodeAllocator* pthis, uint _Off);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void ConstructNodePtr(std.NodePtrAllocator* pthis, std.TreeNodes._Node** pnext, std.TreeNodes._Node** parent);
	/// <summary>
	/// Copies _Count characters of the string into a raw byte buffer _Dst.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void safecopy(sbyte* _Dst, std.String* _Src, uint _Count);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperAdd(SCCWrapper* pthis, HWND__* hWnd, int item, sbyte** arrayList, std.String* b);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperCheckout(SCCWrapper* pthis, HWND__* hWnd, int item, sbyte** arrayList, std.String* b, bool bUICheck);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperCheckin(SCCWrapper* pthis, HWND__* hWnd, int item, sbyte** arrayList, std.String* b, int c, bool bUICheck);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperRemove(SCCWrapper* pthis, HWND__* hWnd, int item, sbyte** arrayList, std.String* b);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.FilterTree.iterator* TreeIteratorPrevious(std.FilterTree.iterator* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes._Node* TreeBuyNode(std.FilterTree* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.TreePtr* ConstructTreePtr(std.TreePtr* pthis, std.StringLess* additional, std.PairAllocator* askmoreRV);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.String* VectorElement(std.StringVector* pthis, uint _Idx);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void TreeInit(std.FilterTree* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.TreeVal* ConstructTreeVal(std.TreeVal* pthis, std.StringLess* additional, std.PairAllocator* askmoreRV);
	/// <summary>
	/// Ordering predicate on two strings, marshaled as a one-byte bool. CompareKeys applies a
	/// StringLess comparer to two keys.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern static bool StringLess(std.String* left, std.String* right);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void DestroyPair(std.FilterPair* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.FilterTree* ConstructTree(std.FilterTree* pthis, std.StringLess* additional, std.PairAllocator* askmoreRV);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern static bool CompareKeys(std.StringLess* additional, std.String* A, std.String* B);
	/// <summary>
	/// Finds the first node whose key is not less than _Keyval. TreeFind and TreeLowerBoundIterator
	/// return their answers as iterators written into _Where.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes._Node* TreeLowerBound(std.FilterTree* pthis, std.String* _Keyval);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void DestroyTreeNode(std.TreeNodes._Node* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.FilterTree.iterator* TreeFind(std.FilterTree* pthis, std.FilterTree.iterator* _Where, std.String* _Keyval);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void* NodeDeletingDestructor(std.TreeNodes._Node* pthis, uint flags);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.FilterTree.iterator* TreeLowerBoundIterator(std.FilterTree* pthis, std.FilterTree.iterator* _Where, std.String* _Keyval);
	/// <summary>
	/// Builds a filter pair from a string and an int pointer. FilterMapItem likewise ties a string
	/// key to an int slot.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.FilterPair* ConstructPair(std.FilterPair* pthis, std.String* f, int* success);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.FilterPair* ConstructPair(std.FilterPair* pthis, std.FilterPair* p);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void ReleaseTreeNode(std.TreeNodes._Node* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperSetLocalPath(SCCWrapper* pthis, HWND__* hWnd, std.String* szLocalPath);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperFileInfo(SCCWrapper* pthis, HWND__* hWnd, std.String* szINFileName, std.String* OutInfo, std.String* OutVersionID, std.String* OutDateTime, bool bSucceeded, int* UpdateVersionID);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperOpenProject(SCCWrapper* pthis, HWND__* hWnd, std.String* szUserName, std.String* szLocalProjPath, std.String* szSCCProj, std.String* szComment, std.String* szAuxProjPath, bool CreateLocalPath, bool ContinueOnError);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void DestroyNode(std.NodeAllocator* pthis, std.TreeNodes._Node* _Parg);
	/// <summary>
	/// Initializes a node with three link pointers, a pair value and one sbyte.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes._Node* ConstructTreeNode(std.TreeNodes._Node* pthis, std.TreeNodes._Node* right, std.TreeNodes._Node* parent, std.TreeNodes._Node* where, std.FilterPair* alloc, sbyte row);
	/// <summary>
	/// Erase overloads write their resulting iterator into _Where. One takes a single position and
	/// the other a first and last range.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.FilterTree.iterator* TreeErase(std.FilterTree* pthis, std.FilterTree.iterator* _Where, std.FilterTree.iterator _Last);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void TreeEraseSubtree(std.FilterTree* pthis, std.TreeNodes._Node* _Pnode);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.TreeNodes._Node* TreeBuyNode(std.FilterTree* pthis, std.TreeNodes._Node* right, std.TreeNodes._Node* parent, std.TreeNodes._Node* where, std.FilterPair* alloc, sbyte row);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void TreeTidy(std.FilterTree* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.FilterTree.iterator* TreeErase(std.FilterTree* pthis, std.FilterTree.iterator* _Where, std.FilterTree.iterator _First, std.FilterTree.iterator _Last);
	/// <summary>
	/// Inserts next to a hint position with a node and a pair. The TreeInsert overloads return
	/// either an insert result or an iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.FilterTree.iterator* TreeInsertAt(std.FilterTree* pthis, std.FilterTree.iterator* _Where, bool ToBeErased, std.TreeNodes._Node* right, std.FilterPair* alloc);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void DestroyTree(std.FilterTree* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.InsertResult* TreeInsert(std.FilterTree* pthis, std.InsertResult* MyMap, std.FilterPair* alloc);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void TreeClear(std.FilterTree* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.FilterTree.iterator* TreeInsert(std.FilterTree* pthis, std.FilterTree.iterator* MyMap, std.FilterTree.iterator source, std.FilterPair* alloc);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void DestroyFilterMap(std.FilterMap* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void WrapperUnload(SCCWrapper* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std.FilterMap* ConstructFilterMap(std.FilterMap* pthis);
	/// <summary>
	/// Returns the address of the int stored for the Filter key, so a caller can read or assign
	/// through it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int* FilterMapItem(std.FilterMap* pthis, std.String* Filter);
	/// <summary>
	/// Builds a wrapper around a module instance handle.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static SCCWrapper* ConstructWrapper(SCCWrapper* pthis, HINSTANCE__* _InstOther);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperPopulateFunction(SCCWrapper* pthis, int item, int Type, sbyte* name);
	/// <summary>
	/// Same trailing parameters as WrapperPopulateFunction, with an untyped object pointer in
	/// front.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int _PopulateFunctionCallback(void* pvObject, int item, int Type, sbyte* name);
	/// <summary>
	/// The List entries fill a caller's string vector and return an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperListFunctions(SCCWrapper* pthis, std.StringVector* _Cont, int Type);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperListUnits(SCCWrapper* pthis, std.StringVector* _Cont);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int WrapperListObjects(SCCWrapper* pthis, std.StringVector* _Cont);
	/// <summary>
	/// AcquireLock takes a lock kind as an int and ReleaseLock ends it. Calls must come in that
	/// order on the same _Lockit.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void ReleaseLock(std._Lockit* pthis);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
	public extern static std._Lockit* AcquireLock(std._Lockit* pthis, int Locktype);
	/// <summary>
	/// Turns a string vector into a raw array of byte-string pointers.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static sbyte** ConvertList(std.StringVector* _cont);
	/// <summary>
	/// Fills ErrStr for a numeric status and returns a string pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static std.String* GetErrStr(std.String* ErrStr, uint Status);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int CompareStrings(void* _Str1, uint _MaxCount, void* _Str2);

	#endregion

	/// <summary>
	/// Builds a string from a zero-terminated byte string. It first puts the raw storage into the
	/// empty inline state: capacity 15, length 0 and a zero byte at offset 4. Assign then receives
	/// a well-formed object instead of whatever bytes the storage held.
	/// </summary>
	[SpecialName]
	public static std.String* ConstructString(std.String* pthis, sbyte* _Ptr) {
		*(int *)((int)pthis + 24) = 15;
		*(int *)((int)pthis + 20) = 0;
		*(sbyte *)((int)pthis + 4) = 0;
		// For the bytes "abc" followed by a zero, length is 3, and Assign is asked for exactly 3
		// bytes.
		uint length = strlen(_Ptr);
		// Assign's return value is not used here. The constructor's result is always pthis.
		Assign(pthis, _Ptr, length);
		return pthis;
	}

	/// <summary>
	/// A character allocator has no fields to set. The two ConstructCharAllocator overloads and
	/// ConstructStringVal all return their argument untouched.
	/// </summary>
	[SpecialName]
	public static std.CharAllocator* ConstructCharAllocator(std.CharAllocator* pthis) {
		// trivial constructor
		return pthis;
	}

	/// <summary>
	/// Forwards to the four-argument Assign with start offset 0 and count uint.MaxValue, so no
	/// limit smaller than _Right's own length comes from here. The overload at 412 forwards
	/// identically.
	/// </summary>
	public static std.String* AssignFrom(std.String* pthis, std.String* _Right) {
		return Assign(pthis, _Right, 0u, uint.MaxValue);
	}

	public static std.String* Assign(std.String* pthis, std.String* _Right) {
		return Assign(pthis, _Right, 0u, uint.MaxValue);
	}

	/// <summary>
	/// Destroys a string and, depending on flags, frees its storage. The heap buffer is released
	/// only when capacity is 16 or more. The object is then reset to the empty inline state. The
	/// object's own memory is deleted only when bit 0 of flags is set, so flags 0 leaves that
	/// storage to whoever owns it, such as an array slot.
	/// </summary>
	public static void* StringDeletingDestructor(std.String* pthis, uint flags) {
		// Capacity 15 means the text lives inline at offset 4 and must not be passed to delete. At
		// 16 or above, offset 4 holds a pointer to a heap buffer instead.
		if (16u <= (uint)(*(int *)((int)pthis + 24))) {
			// The heap pointer is read as a 32-bit int at offset 4.
			delete((void*)*(int *)((int)pthis + 4));
		}
		// reset contents to small string
		*(int *)((int)pthis + 24) = 15;
		*(int *)((int)pthis + 20) = 0;
		*(sbyte *)((int)pthis + 4) = 0;
		// With flags 1 the string is reset and then freed. With flags 0 or 2 it is only reset.
		if ((flags & 1u) != 0u) {
			delete(pthis);
		}
		// The original address comes back even when bit 0 freed it, so a caller must not
		// dereference the result in that case.
		return pthis;
	}

	/// <summary>
	/// Placement delete: it frees nothing, because placement new below allocated nothing.
	/// ConstructStringAt calls it when construction fails.
	/// </summary>
	public static void delete(void* pointer, void* place) {
	}

	/// <summary>
	/// Placement new: size is ignored and the object is built in the caller's _Where storage.
	/// </summary>
	public static void* @new(uint size, void* _Where) {
		return _Where;
	}

	/// <summary>
	/// Length in bytes from offset 20, excluding any terminator. StringLength reads the same field.
	/// </summary>
	public static uint StringSize(std.String* pthis) {
		return (uint)(*(int *)((int)pthis + 20));
	}

	/// <summary>
	/// Because memmove is used, the ranges may overlap. _Count is in bytes and the destination is
	/// returned.
	/// </summary>
	public static sbyte* MoveChars(sbyte* _First1, sbyte* _First2, uint _Count) {
		return (sbyte*)memmove(_First1, _First2, _Count);
	}

	/// <summary>
	/// Ignores pthis and returns the fixed limit 4294967294.
	/// </summary>
	public static uint StringMaxSize(std.String* pthis) {
		return uint.MaxValue - 1;
	}

	/// <summary>
	/// Ignores pthis and returns 4294967295.
	/// </summary>
	public static uint CharAllocatorMaxSize(std.CharAllocator* pthis) {
		return uint.MaxValue;
	}

	/// <summary>
	/// _Count is passed through as is, with a null hint, and pthis is not read.
	/// </summary>
	public static sbyte* AllocateCharBuffer(std.CharAllocator* pthis, uint _Count) {
		return AllocateChars(_Count, null);
	}

	/// <summary>
	/// Returns the first byte of the text. The inline/heap test is the same one in StringPointer,
	/// StringConstPointer, ToManaged and Compare. With capacity 15 the result is pthis plus 4. With
	/// capacity 31 it is the heap address stored at pthis plus 4.
	/// </summary>
	public static sbyte* StringCStr(std.String* pthis) {
		sbyte* buffer;
		if (16u <= (uint)(*(int *)((int)pthis + 24))) {
			buffer = (sbyte *)*(int *)((int)pthis + 4);
		} else {
			buffer = (sbyte *)((int)pthis + 4);
		}
		return buffer;
	}

	public static sbyte* StringPointer(std.String* pthis) {
		sbyte* buffer;
		if (16u <= (uint)(*(int *)((int)pthis + 24))) {
			buffer = (sbyte *)*(int *)((int)pthis + 4);
		} else {
			buffer = (sbyte *)((int)pthis + 4);
		}
		return buffer;
	}

	/// <summary>
	/// Copies a single byte from _Right to _Left.
	/// </summary>
	public static void AssignChar(sbyte* _Left, sbyte* _Right) {
		*_Left = *_Right;
	}

	/// <summary>
	/// The exception's message string sits embedded at offset 12. Its capacity and buffer are then
	/// read relative to that string. For a logic_error at address 1000, the string starts at 1012,
	/// its capacity is at 1036, and inline text starts at 1016, or else the heap pointer is read
	/// from 1016.
	/// </summary>
	public static sbyte* LogicErrorWhat(std.logic_error* pthis) {
		std.logic_error* message = (std.logic_error*)((int)pthis + 12);
		sbyte* buffer;
		if (16u <= (uint)(*(int *)((int)message + 24))) {
			buffer = (sbyte *)*(int *)((int)message + 4);
		} else {
			buffer = (sbyte *)((int)message + 4);
		}
		return buffer;
	}

	/// <summary>
	/// Measures the byte string with strlen and hands Assign that count. AssignFrom at 787 does the
	/// same.
	/// </summary>
	public static std.String* Assign(std.String* pthis, sbyte* _Ptr) {
		uint length = strlen(_Ptr);
		return Assign(pthis, _Ptr, length);
	}

	/// <summary>
	/// Tells whether _Ptr points inside this string's current text, from the buffer start up to but
	/// not including start plus length. For a buffer at 2000 holding 5 bytes, 2000 through 2004
	/// give true, while 1999 and 2005 give false. So the terminator position counts as outside.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool StringInside(std.String* pthis, sbyte* _Ptr) {
		uint capacity = (uint)(*(int *)((int)pthis + 24));
		sbyte* buffer;
		if (16u <= capacity) {
			buffer = (sbyte *)*(int *)((int)pthis + 4);
		} else {
			buffer = (sbyte *)((int)pthis + 4);
		}
		if (!(_Ptr < buffer)) {
			if (!(buffer + (uint)(*(int *)((int)pthis + 20)) <= _Ptr)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Plain strlen. The terminating zero must be present.
	/// </summary>
	public static uint CharLength(sbyte* _First) {
		return strlen(_First);
	}

	/// <summary>
	/// count is ignored because delete needs no size, and pthis is not read.
	/// </summary>
	public static void DeallocateChars(std.CharAllocator* pthis, sbyte* _Ptr, uint count) {
		delete(_Ptr);
	}

	/// <summary>
	/// Sets nothing. The managed string constructors write capacity, length and terminator directly
	/// rather than relying on this.
	/// </summary>
	[SpecialName]
	public static std.StringVal* ConstructStringVal(std.StringVal* pthis, std.CharAllocator* _Al) {
		// c'tor
		return pthis;
	}

	[SpecialName]
	public static std.CharAllocator* ConstructCharAllocator(std.CharAllocator* pthis, std.CharAllocator* other) {
		// trivial constructor
		return pthis;
	}

	/// <summary>
	/// Same buffer selection as StringCStr, under a name for read-only access.
	/// </summary>
	public static sbyte* StringConstPointer(std.String* pthis) {
		sbyte* buffer;
		if (16u <= (uint)(*(int *)((int)pthis + 24))) {
			buffer = (sbyte *)*(int *)((int)pthis + 4);
		} else {
			buffer = (sbyte *)((int)pthis + 4);
		}
		return buffer;
	}

	/// <summary>
	/// Same steps as StringDeletingDestructor with flags 0. The reset after freeing means a second
	/// call sees capacity 15 and does not delete the buffer again.
	/// </summary>
	public static void DestroyString(std.String* pthis) {
		if (16u <= (uint)(*(int *)((int)pthis + 24))) {
			delete((void*)*(int *)((int)pthis + 4));
		}
		// reset contents to small string
		*(int *)((int)pthis + 24) = 15;
		*(int *)((int)pthis + 20) = 0;
		*(sbyte *)((int)pthis + 4) = 0;
	}

	/// <summary>
	/// The empty-state writes come first so that Assign, which receives pthis, finds valid length
	/// and capacity fields before copying all of _Right.
	/// </summary>
	[SpecialName]
	public static std.String* ConstructString(std.String* pthis, std.String* _Right) {
		// copy _Right into empty string
		*(int *)((int)pthis + 24) = 15;
		*(int *)((int)pthis + 20) = 0;
		*(sbyte *)((int)pthis + 4) = 0;
		Assign(pthis, _Right, 0u, uint.MaxValue);
		return pthis;
	}

	/// <summary>
	/// new string(sbyte*) reads up to the first zero byte and decodes it with the system's default
	/// ANSI code page. The length field at offset 20 is not used, so text after an embedded zero is
	/// lost.
	/// </summary>
	public static string ToManaged(std.String* native) {
		sbyte* text;
		if (16u <= (uint)(*(int *)((int)native + 24))) {
			text = (sbyte *)*(int *)((int)native + 4);
		} else {
			text = (sbyte *)((int)native + 4);
		}
		return new string(text);
	}

	/// <summary>
	/// Reading Form.Handle creates the window's native handle if it does not exist yet. The raw
	/// HWND__ stays valid only while that handle lives and is not tracked afterwards.
	/// </summary>
	public static HWND__* ToNative(System.Windows.Forms.Form pForm) {
		IntPtr handle = pForm.Handle;
		void* window = handle.ToPointer();
		return (HWND__ *)window;
	}

	/// <summary>
	/// A vector iterator is a single 32-bit address of a 28-byte string element. The value is that
	/// address reinterpreted as a string pointer.
	/// </summary>
	public static std.String* VectorIteratorValue(std.StringVector.iterator* pthis) {
		return (std.String *)*(int *)pthis;
	}

	/// <summary>
	/// Compares only the stored addresses, so two iterators differ exactly when they point at
	/// different elements.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool VectorIteratorsDiffer(std.StringVector.const_iterator* pthis, std.StringVector.const_iterator* _Right) {
		bool differ;
		if (*(int *)pthis == *(int *)_Right) {
			differ = false;
		} else {
			differ = true;
		}
		return differ;
	}

	/// <summary>
	/// A tree iterator stores a node address. NodeValue then yields the pair held in that node.
	/// TreeIteratorPointer and TreeConstIteratorValue do the same.
	/// </summary>
	public static std.FilterPair* TreeIteratorValue(std.FilterTree.iterator* pthis) {
		return NodeValue((std.TreeNodes._Node *)*(int *)pthis);
	}

	/// <summary>
	/// Equality is by node address alone.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool TreeIteratorsDiffer(std.FilterTree.const_iterator* pthis, std.FilterTree.const_iterator* _Right) {
		bool differ;
		if (*(int *)pthis == *(int *)_Right) {
			differ = false;
		} else {
			differ = true;
		}
		return differ;
	}

	/// <summary>
	/// Stores _Ptr as the iterator's 32-bit address. A null _Ptr stores 0.
	/// </summary>
	[SpecialName]
	public static std.StringVector.iterator* ConstructVectorIterator(std.StringVector.iterator* pthis, std.String* _Ptr) {
		// construct from pointer
		*(int *)pthis = (int)_Ptr;
		return pthis;
	}

	/// <summary>
	/// Moves forward by one element. 28 bytes is the same stride AllocateStringArray uses per
	/// string.
	/// </summary>
	public static std.StringVector.iterator* VectorIteratorIncrement(std.StringVector.iterator* pthis) {
		*(int *)pthis += 28;
		return pthis;
	}

	public static std.String* VectorConstIteratorValue(std.StringVector.const_iterator* pthis) {
		return (std.String *)*(int *)pthis;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool VectorIteratorsEqual(std.StringVector.const_iterator* pthis, std.StringVector.const_iterator* _Right) {
		return *(int *)pthis == *(int *)_Right;
	}

	/// <summary>
	/// Stores the node address, which can be the tree's sentinel node.
	/// </summary>
	[SpecialName]
	public static std.FilterTree.iterator* ConstructTreeIterator(std.FilterTree.iterator* pthis, std.TreeNodes._Node* _Pnode) {
		// construct from pointer
		*(int *)pthis = (int)_Pnode;
		return pthis;
	}

	public static std.FilterPair* TreeIteratorPointer(std.FilterTree.iterator* pthis) {
		return NodeValue((std.TreeNodes._Node *)*(int *)pthis);
	}

	/// <summary>
	/// Both tree iterator kinds hold one node address, so the cast lets the const stepping code
	/// advance a mutable iterator.
	/// </summary>
	public static std.FilterTree.iterator* TreeIteratorIncrement(std.FilterTree.iterator* pthis) {
		TreeIteratorStep((std.FilterTree.const_iterator *)pthis);
		return pthis;
	}

	/// <summary>
	/// True exactly when both iterators hold the same node address.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool TreeIteratorsEqual(std.FilterTree.const_iterator* pthis, std.FilterTree.const_iterator* _Right) {
		return *(int *)pthis == *(int *)_Right;
	}

	[SpecialName]
	public static std.StringVector.const_iterator* ConstructVectorConstIterator(std.StringVector.const_iterator* pthis, std.String* _Ptr) {
		// construct from pointer
		*(int *)pthis = (int)_Ptr;
		return pthis;
	}

	[SpecialName]
	public static std.FilterTree.const_iterator* ConstructTreeConstIterator(std.FilterTree.const_iterator* pthis, std.TreeNodes._Node* _Pnode) {
		// construct from pointer
		*(int *)pthis = (int)_Pnode;
		return pthis;
	}

	public static std.FilterPair* TreeConstIteratorValue(std.FilterTree.const_iterator* pthis) {
		return NodeValue((std.TreeNodes._Node *)*(int *)pthis);
	}

	public static std.FilterTree.const_iterator* TreeConstIteratorIncrement(std.FilterTree.const_iterator* pthis) {
		TreeIteratorStep(pthis);
		return pthis;
	}

	/// <summary>
	/// Moves by _Off whole elements and may go backward. With _Off 3 the address grows by 84, and
	/// with minus 1 it shrinks by 28. The product is not checked for overflow.
	/// </summary>
	public static std.StringVector.iterator* VectorIteratorAdvance(std.StringVector.iterator* pthis, int _Off) {
		*(int *)pthis += _Off * 28;
		return pthis;
	}

	/// <summary>
	/// Element count from _Right to pthis. With addresses 1084 and 1000, the difference is 84 and
	/// the result is 3. Swapping the arguments gives -3.
	/// </summary>
	public static int VectorIteratorDistance(std.StringVector.const_iterator* pthis, std.StringVector.const_iterator* _Right) {
		return (*(int *)pthis - *(int *)_Right) / 28;
	}

	/// <summary>
	/// Moves a tree iterator to the in-order next node. If the current node is the nil sentinel,
	/// nothing changes. If it has a real right child, the answer is the smallest node of that
	/// subtree. Otherwise the code climbs while the current node is its parent's right child and
	/// stops at the first ancestor reached from the left. Example: root 10 with left child 5, and 5
	/// with right child 7. Stepping from 7 climbs to 5 and then yields 10. Stepping from 10 when it
	/// has a right child 15 with no left child yields 15.
	/// </summary>
	public static void TreeIteratorStep(std.FilterTree.const_iterator* pthis) {
		// NodeIsNil returns the address of a flag byte, and a zero byte means a real node.
		if (*NodeIsNil((std.TreeNodes._Node *)*(int *)pthis) == 0) {
			if (*NodeIsNil(*NodeRight((std.TreeNodes._Node *)*(int *)pthis)) == 0) {
				std.TreeNodes._Node** right = NodeRight((std.TreeNodes._Node *)*(int *)pthis);
				*(int *)pthis = (int)NodeMin(*right);
			} else {
				// No right subtree, so the successor must be an ancestor.
				std.TreeNodes._Node* node = *NodeParent((std.TreeNodes._Node *)*(int *)pthis);
				// If the parent is already the sentinel, the loop is skipped and the iterator
				// becomes that sentinel, which is the end position.
				if (*NodeIsNil(node) == 0) {
					do {
						std.TreeNodes._Node** right = NodeRight(node);
						// Leaving here means the current node is a left child, so its parent is
						// the successor.
						if (*(int *)pthis != (int)*right) break;
						*(int *)pthis = (int)node;
						node = *NodeParent((std.TreeNodes._Node *)*(int *)pthis);
					} while (*NodeIsNil(node) == 0);
				}
				*(int *)pthis = (int)node;
			}
		}
	}

	/// <summary>
	/// Assigns a copy of _Val into every already-constructed string in [_First, _Last), stepping 28
	/// bytes. An empty range returns before any work. _Last must be a whole number of 28-byte steps
	/// from _First, or the loop never meets it exactly.
	/// </summary>
	public static void FillStrings(std.String* _First, std.String* _Last, std.String* _Val) {
		if ((uint)(nint)_First == (uint)(nint)_Last) return;
		do {
			Assign(_First, _Val, 0u, uint.MaxValue);
			_First = (std.String *)((int)_First + 28);
		} while ((uint)(nint)_First != (uint)(nint)_Last);
	}

	/// <summary>
	/// Adds the tag from PointerCategory so that the tagged overload below does the work.
	/// </summary>
	public static std.String* CopyStringsBackward(std.String* _First, std.String* _Last, std.String* _Dest) {
		return CopyStringsBackward(_First, _Last, _Dest, PointerCategory((std.String**)_First, (std.String**)_Dest));
	}

	/// <summary>
	/// Adds the PointerCategory tag and forwards to the per-element destroy loop below.
	/// </summary>
	public static void DestroyStringRange(std.String* _First, std.String* _Last, std.StringAllocator* _Al) {
		DestroyStringRange(_First, _Last, _Al, PointerCategory((std.String**)_First, (std.String**)_Last));
	}

	public static std.String* AllocateStringArray(uint _Count, std.String* hint) {
		return (std.String *)@new(_Count * 28u);
	}

	/// <summary>
	/// Returns a default tag without reading either pointer. It exists only to select the tagged
	/// overloads.
	/// </summary>
	public static std._Nonscalar_ptr_iterator_tag PointerCategory(std.String** first, std.String** dest) {
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return tag;
	}

	/// <summary>
	/// Copies backward from the end, decrementing both pointers before each assignment. This keeps
	/// the copy correct when the destination overlaps the source at a higher address. Example:
	/// _First 1000, _Last 1056 (two strings) and _Dest 2056. It copies 1028 to 2028, then 1000 to
	/// 2000, and returns 2000, the start of the filled destination.
	/// </summary>
	public static std.String* CopyStringsBackward(std.String* _First, std.String* _Last, std.String* _Dest, std._Nonscalar_ptr_iterator_tag tag) {
		if ((uint)(nint)_First != (uint)(nint)_Last) {
			do {
				_Last = (std.String *)((int)_Last - 28);
				_Dest = (std.String *)((int)_Dest - 28);
				Assign(_Dest, _Last, 0u, uint.MaxValue);
			} while ((uint)(nint)_Last != (uint)(nint)_First);
		}
		// On an empty range _Dest comes back unchanged.
		return _Dest;
	}

	/// <summary>
	/// Runs AllocatorDestroy on each 28-byte element from _First up to _Last. It frees no array
	/// storage, which DeallocateStrings handles.
	/// </summary>
	public static void DestroyStringRange(std.String* _First, std.String* _Last, std.StringAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag) {
		if ((uint)((uint)_First) == (uint)_Last) return;
		do {
			AllocatorDestroy(_Al, _First);
			_First = (std.String *)((int)_First + 28);
		} while ((uint)_First != (uint)_Last);
	}

	/// <summary>
	/// Copy-constructs a string inside storage the caller already owns. A null _Ptr returns at once
	/// without building anything. Otherwise the empty-state fields are written and Assign copies
	/// _Val.
	/// </summary>
	public static void ConstructStringAt(std.String* _Ptr, std.String* _Val) {
		std.String* place = _Ptr;
		bool constructed = false;
		try {
			if (_Ptr == null) {
				// Set before returning, so the finally block treats the null case as done and does
				// not call placement delete.
				constructed = true;
				return;
			}
			*(int *)((int)_Ptr + 24) = 15;
			*(int *)((int)_Ptr + 20) = 0;
			*(sbyte *)((int)_Ptr + 4) = 0;
			Assign(_Ptr, _Val, 0u, uint.MaxValue);
			constructed = true;
		} finally {
			// Only reached with constructed false when Assign throws. The placement delete
			// releases nothing, and the exception keeps propagating.
			if (!constructed) {
				delete(place, _Ptr);
			}
		}
	}

	/// <summary>
	/// Same steps as DestroyString. The storage of _Ptr itself is not freed.
	/// </summary>
	public static void DestroyStringObject(std.String* _Ptr) {
		if (16u <= (uint)(*(int *)((int)_Ptr + 24))) {
			delete((void*)*(int *)((int)_Ptr + 4));
		}
		// reset contents to small string
		*(int *)((int)_Ptr + 24) = 15;
		*(int *)((int)_Ptr + 20) = 0;
		*(sbyte *)((int)_Ptr + 4) = 0;
	}

	/// <summary>
	/// The empty state is capacity 15, length 0 and a zero at offset 4. Every other constructor
	/// here starts from it, and StringCStr on it returns an empty text.
	/// </summary>
	[SpecialName]
	public static std.String* ConstructString(std.String* pthis) {
		// construct empty string
		*(int *)((int)pthis + 24) = 15;
		*(int *)((int)pthis + 20) = 0;
		*(sbyte *)((int)pthis + 4) = 0;
		return pthis;
	}

	/// <summary>
	/// Identical to the sbyte* Assign at 492.
	/// </summary>
	public static std.String* AssignFrom(std.String* pthis, sbyte* _Ptr) {
		uint length = strlen(_Ptr);
		return Assign(pthis, _Ptr, length);
	}

	public static uint StringLength(std.String* pthis) {
		return (uint)(*(int *)((int)pthis + 20));
	}

	/// <summary>
	/// Compares all of pthis against all of _Right. It reads _Right's length and buffer itself,
	/// then uses the five-argument overload with offset 0 and pthis's full length.
	/// </summary>
	public static int Compare(std.String* pthis, std.String* _Right) {
		uint rightSize = (uint)(*(int *)((int)_Right + 20));
		sbyte* rightBuffer;
		if (16u <= (uint)(*(int *)((int)_Right + 24))) {
			rightBuffer = (sbyte *)*(int *)((int)_Right + 4);
		} else {
			rightBuffer = (sbyte *)((int)_Right + 4);
		}
		return Compare(pthis, 0u, (uint)(*(int *)((int)pthis + 20)), rightBuffer, rightSize);
	}

	/// <summary>
	/// Compares the part of pthis starting at _Off, at most _N0 bytes long, against _Count bytes at
	/// _Ptr. An offset past the length goes to ThrowOutOfRange. If the first differing byte decides
	/// the order, memcmp's value is returned as is; otherwise the shorter side is less. Example:
	/// "apple" against "app" with _Count 3 matches on 3 bytes and returns 1. "ap" against "app"
	/// returns -1.
	/// </summary>
	public static int Compare(std.String* pthis, uint _Off, uint _N0, sbyte* _Ptr, uint _Count) {
		if ((uint)(*(int *)((int)pthis + 20)) < _Off) {
			ThrowOutOfRange((std._String_base *)pthis);
		}
		int result;
		// An offset equal to the length is allowed and leaves 0 bytes, which compares as less than
		// any nonempty _Count.
		uint remaining = (uint)(*(int *)((int)pthis + 20)) - _Off;
		if (remaining < _N0) {
			_N0 = remaining;
		}
		// With nothing left to compare, memcmp is skipped and only the lengths decide.
		if (_N0 != 0u) {
			uint count;
			// Only the shorter of the two lengths is passed to memcmp, so neither buffer is read
			// past its limit.
			if (_N0 < _Count) {
				count = _N0;
			} else {
				count = _Count;
			}
			sbyte* buffer;
			if (16u <= (uint)(*(int *)((int)pthis + 24))) {
				buffer = (sbyte *)*(int *)((int)pthis + 4);
			} else {
				buffer = (sbyte *)((int)pthis + 4);
			}
			int difference = memcmp(buffer + _Off, _Ptr, count);
			if (difference != 0) {
				return difference;
			}
		}
		if (_N0 < _Count) {
			result = -1;
		} else {
			result = _N0 != _Count ? 1 : 0;
		}
		return result;
	}

	/// <summary>
	/// Byte comparison of _Count bytes, passing memcmp's sign through.
	/// </summary>
	public static int CompareChars(sbyte* _First1, sbyte* _First2, uint _Count) {
		return memcmp(_First1, _First2, _Count);
	}

	/// <summary>
	/// Does nothing and returns pthis. other is not read.
	/// </summary>
	[SpecialName]
	public static std.ba* CopyConstructTrivial(std.ba* pthis, std.ba* other) {
		// trivial constructor
		return pthis;
	}

	/// <summary>
	/// Moves the int at offset 0 from _Right into pthis and zeroes it in _Right, so only one object
	/// holds the value afterwards. If _Right held 5000, pthis now holds 5000 and _Right holds 0.
	/// </summary>
	[SpecialName]
	public static std._Timevec* ConstructTimevec(std._Timevec* pthis, std._Timevec* _Right) {
        *(int*)pthis = *(int*)_Right;
        *(int*)_Right = 0;
		return pthis;
	}

	/// <summary>
	/// Same transfer as the constructor. Whatever pthis held before is overwritten as is.
	/// </summary>
	public static std._Timevec* AssignTimevec(std._Timevec* pthis, std._Timevec* _Right) {
        *(int*)pthis = *(int*)_Right;
        *(int*)_Right = 0;
		return pthis;
	}

	/// <summary>
	/// Copies _Right's implementation value into pthis and passes that value to AddLocaleReference,
	/// so both locales refer to the same implementation.
	/// </summary>
	[SpecialName]
	public static std.locale* ConstructLocale(std.locale* pthis, std.locale* _Right) {
		int implementation = *(int *)_Right;
		*(int *)pthis = implementation;
		AddLocaleReference(implementation);
		return pthis;
	}

	/// <summary>
	/// Same 28-byte stepping as VectorIteratorAdvance, for const iterators. With _Off minus 2 the
	/// address drops by 56.
	/// </summary>
	public static std.StringVector.const_iterator* VectorConstIteratorAdvance(std.StringVector.const_iterator* pthis, int _Off) {
		*(int *)pthis += _Off * 28;
		return pthis;
	}
}
