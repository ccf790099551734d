/*
 * Runs the start-up, shut-down and failure bookkeeping that a mixed native and managed module
 * needs, then forwards a long list of L_ memory, resource and Win32 handle calls unchanged to
 * LtSystemExports. Initialize adds one to the counter gw and runs adm. If that fails,
 * CleanupOnFailure takes the count back and the failure is reported with the message stored in a
 * GCHandle whose value sits in the first four bytes of the support block. OnDomainUnload and
 * OnDefaultDomainExit run the exit callbacks and clear the state that ShouldInitialize tests. A
 * reference count in hm tracks users of the object returned by aec(), which the Monitor-based lock
 * methods enter and exit.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

using Leadtools;
using Leadtools.Internal;

internal unsafe partial class Module1 {

    /// <summary>
    /// Returns true for any value of __native_dllmain_reason other than uint.MaxValue, so both 0
    /// and 1 count. The U1 marshalling hands native callers a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInDllMain()
    {
        bool reason;
        if (__native_dllmain_reason != uint.MaxValue)
        {
            reason = true;
        }
        else
        {
            reason = false;
        }
        return reason;
    }
    /// <summary>
    /// Tests for exactly 1. Unlike IsInDllMain, any other value that is not uint.MaxValue gives
    /// false here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInProcessAttach()
    {
        return __native_dllmain_reason == 1;
    }
    /// <summary>
    /// Tests for exactly 0, the value that IsInProcessAttach does not match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInProcessDetach()
    {
        return __native_dllmain_reason == 0;
    }
    /// <summary>
    /// Same sentinel test as IsInDllMain, but applied to __native_vcclrit_reason.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInVcclrit()
    {
        bool reason;
        if (__native_vcclrit_reason != uint.MaxValue)
        {
            reason = true;
        }
        else
        {
            reason = false;
        }
        return reason;
    }
    /// <summary>
    /// Example: with a dllmain reason of 1 and a vcclrit reason of uint.MaxValue, the result is
    /// false. A dllmain reason of 2 gives true, and a dllmain reason of uint.MaxValue gives true
    /// whatever the vcclrit reason is.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSafeForManagedCode()
    {
        bool inDllMain;
        if (__native_dllmain_reason == uint.MaxValue)
        {
            inDllMain = false;
        }
        else
        {
            inDllMain = true;
        }
        if (inDllMain == false)
        {
            return true;
        }
        else
        {
            if (__native_vcclrit_reason != uint.MaxValue)
            {
                return true;
            }
            else
            {
                bool result;
                // Reached only when the dllmain reason is set and the vcclrit reason is not. Both
                // equality tests must fail, so only the values 0 and 1 give false.
                if ((__native_dllmain_reason == 1) == false && (__native_dllmain_reason == 0) == false)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }
    }
    /// <summary>
    /// Ignores cookie and returns 0. The KeepAlive call receives int.MaxValue boxed as an object.
    /// </summary>
    internal static int KeepAliveCallback(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldInitialize()
    {
        bool flag;
        // The && operators bind tighter than ||, so the startup-state check belongs only to the
        // acu() branch. acu() is called only when act() is false or gt is set.
        if ((act() && !gt) || acu() && !gv && __native_startup_state == __enative_startup_state.__uninitialized)
        {
            flag = true;
        }
        else
        {
            flag = false;
        }
        return flag;
    }
    /// <summary>
    /// Returns gu. None of the reset methods below change gu; ResetInitializedFlag clears gl
    /// instead.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetInitializedFlag()
    {
        return gu;
    }
    /// <summary>
    /// With gl at 0, OnDomainUnload returns without doing anything until gl becomes nonzero again.
    /// </summary>
    internal static void ResetInitializedFlag()
    {
        gl = 0;
    }
    /// <summary>
    /// Clearing gb lets the next OnDomainUnload succeed in its Interlocked.Exchange and run the
    /// unload path once more.
    /// </summary>
    internal static void ResetUnloadingFlag()
    {
        gb = 0;
    }
    internal static void ResetInitializingFlag()
    {
        gg = false;
    }
    /// <summary>
    /// Each of the four progress resets puts exactly one field (go, gj, gr or ge) back to
    /// NoOperation and touches no other state.
    /// </summary>
    internal static void ResetFirstProgress()
    {
        go = b.Progress.State.NoOperation;
    }
    internal static void ResetSecondProgress()
    {
        gj = b.Progress.State.NoOperation;
    }
    internal static void ResetThirdProgress()
    {
        gr = b.Progress.State.NoOperation;
    }
    internal static void ResetFourthProgress()
    {
        ge = b.Progress.State.NoOperation;
    }
    internal static void PrepareDefaultDomain(b.LanguageSupport* support)
    {
        // The message goes into the GCHandle before acx runs. If acx throws, this is the text that
        // GetHandleTarget later yields for the support block.
        SetHandleTarget((f*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        acx();
    }
    [System.Diagnostics.DebuggerStepThrough()]
    internal static void RegisterUnloadHandler(b.LanguageSupport* support)
    {
        SetHandleTarget((f*)support, "The C++ module failed to load during registration for the unload events.\n");
        // Same message-first pattern as above. The handler passed to ahn wraps OnDomainUnload.
        ahn(new EventHandler(OnDomainUnload));
    }
    internal static void RunAppExitCallbacks()
    {
        _app_exit_callback();
    }
    /// <summary>
    /// Clears gt and gv and, when he is set, puts the startup state back to uninitialized.
    /// Afterwards ShouldInitialize can return true again, as long as act() or acu() does. The
    /// cookie argument is ignored, and 0 is always returned.
    /// </summary>
    internal static int OnDefaultDomainExit(void* cookie)
    {
        _exit_callback();
        gt = false;
        // _cexit and the state reset run only when he was set, and he is cleared at once so a
        // second call skips them.
        if (he)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            he = false;
        }
        gv = false;
        return 0;
    }
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success), System.Runtime.ConstrainedExecution.PrePrepareMethod()]
    internal static void OnDomainUnload(object source, EventArgs arguments)
    {
        // Proceeds only when gl is nonzero and this call is the one that swaps gb from 0 to 1. A
        // concurrent or repeated call sees 1 and does nothing until ResetUnloadingFlag clears gb.
        if (gl != 0 && (Interlocked.Exchange(ref gb, 1) == 0))
        {
            // The decrement happens before the callbacks but its result is kept. Only the call
            // that brings gw to zero, for example from 1 to 0, goes on to adp after
            // _app_exit_callback.
            bool lastReference = Interlocked.Decrement(ref gw) == 0;
            _app_exit_callback();
            if (lastReference != false)
            {
                adp();
            }
        }
    }
    /// <summary>
    /// Reverses the gw increment made in Initialize, runs the app exit callbacks, and calls adp
    /// when the count reaches zero. Any exception raised during this is passed to ahm together with
    /// the original failure instead of being thrown out of this method.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough(), System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static void CleanupOnFailure(b.LanguageSupport* support, Exception innerException)
    {
        try
        {
            bool lastReference = Interlocked.Decrement(ref gw) == 0;
            RunAppExitCallbacks();
            if (lastReference != false)
            {
                adp();
            }
        }
        catch (Exception exception)
        {
            // When ahm returns, control goes back to Initialize, which still reports the original
            // failure through ahk.
            ahm(innerException, exception);
            return;
        }
        catch
        {
            ahm(innerException, (Exception)null);
            return;
        }
    }
    /// <summary>
    /// Uses GCHandle-stored messages so a failure can be reported with the text set by the last
    /// SetHandleTarget call on support. That is the generic message below unless code reached
    /// through adm, such as PrepareDefaultDomain or RegisterUnloadHandler, has replaced it.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success), System.Diagnostics.DebuggerStepThrough()]
    internal static void Initialize(b.LanguageSupport* support)
    {
        bool counted = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetHandleTarget((f*)support, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            // The increment and the counted flag sit in a finally block inside a constrained
            // region, so they take effect together. A thread abort cannot leave gw raised with
            // counted still false.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref gw);
                counted = true;
            }
            // A throw from adm lands in the catch blocks after gw has been counted, so cleanup
            // runs before the failure is reported.
            adm(support);
        }
        catch (Exception exception)
        {
            // A throw from SetHandleTarget leaves counted false, so gw is not decremented for an
            // increment that never happened.
            if (counted != false)
            {
                CleanupOnFailure(support, exception);
            }
            // The message is read after CleanupOnFailure runs, so it is the text stored on the
            // handle, not text produced by the cleanup.
            ahk(GetHandleTarget((f*)support), exception);
            return;
        }
        catch
        {
            // Covers throws not caught as Exception. The same cleanup-then-report order applies,
            // with null in place of the exception.
            if (counted != false)
            {
                CleanupOnFailure(support, (Exception)null);
            }
            ahk(GetHandleTarget((f*)support), (Exception)null);
            return;
        }
    }
    /// <summary>
    /// Allocates the message handle into the block and returns the same pointer. It must be paired
    /// with DestructLanguageSupport, or the GCHandle is never freed.
    /// </summary>
    internal static b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* support)
    {
        AllocateHandle((f*)support);
        return support;
    }
    internal static void DestructLanguageSupport(b.LanguageSupport* support)
    {
        FreeHandle((f*)support);
    }
    /// <summary>
    /// Stores the GCHandle value as a 32-bit int in the first four bytes at handle.
    /// SetHandleTarget, GetHandleTarget and FreeHandle all read that same slot back.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static f* AllocateHandle(f* handle)
    {
        // The handle starts with a null target. It stays null until SetHandleTarget stores a
        // message.
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *((int*)handle) = value.ToInt32();
        return handle;
    }
    /// <summary>
    /// Frees the GCHandle named by the slot and writes 0 back into it. It must run once for each
    /// AllocateHandle, because freeing the same value twice is invalid.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static void FreeHandle(f* handle)
    {
        IntPtr value = new IntPtr(*((int*)handle));
        ((GCHandle)value).Free();
        *((int*)handle) = 0;
    }
    /// <summary>
    /// Replaces the handle's target in place; the slot value itself stays the same. It returns its
    /// argument so calls can be chained.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static f* SetHandleTarget(f* handle, string value)
    {
        IntPtr intPtr = new IntPtr(*((int*)handle));
        GCHandle gcHandle = (GCHandle)intPtr;
        gcHandle.Target = value;
        return handle;
    }
    /// <summary>
    /// Returns null if no target has been set. A target that is not a string makes the cast throw
    /// InvalidCastException.
    /// </summary>
    internal static string GetHandleTarget(f* handle)
    {
        IntPtr intPtr = new IntPtr(*((int*)handle));
        GCHandle gcHandle = (GCHandle)intPtr;
        return (string)gcHandle.Target;
    }
    /// <summary>
    /// Rebuilds a GCHandle from the pointer in hl and returns it boxed as a ValueType, or null when
    /// hl is null.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static ValueType GetLockHandle()
    {
        ValueType result;
        if (hl != null)
        {
            IntPtr intPtr = new IntPtr(hl);
            result = (ValueType)GCHandle.FromIntPtr(intPtr);
        }
        else
        {
            result = null;
        }
        return result;
    }
    /// <summary>
    /// Clears hl before handing the object to aeb, so GetLockHandle returns null after this call.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static void SetLockObject(object value)
    {
        hl = null;
        aeb(value);
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLockInitialized()
    {
        bool result;
        if (aec() == null)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }
    /// <summary>
    /// On first use, when aec() gives null, a fresh object is installed and hm starts again from 0.
    /// The unconditional increment then makes the first caller's count 1. Example: two calls leave
    /// hm at 2.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static void AddLockReference()
    {
        if (IsLockInitialized() == false)
        {
            object lockObject = new object();
            hl = null;
            aeb(lockObject);
            hm = 0;
        }
        hm++;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    internal static void RemoveLockReference()
    {
        hm--;
        if (hm == 0)
        {
            aed();
        }
    }
    /// <summary>
    /// Monitor.Enter throws ArgumentNullException for a null object, so the lock must be set up
    /// first, through AddLockReference or InitializeLock. Each EnterLock needs a matching ExitLock
    /// on the same thread.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static void EnterLock()
    {
        Monitor.Enter(aec());
    }
    [System.Diagnostics.DebuggerStepThrough()]
    internal static void ExitLock()
    {
        Monitor.Exit(aec());
    }
    /// <summary>
    /// Enters the monitor only if aec() returns an object. A caller should call TryExitLock only
    /// after this returned true.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool result = false;
        if (IsLockInitialized() != false)
        {
            Monitor.Enter(aec());
            result = true;
        }
        return result;
    }
    [System.Diagnostics.DebuggerStepThrough()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool result = false;
        if (IsLockInitialized() != false)
        {
            Monitor.Exit(aec());
            result = true;
        }
        return result;
    }
    /// <summary>
    /// Every call adds a reference, even if it then returns false. Each call therefore needs a
    /// matching ReleaseLockReference.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        AddLockReference();
        return IsLockInitialized();
    }
    /// <summary>
    /// Same steps as RemoveLockReference: decrement, then aed at zero.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static void ReleaseLockReference()
    {
        hm--;
        if (hm == 0)
        {
            aed();
        }
    }
    /// <summary>
    /// Returns 1 after setting up the module exit list, or 0 without allocating when the lock check
    /// fails. The lock reference taken by InitializeLock stays in place in both cases.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static int _initatexit_m()
    {
        bool lockReady = true;
        int result = 0;
        if (InitializeLock() == lockReady)
        {
            // AllocHGlobal throws OutOfMemoryException rather than returning zero. The 128-byte
            // block and the size value of 32 are separate constants, so a change to one does not
            // update the other.
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            hj = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            // hk starts equal to hj, both pointing at the encoded start of the new block.
            hk = hj;
            hi = 32u;
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Same setup as _initatexit_m, but for the app-domain exit list fields.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static int _initatexit_app_domain()
    {
        bool lockReady = true;
        if (InitializeLock() == lockReady)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        // Returns 1 even when InitializeLock reports failure and nothing was allocated. Callers
        // cannot tell the two outcomes apart from the result.
        return 1;
    }
    /// <summary>
    /// The handle belongs to the module that defines b.ThisModule. ResolveFunctionPointer resolves
    /// tokens against it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(b.ThisModule).Module.ModuleHandle;
    }
    /// <summary>
    /// Treats the pointer's value as a metadata token, resolves it to a method in this module, and
    /// returns that method's native entry pointer. ResolveMethodHandle throws if the token does not
    /// name a method in this module.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        RuntimeMethodHandle h = GetThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken);
        IntPtr intPtr = h.GetFunctionPointer();
        return (delegate*<void*>)intPtr.ToPointer();
    }
    /// <summary>
    /// Like every L_ member below, this passes its arguments to LtSystemExports in the same order
    /// and returns that call's result. The line and fileName arguments go through unchanged.
    /// </summary>
    internal static void L_ResourceAdd(RESOURCE_TYPE type, void* handle, int line, char* fileName) {
        LtSystemExports.L_ResourceAdd(type, handle, line, fileName);
    }
    internal static int L_GetScreenDpiX() {
        return LtSystemExports.L_GetScreenDpiX();
    }
    internal static int L_GetScreenDpiY() {
        return LtSystemExports.L_GetScreenDpiY();
    }
    /// <summary>
    /// The memory helpers keep the destination-first order, dest then src then count, with count as
    /// an unsigned 32-bit length.
    /// </summary>
    internal static void* L_MemoryCopy(void* dest, void* src, uint count) {
        return LtSystemExports.L_MemoryCopy(dest, src, count);
    }
    internal static void L_MemoryMove(void* dest, void* src, uint count) {
        LtSystemExports.L_MemoryMove(dest, src, count);
    }
    internal static int L_MemoryCompare(void* dest, void* src, uint count) {
        return LtSystemExports.L_MemoryCompare(dest, src, count);
    }
    internal static int L_MemoryCompareI(void* dest, void* src, uint count) {
        return LtSystemExports.L_MemoryCompareI(dest, src, count);
    }
    internal static void L_MemorySet(void* dest, int c, uint count) {
        LtSystemExports.L_MemorySet(dest, c, count);
    }
    internal static void* L_MemoryChr(void* buf, int c, uint count) {
        return LtSystemExports.L_MemoryChr(buf, c, count);
    }
    /// <summary>
    /// The allocation wrappers take an element count and an element size as separate arguments,
    /// plus the caller's line and file name. Reallocation passes the existing pointer and a single
    /// new size instead.
    /// </summary>
    internal static void* L_GlobalAlloc(uint num, uint size, int line, char* fileName) {
        return LtSystemExports.L_GlobalAlloc(num, size, line, fileName);
    }
    internal static void* L_GlobalAllocInit(uint num, uint size, int line, char* fileName) {
        return LtSystemExports.L_GlobalAllocInit(num, size, line, fileName);
    }
    internal static void* L_GlobalRealloc(void* ptr, uint size, int line, char* fileName) {
        return LtSystemExports.L_GlobalRealloc(ptr, size, line, fileName);
    }
    internal static int L_GlobalFree(void* ptr, int line, char* fileName) {
        return LtSystemExports.L_GlobalFree(ptr, line, fileName);
    }
    internal static void* L_LocalAlloc(uint num, uint size, int line, char* fileName) {
        return LtSystemExports.L_LocalAlloc(num, size, line, fileName);
    }
    internal static void* L_LocalAllocInit(uint num, uint size, int line, char* fileName) {
        return LtSystemExports.L_LocalAllocInit(num, size, line, fileName);
    }
    internal static void* L_LocalRealloc(void* ptr, uint size, int line, char* fileName) {
        return LtSystemExports.L_LocalRealloc(ptr, size, line, fileName);
    }
    internal static void* L_LocalReallocInit(void* ptr, uint size, int line, char* fileName) {
        return LtSystemExports.L_LocalReallocInit(ptr, size, line, fileName);
    }
    internal static void L_LocalFree(void* ptr, int line, char* fileName) {
        LtSystemExports.L_LocalFree(ptr, line, fileName);
    }
    /// <summary>
    /// The first argument is named type here but flags in L_OsAllocHandleInit. Both are forwarded
    /// as given.
    /// </summary>
    internal static void* L_OsAllocHandle(uint type, uint size, int line, char* fileName) {
        return LtSystemExports.L_OsAllocHandle(type, size, line, fileName);
    }
    internal static void* L_OsAllocHandleInit(uint flags, uint size, int line, char* fileName) {
        return LtSystemExports.L_OsAllocHandleInit(flags, size, line, fileName);
    }
    internal static void* L_OsReallocHandle(void* handle, uint size, uint flags, int line, char* fileName) {
        return LtSystemExports.L_OsReallocHandle(handle, size, flags, line, fileName);
    }
    /// <summary>
    /// Lock and unlock take only the handle, unlike the allocate and free wrappers, which also
    /// carry the line and fileName arguments.
    /// </summary>
    internal static void* L_OsLockHandle(void* handle) {
        return LtSystemExports.L_OsLockHandle(handle);
    }
    internal static int L_OsUnlockHandle(void* handle) {
        return LtSystemExports.L_OsUnlockHandle(handle);
    }
    internal static void* L_OsFreeHandle(void* handle, int line, char* fileName) {
        return LtSystemExports.L_OsFreeHandle(handle, line, fileName);
    }
    internal static void L_ResourceRemove(RESOURCE_TYPE type, void* handle, int line, char* fileName) {
        LtSystemExports.L_ResourceRemove(type, handle, line, fileName);
    }
    /// <summary>
    /// The enable flag is passed as an int rather than a bool.
    /// </summary>
    internal static void L_ResourceLeakDetect(int enable) {
        LtSystemExports.L_ResourceLeakDetect(enable);
    }
    internal static void L_ResourceLeakReport(char* fileName) {
        LtSystemExports.L_ResourceLeakReport(fileName);
    }
    /// <summary>
    /// Returns the export's sbyte pointer directly, with no copy into a managed string.
    /// </summary>
    internal static sbyte* L_Setlocale(int category, sbyte* locale) {
        return LtSystemExports.L_Setlocale(category, locale);
    }
    /// <summary>
    /// The A variant takes sbyte pointers for 8-bit strings, and the W variant takes char pointers
    /// for 16-bit strings. Typed structure and handle pointers are cast to void* for the call, and
    /// the returned void* is cast back to the typed handle.
    /// </summary>
    internal static HDC__* L_WinCreateDCA(sbyte* pwszDriver, sbyte* pwszDevice, sbyte* pszPort, _devicemodeA* pdm, int line, char* fileName) {
        return (HDC__*)LtSystemExports.L_WinCreateDCA(pwszDriver, pwszDevice, pszPort, (void*)pdm, line, fileName);
    }
    internal static HDC__* L_WinCreateDCW(char* pwszDriver, char* pwszDevice, char* pszPort, _devicemodeW* pdm, int line, char* fileName) {
        return (HDC__*)LtSystemExports.L_WinCreateDCW(pwszDriver, pwszDevice, pszPort, (void*)pdm, line, fileName);
    }
    internal static HDC__* L_WinCreateCompatibleDC(HDC__* hdc, int line, char* fileName) {
        return (HDC__*)LtSystemExports.L_WinCreateCompatibleDC((void*)hdc, line, fileName);
    }
    internal static int L_WinDeleteDC(HDC__* hdc, int line, char* fileName) {
        return LtSystemExports.L_WinDeleteDC((void*)hdc, line, fileName);
    }
    internal static HDC__* L_WinGetDC(HWND__* hWnd, int line, char* fileName) {
        return (HDC__*)LtSystemExports.L_WinGetDC((void*)hWnd, line, fileName);
    }
    internal static HDC__* L_WinGetDCEx(HWND__* hWnd, HRGN__* hrgnClip, uint flags, int line, char* fileName) {
        return (HDC__*)LtSystemExports.L_WinGetDCEx((void*)hWnd, (void*)hrgnClip, flags, line, fileName);
    }
    internal static HDC__* L_WinGetWindowDC(HWND__* hWnd, int line, char* fileName) {
        return (HDC__*)LtSystemExports.L_WinGetWindowDC((void*)hWnd, line, fileName);
    }
    internal static int L_WinReleaseDC(HWND__* hWnd, HDC__* hDC, int line, char* fileName) {
        return LtSystemExports.L_WinReleaseDC((void*)hWnd, (void*)hDC, line, fileName);
    }
    /// <summary>
    /// Takes an untyped void* object, so any handle kind can be passed without a cast.
    /// </summary>
    internal static int L_WinDeleteObject(void* ho, int line, char* fileName) {
        return LtSystemExports.L_WinDeleteObject(ho, line, fileName);
    }
    /// <summary>
    /// The bitmap wrappers pass sizes, flags and pixel buffers through untouched.
    /// L_WinCreateDIBSection forwards ppvBits, so the export can write a bits pointer back to the
    /// caller.
    /// </summary>
    internal static HBITMAP__* L_WinCreateBitmap(int nWidth, int nHeight, uint nPlanes, uint nBitCount, void* lpBits, int line, char* fileName) {
        return (HBITMAP__*)LtSystemExports.L_WinCreateBitmap(nWidth, nHeight, nPlanes, nBitCount, lpBits, line, fileName);
    }
    internal static HBITMAP__* L_WinCreateBitmapIndirect(tagBITMAP* pbm, int line, char* fileName) {
        return (HBITMAP__*)LtSystemExports.L_WinCreateBitmapIndirect((void*)pbm, line, fileName);
    }
    internal static HBITMAP__* L_WinCreateCompatibleBitmap(HDC__* hdc, int cx, int cy, int line, char* fileName) {
        return (HBITMAP__*)LtSystemExports.L_WinCreateCompatibleBitmap((void*)hdc, cx, cy, line, fileName);
    }
    internal static HBITMAP__* L_WinCreateDIBitmap(HDC__* hdc, tagBITMAPINFOHEADER* pbmih, uint flInit, void* pjBits, tagBITMAPINFO* pbmi, uint iUsage, int line, char* fileName) {
        return (HBITMAP__*)LtSystemExports.L_WinCreateDIBitmap((void*)hdc, (void*)pbmih, flInit, pjBits, (void*)pbmi, iUsage, line, fileName);
    }
    internal static HBITMAP__* L_WinCreateDIBSection(HDC__* hdc, tagBITMAPINFO* lpbmi, uint usage, void** ppvBits, void* hSection, uint offset, int line, char* fileName) {
        return (HBITMAP__*)LtSystemExports.L_WinCreateDIBSection((void*)hdc, (void*)lpbmi, usage, ppvBits, hSection, offset, line, fileName);
    }
    internal static HBITMAP__* L_WinLoadBitmapA(HINSTANCE__* hInstance, sbyte* lpBitmapName, int line, char* fileName) {
        return (HBITMAP__*)LtSystemExports.L_WinLoadBitmapA((void*)hInstance, lpBitmapName, line, fileName);
    }
    internal static HBITMAP__* L_WinLoadBitmapW(HINSTANCE__* hInstance, char* lpBitmapName, int line, char* fileName) {
        return (HBITMAP__*)LtSystemExports.L_WinLoadBitmapW((void*)hInstance, lpBitmapName, line, fileName);
    }
    internal static void* L_WinLoadImageA(HINSTANCE__* hInstance, sbyte* name, uint type, int cx, int cy, uint fuLoad, int line, char* fileName) {
        return LtSystemExports.L_WinLoadImageA((void*)hInstance, name, type, cx, cy, fuLoad, line, fileName);
    }
    internal static void* L_WinLoadImageW(HINSTANCE__* hInstance, char* name, uint type, int cx, int cy, uint fuLoad, int line, char* fileName) {
        return LtSystemExports.L_WinLoadImageW((void*)hInstance, name, type, cx, cy, fuLoad, line, fileName);
    }
    /// <summary>
    /// The pen and brush wrappers cast their typed structure pointers to void* and cast the result
    /// back to HPEN__ or HBRUSH__.
    /// </summary>
    internal static HPEN__* L_WinCreatePen(int iStyle, int cWidth, uint color, int line, char* fileName) {
        return (HPEN__*)LtSystemExports.L_WinCreatePen(iStyle, cWidth, color, line, fileName);
    }
    internal static HPEN__* L_WinCreatePenIndirect(tagLOGPEN* plpen, int line, char* fileName) {
        return (HPEN__*)LtSystemExports.L_WinCreatePenIndirect((void*)plpen, line, fileName);
    }
    internal static HPEN__* L_WinExtCreatePen(uint iPenStyle, uint cWidth, tagLOGBRUSH* plbrush, uint cStyle, uint* pstyle, int line, char* fileName) {
        return (HPEN__*)LtSystemExports.L_WinExtCreatePen(iPenStyle, cWidth, (void*)plbrush, cStyle, pstyle, line, fileName);
    }
    internal static HBRUSH__* L_WinCreateBrushIndirect(tagLOGBRUSH* plbrush, int line, char* fileName) {
        return (HBRUSH__*)LtSystemExports.L_WinCreateBrushIndirect((void*)plbrush, line, fileName);
    }
    internal static HBRUSH__* L_WinCreateDIBPatternBrushPt(void* lpPackedDIB, uint iUsage, int line, char* fileName) {
        return (HBRUSH__*)LtSystemExports.L_WinCreateDIBPatternBrushPt(lpPackedDIB, iUsage, line, fileName);
    }
    internal static HBRUSH__* L_WinCreateHatchBrush(int iHatch, uint color, int line, char* fileName) {
        return (HBRUSH__*)LtSystemExports.L_WinCreateHatchBrush(iHatch, color, line, fileName);
    }
    internal static HBRUSH__* L_WinCreatePatternBrush(HBITMAP__* hbm, int line, char* fileName) {
        return (HBRUSH__*)LtSystemExports.L_WinCreatePatternBrush((void*)hbm, line, fileName);
    }
    internal static HBRUSH__* L_WinCreateSolidBrush(uint color, int line, char* fileName) {
        return (HBRUSH__*)LtSystemExports.L_WinCreateSolidBrush(color, line, fileName);
    }
    /// <summary>
    /// The palette structure pointer is forwarded as void*, and the result is cast back to
    /// HPALETTE__.
    /// </summary>
    internal static HPALETTE__* L_WinCreatePalette(tagLOGPALETTE* plpal, int line, char* fileName) {
        return (HPALETTE__*)LtSystemExports.L_WinCreatePalette((void*)plpal, line, fileName);
    }
    /// <summary>
    /// All fourteen font parameters are forwarded in order. The face name is an sbyte pointer here
    /// and a char pointer in L_WinCreateFontW.
    /// </summary>
    internal static HFONT__* L_WinCreateFontA(int cHeight, int cWidth, int cEscapement, int cOrientation, int cWeight, uint bItalic, uint bUnderline, uint bStrikeOut, uint iCharSet, uint iOutPrecision, uint iClipPrecision, uint iQuality, uint iPitchAndFamily, sbyte* pszFaceName, int line, char* fileName) {
        return (HFONT__*)LtSystemExports.L_WinCreateFontA(cHeight, cWidth, cEscapement, cOrientation, cWeight, bItalic, bUnderline, bStrikeOut, iCharSet, iOutPrecision, iClipPrecision, iQuality, iPitchAndFamily, pszFaceName, line, fileName);
    }
    internal static HFONT__* L_WinCreateFontW(int cHeight, int cWidth, int cEscapement, int cOrientation, int cWeight, uint bItalic, uint bUnderline, uint bStrikeOut, uint iCharSet, uint iOutPrecision, uint iClipPrecision, uint iQuality, uint iPitchAndFamily, char* pszFaceName, int line, char* fileName) {
        return (HFONT__*)LtSystemExports.L_WinCreateFontW(cHeight, cWidth, cEscapement, cOrientation, cWeight, bItalic, bUnderline, bStrikeOut, iCharSet, iOutPrecision, iClipPrecision, iQuality, iPitchAndFamily, pszFaceName, line, fileName);
    }
    internal static HFONT__* L_WinCreateFontIndirectA(tagLOGFONTA* lplf, int line, char* fileName) {
        return (HFONT__*)LtSystemExports.L_WinCreateFontIndirectA((void*)lplf, line, fileName);
    }
    internal static HFONT__* L_WinCreateFontIndirectW(tagLOGFONTW* lplf, int line, char* fileName) {
        return (HFONT__*)LtSystemExports.L_WinCreateFontIndirectW((void*)lplf, line, fileName);
    }
    /// <summary>
    /// The region wrappers forward coordinates and point arrays unchanged. Point and count
    /// pointers, and the XFORM and RGNDATA structures, are passed through as pointers.
    /// </summary>
    internal static HRGN__* L_WinCreateEllipticRgn(int x1, int y1, int x2, int y2, int line, char* fileName) {
        return (HRGN__*)LtSystemExports.L_WinCreateEllipticRgn(x1, y1, x2, y2, line, fileName);
    }
    internal static HRGN__* L_WinCreateEllipticRgnIndirect(tagRECT* lprect, int line, char* fileName) {
        return (HRGN__*)LtSystemExports.L_WinCreateEllipticRgnIndirect((void*)lprect, line, fileName);
    }
    internal static HRGN__* L_WinCreatePolygonRgn(tagPOINT* pptl, int cPoint, int iMode, int line, char* fileName) {
        return (HRGN__*)LtSystemExports.L_WinCreatePolygonRgn((void*)pptl, cPoint, iMode, line, fileName);
    }
    internal static HRGN__* L_WinCreatePolyPolygonRgn(tagPOINT* pptl, int* pc, int cPoly, int iMode, int line, char* fileName) {
        return (HRGN__*)LtSystemExports.L_WinCreatePolyPolygonRgn((void*)pptl, pc, cPoly, iMode, line, fileName);
    }
    internal static HRGN__* L_WinCreateRectRgn(int x1, int y1, int x2, int y2, int line, char* fileName) {
        return (HRGN__*)LtSystemExports.L_WinCreateRectRgn(x1, y1, x2, y2, line, fileName);
    }
    internal static HRGN__* L_WinCreateRectRgnIndirect(tagRECT* lprect, int line, char* fileName) {
        return (HRGN__*)LtSystemExports.L_WinCreateRectRgnIndirect((void*)lprect, line, fileName);
    }
    internal static HRGN__* L_WinCreateRoundRectRgn(int x1, int y1, int x2, int y2, int w, int h, int line, char* fileName) {
        return (HRGN__*)LtSystemExports.L_WinCreateRoundRectRgn(x1, y1, x2, y2, w, h, line, fileName);
    }
    internal static HRGN__* L_WinExtCreateRegion(tagXFORM* lpx, uint nCount, _RGNDATA* lpData, int line, char* fileName) {
        return (HRGN__*)LtSystemExports.L_WinExtCreateRegion((void*)lpx, nCount, (void*)lpData, line, fileName);
    }
    internal static HRGN__* L_WinPathToRegion(HDC__* hdc, int line, char* fileName) {
        return (HRGN__*)LtSystemExports.L_WinPathToRegion((void*)hdc, line, fileName);
    }
    /// <summary>
    /// Returns the export's int result unchanged.
    /// </summary>
    internal static int L_WinCloseHandle(void* hObject, int line, char* fileName) {
        return LtSystemExports.L_WinCloseHandle(hObject, line, fileName);
    }
    /// <summary>
    /// The parent window, menu and instance handles are cast to void*. lpParam goes through as
    /// given, and the result is cast back to HWND__.
    /// </summary>
    internal static HWND__* L_WinCreateWindowExA(uint dwExStyle, sbyte* lpClassName, sbyte* lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, HWND__* hWndParent, HMENU__* hMenu, HINSTANCE__* hInstance, void* lpParam, int line, char* fileName) {
        return (HWND__*)LtSystemExports.L_WinCreateWindowExA(dwExStyle, lpClassName, lpWindowName, dwStyle, X, Y, nWidth, nHeight, (void*)hWndParent, (void*)hMenu, (void*)hInstance, lpParam, line, fileName);
    }
    internal static HWND__* L_WinCreateWindowExW(uint dwExStyle, char* lpClassName, char* lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, HWND__* hWndParent, HMENU__* hMenu, HINSTANCE__* hInstance, void* lpParam, int line, char* fileName) {
        return (HWND__*)LtSystemExports.L_WinCreateWindowExW(dwExStyle, lpClassName, lpWindowName, dwStyle, X, Y, nWidth, nHeight, (void*)hWndParent, (void*)hMenu, (void*)hInstance, lpParam, line, fileName);
    }
    internal static int L_WinDestroyWindow(HWND__* hWnd, int line, char* fileName) {
        return LtSystemExports.L_WinDestroyWindow((void*)hWnd, line, fileName);
    }
    /// <summary>
    /// The security attributes structure is cast to void*. The returned file handle is a plain
    /// void* with no typed wrapper.
    /// </summary>
    internal static void* L_WinCreateFileA(sbyte* lpFileName, uint dwDesiredAccess, uint dwShareMode, _SECURITY_ATTRIBUTES* lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, void* hTemplateFile, int line, char* fileName) {
        return LtSystemExports.L_WinCreateFileA(lpFileName, dwDesiredAccess, dwShareMode, (void*)lpSecurityAttributes, dwCreationDisposition, dwFlagsAndAttributes, hTemplateFile, line, fileName);
    }
}
