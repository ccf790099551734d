internal unsafe partial class Module1
{
	/// <summary>
	/// Forwards every argument unchanged to LtSystemExports.L_WinCreateFileW and returns its void*
	/// result without conversion. The first seven parameters follow the Win32 CreateFileW order,
	/// and the trailing line and fileName pair is passed through without being read here. No
	/// argument is checked, so a null lpFileName or security pointer reaches the callee untouched.
	/// </summary>
	internal static unsafe void* L_WinCreateFileW(char* lpFileName, uint dwDesiredAccess, uint dwShareMode, _SECURITY_ATTRIBUTES* lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, void* hTemplateFile, int line, char* fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinCreateFileW(lpFileName, dwDesiredAccess, dwShareMode, lpSecurityAttributes, dwCreationDisposition, dwFlagsAndAttributes, hTemplateFile, line, fileName);
	}
	/// <summary>
	/// ANSI counterpart of the mapping wrapper below. lpName is sbyte*, an 8-bit string, where the
	/// W form takes char*, 16-bit UTF-16 units. As in Win32 CreateFileMapping, the maximum size is
	/// split into two 32-bit halves, so 5 GiB (0x1_4000_0000) is passed as dwMaximumSizeHigh = 1
	/// and dwMaximumSizeLow = 0x40000000.
	/// </summary>
	internal static unsafe void* L_WinCreateFileMappingA(void* hFile, _SECURITY_ATTRIBUTES* lpFileMappingAttributes, uint flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, sbyte* lpName, int line, char* fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinCreateFileMappingA(hFile, lpFileMappingAttributes, flProtect, dwMaximumSizeHigh, dwMaximumSizeLow, lpName, line, fileName);
	}
	/// <summary>
	/// Forwards the same way as the ANSI form and differs only in the char* name type. Both forms
	/// return the callee's result unconverted as void*.
	/// </summary>
	internal static unsafe void* L_WinCreateFileMappingW(void* hFile, _SECURITY_ATTRIBUTES* lpFileMappingAttributes, uint flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, char* lpName, int line, char* fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinCreateFileMappingW(hFile, lpFileMappingAttributes, flProtect, dwMaximumSizeHigh, dwMaximumSizeLow, lpName, line, fileName);
	}
	/// <summary>
	/// Unlike the handle wrappers above, this one casts the callee's result to HENHMETAFILE__*
	/// before returning it, so callers get a typed handle. The cast changes only the pointer type,
	/// not its value.
	/// </summary>
	internal static unsafe HENHMETAFILE__* L_WinCloseEnhMetaFile(HDC__* hdc, int line, char* fileName)
	{
		return (HENHMETAFILE__*)Leadtools.Internal.LtSystemExports.L_WinCloseEnhMetaFile(hdc, line, fileName);
	}
	/// <summary>
	/// lpFileName is 8-bit here and 16-bit in the W twin below. The trailing fileName is a separate
	/// forwarded value, not to be confused with lpFileName.
	/// </summary>
	internal static unsafe HENHMETAFILE__* L_WinCopyEnhMetaFileA(HENHMETAFILE__* hEnh, sbyte* lpFileName, int line, char* fileName)
	{
		return (HENHMETAFILE__*)Leadtools.Internal.LtSystemExports.L_WinCopyEnhMetaFileA(hEnh, lpFileName, line, fileName);
	}
	internal static unsafe HENHMETAFILE__* L_WinCopyEnhMetaFileW(HENHMETAFILE__* hEnh, char* lpFileName, int line, char* fileName)
	{
		return (HENHMETAFILE__*)Leadtools.Internal.LtSystemExports.L_WinCopyEnhMetaFileW(hEnh, lpFileName, line, fileName);
	}
	/// <summary>
	/// The HDC__* returned here is the same type that L_WinCloseEnhMetaFile accepts and turns into
	/// an HENHMETAFILE__*. The reference hdc, the tagRECT* bounds and the description string are
	/// all passed through unchanged.
	/// </summary>
	internal static unsafe HDC__* L_WinCreateEnhMetaFileA(HDC__* hdc, sbyte* lpFilename, tagRECT* lprc, sbyte* lpDesc, int line, char* fileName)
	{
		return (HDC__*)Leadtools.Internal.LtSystemExports.L_WinCreateEnhMetaFileA(hdc, lpFilename, lprc, lpDesc, line, fileName);
	}
	internal static unsafe HDC__* L_WinCreateEnhMetaFileW(HDC__* hdc, char* lpFilename, tagRECT* lprc, char* lpDesc, int line, char* fileName)
	{
		return (HDC__*)Leadtools.Internal.LtSystemExports.L_WinCreateEnhMetaFileW(hdc, lpFilename, lprc, lpDesc, line, fileName);
	}
	/// <summary>
	/// Returns the callee's int directly, with no cast. hmf has the HENHMETAFILE__* type that the
	/// close, copy, get and set-bits wrappers return.
	/// </summary>
	internal static unsafe int L_WinDeleteEnhMetaFile(HENHMETAFILE__* hmf, int line, char* fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinDeleteEnhMetaFile(hmf, line, fileName);
	}
	internal static unsafe HENHMETAFILE__* L_WinGetEnhMetaFileA(sbyte* lpName, int line, char* fileName)
	{
		return (HENHMETAFILE__*)Leadtools.Internal.LtSystemExports.L_WinGetEnhMetaFileA(lpName, line, fileName);
	}
	internal static unsafe HENHMETAFILE__* L_WinGetEnhMetaFileW(char* lpName, int line, char* fileName)
	{
		return (HENHMETAFILE__*)Leadtools.Internal.LtSystemExports.L_WinGetEnhMetaFileW(lpName, line, fileName);
	}
	/// <summary>
	/// The old-format metafile group mirrors the enhanced one above: create returns an HDC__*,
	/// close turns that into an HMETAFILE__*, and delete accepts that handle type.
	/// </summary>
	internal static unsafe HMETAFILE__* L_WinCloseMetaFile(HDC__* hdc, int line, char* fileName)
	{
		return (HMETAFILE__*)Leadtools.Internal.LtSystemExports.L_WinCloseMetaFile(hdc, line, fileName);
	}
	internal static unsafe HMETAFILE__* L_WinCopyMetaFileA(HMETAFILE__* hmf, sbyte* pszFile, int line, char* fileName)
	{
		return (HMETAFILE__*)Leadtools.Internal.LtSystemExports.L_WinCopyMetaFileA(hmf, pszFile, line, fileName);
	}
	internal static unsafe HMETAFILE__* L_WinCopyMetaFileW(HMETAFILE__* hmf, char* pszFile, int line, char* fileName)
	{
		return (HMETAFILE__*)Leadtools.Internal.LtSystemExports.L_WinCopyMetaFileW(hmf, pszFile, line, fileName);
	}
	/// <summary>
	/// Takes only a file name plus the trailing line and fileName. Unlike L_WinCreateEnhMetaFileA,
	/// it has no reference device context, bounding rectangle or description.
	/// </summary>
	internal static unsafe HDC__* L_WinCreateMetaFileA(sbyte* pszFile, int line, char* fileName)
	{
		return (HDC__*)Leadtools.Internal.LtSystemExports.L_WinCreateMetaFileA(pszFile, line, fileName);
	}
	internal static unsafe HDC__* L_WinCreateMetaFileW(char* pszFile, int line, char* fileName)
	{
		return (HDC__*)Leadtools.Internal.LtSystemExports.L_WinCreateMetaFileW(pszFile, line, fileName);
	}
	internal static unsafe int L_WinDeleteMetaFile(HMETAFILE__* hmf, int line, char* fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinDeleteMetaFile(hmf, line, fileName);
	}
	internal static unsafe HMETAFILE__* L_WinGetMetaFileA(sbyte* lpName, int line, char* fileName)
	{
		return (HMETAFILE__*)Leadtools.Internal.LtSystemExports.L_WinGetMetaFileA(lpName, line, fileName);
	}
	internal static unsafe HMETAFILE__* L_WinGetMetaFileW(char* lpName, int line, char* fileName)
	{
		return (HMETAFILE__*)Leadtools.Internal.LtSystemExports.L_WinGetMetaFileW(lpName, line, fileName);
	}
	/// <summary>
	/// Builds a metafile handle from a raw buffer. nSize is forwarded as the byte count for lpData,
	/// and the two are passed through as given without being checked against each other.
	/// </summary>
	internal static unsafe HMETAFILE__* L_WinSetMetaFileBitsEx(uint nSize, byte* lpData, int line, char* fileName)
	{
		return (HMETAFILE__*)Leadtools.Internal.LtSystemExports.L_WinSetMetaFileBitsEx(nSize, lpData, line, fileName);
	}
	/// <summary>
	/// Enhanced-format counterpart of L_WinSetMetaFileBitsEx, with the same size-then-pointer
	/// order. Its result is cast to HENHMETAFILE__*.
	/// </summary>
	internal static unsafe HENHMETAFILE__* L_WinSetEnhMetaFileBits(uint cbBuffer, byte* lpData, int line, char* fileName)
	{
		return (HENHMETAFILE__*)Leadtools.Internal.LtSystemExports.L_WinSetEnhMetaFileBits(cbBuffer, lpData, line, fileName);
	}
	/// <summary>
	/// bManualReset and bInitialState are int flags in Win32 BOOL style rather than bool. The event
	/// handle comes back as an untyped void*.
	/// </summary>
	internal static unsafe void* L_WinCreateEventA(_SECURITY_ATTRIBUTES* lpEventAttributes, int bManualReset, int bInitialState, sbyte* lpName, int line, char* fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinCreateEventA(lpEventAttributes, bManualReset, bInitialState, lpName, line, fileName);
	}
	internal static unsafe void* L_WinCreateEventW(_SECURITY_ATTRIBUTES* lpEventAttributes, int bManualReset, int bInitialState, char* lpName, int line, char* fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinCreateEventW(lpEventAttributes, bManualReset, bInitialState, lpName, line, fileName);
	}
	/// <summary>
	/// bInitialOwner is an int flag in the same BOOL style. The A and W variants differ only in
	/// whether lpName is an 8-bit or 16-bit string.
	/// </summary>
	internal static unsafe void* L_WinCreateMutexA(_SECURITY_ATTRIBUTES* lpMutexAttributes, int bInitialOwner, sbyte* lpName, int line, char* fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinCreateMutexA(lpMutexAttributes, bInitialOwner, lpName, line, fileName);
	}
	internal static unsafe void* L_WinCreateMutexW(_SECURITY_ATTRIBUTES* lpMutexAttributes, int bInitialOwner, char* lpName, int line, char* fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinCreateMutexW(lpMutexAttributes, bInitialOwner, lpName, line, fileName);
	}
	/// <summary>
	/// Besides the int status, the result comes back through lpTargetHandle, a void** output. The
	/// caller must therefore supply writable storage for one handle pointer.
	/// </summary>
	internal static unsafe int L_WinDuplicateHandle(void* hSourceProcessHandle, void* hSourceHandle, void* hTargetProcessHandle, void** lpTargetHandle, uint dwDesiredAccess, int bInheritHandle, uint dwOptions, int line, char* fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinDuplicateHandle(hSourceProcessHandle, hSourceHandle, hTargetProcessHandle, lpTargetHandle, dwDesiredAccess, bInheritHandle, dwOptions, line, fileName);
	}
	/// <summary>
	/// Takes a single _LEAD_THREAD_DATA pointer and, unlike the Win wrappers above, no line and
	/// fileName pair. The int result is returned unchanged.
	/// </summary>
	internal static unsafe int L_LeadThreadCreateAndRun(_LEAD_THREAD_DATA* pData)
	{
		return Leadtools.Internal.LtSystemExports.L_LeadThreadCreateAndRun(pData);
	}
	/// <summary>
	/// From here on, calls go to LtKrnExports instead of LtSystemExports. The _HEAPDESC* returned
	/// here is the type that L_HeapTerm and L_HeapFree take.
	/// </summary>
	internal static unsafe _HEAPDESC* L_HeapInit(uint uInitialHeapSize)
	{
		return (_HEAPDESC*)Leadtools.Internal.LtKrnExports.L_HeapInit(uInitialHeapSize);
	}
	internal static unsafe void L_HeapTerm(_HEAPDESC* pHeap)
	{
		Leadtools.Internal.LtKrnExports.L_HeapTerm(pHeap);
	}
	/// <summary>
	/// The block is passed as a uint value alongside the heap descriptor, not as a pointer.
	/// </summary>
	internal static unsafe void L_HeapFree(_HEAPDESC* pHeap, uint uBlock)
	{
		Leadtools.Internal.LtKrnExports.L_HeapFree(pHeap, uBlock);
	}
	internal static uint L_CalcConvertSize(int nInWidth, int nInBitsPixel, int nOutWidth, int nOutBitsPixel)
	{
		return Leadtools.Internal.LtKrnExports.L_CalcConvertSize(nInWidth, nInBitsPixel, nOutWidth, nOutBitsPixel);
	}
	internal static unsafe int L_CompareBitmapToPalette(_BITMAPHANDLE* pBitmap, tagRGBQUAD* pPalette, uint uColors)
	{
		return Leadtools.Internal.LtKrnExports.L_CompareBitmapToPalette(pBitmap, pPalette, uColors);
	}
	internal static unsafe int L_CopyGrayParams(_BITMAPHANDLE* pDstBitmap, _BITMAPHANDLE* pSrcBitmap)
	{
		return Leadtools.Internal.LtKrnExports.L_CopyGrayParams(pDstBitmap, pSrcBitmap);
	}
	internal static unsafe int L_CopyPlaybackParms(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc)
	{
		return Leadtools.Internal.LtKrnExports.L_CopyPlaybackParms(pBitmapDst, pBitmapSrc);
	}
	/// <summary>
	/// L_CosValue and L_SinValue take an int angle and return an int, so their results are
	/// integers, not floating-point values.
	/// </summary>
	internal static int L_CosValue(int nAngle)
	{
		return Leadtools.Internal.LtKrnExports.L_CosValue(nAngle);
	}
	internal static unsafe int L_CreateBitmapFixedPalette(_BITMAPHANDLE* pBitmap)
	{
		return Leadtools.Internal.LtKrnExports.L_CreateBitmapFixedPalette(pBitmap);
	}
	internal static unsafe int L_CreateBitmapGrayPalette(_BITMAPHANDLE* pBitmap)
	{
		return Leadtools.Internal.LtKrnExports.L_CreateBitmapGrayPalette(pBitmap);
	}
	/// <summary>
	/// L_CreateFixedPalette and L_CreateGrayPalette cast the callee's result to tagRGBQUAD*. Their
	/// bit depth is a uint here, but an int in L_IntGetFixedPalette further down.
	/// </summary>
	internal static unsafe tagRGBQUAD* L_CreateFixedPalette(uint uBitsPerPixel)
	{
		return (tagRGBQUAD*)Leadtools.Internal.LtKrnExports.L_CreateFixedPalette(uBitsPerPixel);
	}
	internal static unsafe tagRGBQUAD* L_CreateGrayPalette(uint uBitsPerPixel)
	{
		return (tagRGBQUAD*)Leadtools.Internal.LtKrnExports.L_CreateGrayPalette(uBitsPerPixel);
	}
	/// <summary>
	/// Returns an untyped void*, while L_CreateSystemPalette below returns an HPALETTE__*. The two
	/// cannot be swapped without a cast.
	/// </summary>
	internal static unsafe void* L_CreatePalette(tagRGBQUAD* pPalette, uint uColors)
	{
		return Leadtools.Internal.LtKrnExports.L_CreatePalette(pPalette, uColors);
	}
	/// <summary>
	/// nColors is an int here, whereas the other palette calls take uint counts, so a negative
	/// value passes through as it is.
	/// </summary>
	internal static unsafe int L_SetBitmapNewPalette(_BITMAPHANDLE* pBitmap, tagRGBQUAD* pPalette, int nColors)
	{
		return Leadtools.Internal.LtKrnExports.L_SetBitmapNewPalette(pBitmap, pPalette, nColors);
	}
	internal static unsafe tagRGBQUAD* L_CreateNewPalette(tagRGBQUAD* pPalette, uint uColors)
	{
		return (tagRGBQUAD*)Leadtools.Internal.LtKrnExports.L_CreateNewPalette(pPalette, uColors);
	}
	internal static unsafe HPALETTE__* L_CreateSystemPalette()
	{
		return (HPALETTE__*)Leadtools.Internal.LtKrnExports.L_CreateSystemPalette();
	}
	internal static unsafe uint L_GetNearestPaletteIndex(_BITMAPHANDLE* pBitmap, uint crColor)
	{
		return Leadtools.Internal.LtKrnExports.L_GetNearestPaletteIndex(pBitmap, crColor);
	}
	/// <summary>
	/// uStructSize is forwarded with the bitmap pointers, as in L_IntChangeBitmapViewPerspective,
	/// L_MirrorFromDIB and the Int resample calls.
	/// </summary>
	internal static unsafe int L_DupBitmapNewDim(_BITMAPHANDLE* pDstBitmap, _BITMAPHANDLE* pSrcBitmap, uint uStructSize, int nNewWidth, int nNewHeight, int nBitsPerPixel, uint ulFlags)
	{
		return Leadtools.Internal.LtKrnExports.L_DupBitmapNewDim(pDstBitmap, pSrcBitmap, uStructSize, nNewWidth, nNewHeight, nBitsPerPixel, ulFlags);
	}
	/// <summary>
	/// Returns nothing itself; its five results come back through the void** outputs, each of which
	/// must point to writable storage.
	/// </summary>
	internal static unsafe void L_GetFilterIOData(void** ppOpenData, void** ppReadData, void** ppWriteData, void** ppSeekData, void** ppCloseData)
	{
		Leadtools.Internal.LtKrnExports.L_GetFilterIOData(ppOpenData, ppReadData, ppWriteData, ppSeekData, ppCloseData);
	}
	internal static unsafe uint L_FindPaletteIndex(tagRGBQUAD* pPalette, uint uColors, uint uRed, uint uGreen, uint uBlue)
	{
		return Leadtools.Internal.LtKrnExports.L_FindPaletteIndex(pPalette, uColors, uRed, uGreen, uBlue);
	}
	/// <summary>
	/// L_FlipCompressedBuffer and L_MirrorCompressedBuffer share one shape: ushort source and
	/// destination buffers and a uint line count.
	/// </summary>
	internal static unsafe int L_FlipCompressedBuffer(ushort* pSrcBuffer, ushort* pDestBuffer, uint nLines)
	{
		return Leadtools.Internal.LtKrnExports.L_FlipCompressedBuffer(pSrcBuffer, pDestBuffer, nLines);
	}
	internal static unsafe int L_FreeDuplicateBitmap(_BITMAPHANDLE* pBitmap, uint ulFlags)
	{
		return Leadtools.Internal.LtKrnExports.L_FreeDuplicateBitmap(pBitmap, ulFlags);
	}
	internal static unsafe void L_FreeGrayParams(_BITMAPHANDLE* pBitmap)
	{
		Leadtools.Internal.LtKrnExports.L_FreeGrayParams(pBitmap);
	}
	/// <summary>
	/// Returns a raw byte* with no length attached, so this wrapper gives callers no bound for
	/// indexing it.
	/// </summary>
	internal static unsafe byte* L_Get1BitOnTable()
	{
		return Leadtools.Internal.LtKrnExports.L_Get1BitOnTable();
	}
	internal static unsafe int L_GetBitmapColorCountExt(_BITMAPHANDLE* pBitmap, uint* puCount, tagRGBQUAD* pColors)
	{
		return Leadtools.Internal.LtKrnExports.L_GetBitmapColorCountExt(pBitmap, puCount, pColors);
	}
	/// <summary>
	/// pbSrcFlip and pnAngle are int* outputs that receive results, apart from the int return
	/// value.
	/// </summary>
	internal static unsafe int L_GetChangeViewPerspectiveParams(int nSrcViewPerspective, int nDstViewPerspective, int* pbSrcFlip, int* pnAngle)
	{
		return Leadtools.Internal.LtKrnExports.L_GetChangeViewPerspectiveParams(nSrcViewPerspective, nDstViewPerspective, pbSrcFlip, pnAngle);
	}
	/// <summary>
	/// lprc is an untyped void* here, although the metafile wrappers use tagRECT*, so any pointer
	/// is accepted without a cast.
	/// </summary>
	internal static unsafe int L_ChangeRectViewPerspective(int nSrcViewPerspective, int nSrcWidth, int nSrcHeight, int nDestViewPerspective, void* lprc)
	{
		return Leadtools.Internal.LtKrnExports.L_ChangeRectViewPerspective(nSrcViewPerspective, nSrcWidth, nSrcHeight, nDestViewPerspective, lprc);
	}
	/// <summary>
	/// The default resolution getters and setters come in X and Y pairs, and each setter returns an
	/// int of its own.
	/// </summary>
	internal static int L_GetDefaultXResolution()
	{
		return Leadtools.Internal.LtKrnExports.L_GetDefaultXResolution();
	}
	internal static int L_GetDefaultYResolution()
	{
		return Leadtools.Internal.LtKrnExports.L_GetDefaultYResolution();
	}
	/// <summary>
	/// A void call whose three results land in pValidBits, pMask16 and pShiftRight, so all three
	/// pointers need valid storage.
	/// </summary>
	internal static unsafe void L_GetGrayParams(int nSrcBits, int nDestBits, int nLowBit, int nHighBit, int* pValidBits, uint* pMask16, int* pShiftRight)
	{
		Leadtools.Internal.LtKrnExports.L_GetGrayParams(nSrcBits, nDestBits, nLowBit, nHighBit, pValidBits, pMask16, pShiftRight);
	}
	/// <summary>
	/// The palette-handle version here and the bitmap version below share the uStart, uColors and
	/// pPalette parameters in the same order, each returning a uint.
	/// </summary>
	internal static unsafe uint L_GetPaletteEntries(HPALETTE__* hPalette, uint uStart, uint uColors, tagRGBQUAD* pPalette)
	{
		return Leadtools.Internal.LtKrnExports.L_GetPaletteEntries(hPalette, uStart, uColors, pPalette);
	}
	internal static unsafe uint L_GetBitmapPaletteEntries(_BITMAPHANDLE* pBitmap, uint uStart, uint uColors, tagRGBQUAD* pPalette)
	{
		return Leadtools.Internal.LtKrnExports.L_GetBitmapPaletteEntries(pBitmap, uStart, uColors, pPalette);
	}
	internal static unsafe uint L_GetPaletteSize(HPALETTE__* hPalette)
	{
		return Leadtools.Internal.LtKrnExports.L_GetPaletteSize(hPalette);
	}
	/// <summary>
	/// L_GrowBitmapHeap and L_TrimBitmapHeap work on the same bitmap heap; grow takes a uint size
	/// and trim takes none.
	/// </summary>
	internal static unsafe int L_GrowBitmapHeap(_BITMAPHANDLE* pBitmap, uint uSize)
	{
		return Leadtools.Internal.LtKrnExports.L_GrowBitmapHeap(pBitmap, uSize);
	}
	internal static unsafe void L_InitGrayParams(_BITMAPHANDLE* pBitmap)
	{
		Leadtools.Internal.LtKrnExports.L_InitGrayParams(pBitmap);
	}
	/// <summary>
	/// The view-perspective group takes the bitmap pointer in change, flip, rotate and reverse
	/// forms; only the rotate form adds a degrees value.
	/// </summary>
	internal static unsafe int L_IntChangeBitmapViewPerspective(_BITMAPHANDLE* pDestBitmap, _BITMAPHANDLE* pSrcBitmap, uint uStructSize, int ViewPerspective, uint uFlags)
	{
		return Leadtools.Internal.LtKrnExports.L_IntChangeBitmapViewPerspective(pDestBitmap, pSrcBitmap, uStructSize, ViewPerspective, uFlags);
	}
	internal static unsafe int L_IntFlipBitmap(_BITMAPHANDLE* pBitmap)
	{
		return Leadtools.Internal.LtKrnExports.L_IntFlipBitmap(pBitmap);
	}
	internal static unsafe tagRGBQUAD* L_IntGetFixedPalette(int nBitsPerPixel)
	{
		return (tagRGBQUAD*)Leadtools.Internal.LtKrnExports.L_IntGetFixedPalette(nBitsPerPixel);
	}
	internal static unsafe tagRGBQUAD* L_IntGetNetscapePalette()
	{
		return (tagRGBQUAD*)Leadtools.Internal.LtKrnExports.L_IntGetNetscapePalette();
	}
	internal static unsafe int L_IntReverseBitmap(_BITMAPHANDLE* pBitmap)
	{
		return Leadtools.Internal.LtKrnExports.L_IntReverseBitmap(pBitmap);
	}
	/// <summary>
	/// Has the longest kernel parameter list: angle, flags, fill colour, a status start and stop
	/// pair, and a float centre. The floats pass through unchanged.
	/// </summary>
	internal static unsafe int L_IntRotateBitmap(_BITMAPHANDLE* pBitmap, int nAngle, uint uFlags, uint crFill, int nStatusStart, int nStatusStop, float fxCenter, float fyCenter)
	{
		return Leadtools.Internal.LtKrnExports.L_IntRotateBitmap(pBitmap, nAngle, uFlags, crFill, nStatusStart, nStatusStop, fxCenter, fyCenter);
	}
	internal static unsafe int L_IntFlipBitmapViewPerspective(_BITMAPHANDLE* pBitmap)
	{
		return Leadtools.Internal.LtKrnExports.L_IntFlipBitmapViewPerspective(pBitmap);
	}
	internal static unsafe int L_IntRotateBitmapViewPerspective(_BITMAPHANDLE* pBitmap, int degrees)
	{
		return Leadtools.Internal.LtKrnExports.L_IntRotateBitmapViewPerspective(pBitmap, degrees);
	}
	internal static unsafe int L_IntReverseBitmapViewPerspective(_BITMAPHANDLE* pBitmap)
	{
		return Leadtools.Internal.LtKrnExports.L_IntReverseBitmapViewPerspective(pBitmap);
	}
	/// <summary>
	/// L_LockBitmap returns an int and L_UnlockBitmap takes an int fLocked. Nothing in these
	/// wrappers carries that value from one call to the other.
	/// </summary>
	internal static unsafe int L_LockBitmap(_BITMAPHANDLE* pBitmap)
	{
		return Leadtools.Internal.LtKrnExports.L_LockBitmap(pBitmap);
	}
	internal static unsafe int L_MirrorLine(byte* pLine, uint Width, int BitsPerPixel)
	{
		return Leadtools.Internal.LtKrnExports.L_MirrorLine(pLine, Width, BitsPerPixel);
	}
	internal static unsafe int L_MirrorFromDIB(_BITMAPHANDLE* pBitmap, uint uStructSize, void* hDIB)
	{
		return Leadtools.Internal.LtKrnExports.L_MirrorFromDIB(pBitmap, uStructSize, hDIB);
	}
	internal static unsafe int L_MirrorCompressedBuffer(ushort* pSrcBuffer, ushort* pDestBuffer, uint nLines)
	{
		return Leadtools.Internal.LtKrnExports.L_MirrorCompressedBuffer(pSrcBuffer, pDestBuffer, nLines);
	}
	/// <summary>
	/// In the L_Os file group, open, read, write, seek and close take a trailing void* pUserData
	/// that is passed through untouched; L_OsCreat, L_OsDelete and L_OsSetFileSize do not take it.
	/// </summary>
	internal static unsafe int L_OsClose(L_HFILE__* hFile, void* pUserData)
	{
		return Leadtools.Internal.LtKrnExports.L_OsClose(hFile, pUserData);
	}
	/// <summary>
	/// Casts the callee's result to L_HFILE__*, the handle type accepted by the read, write, seek,
	/// close and set-size wrappers.
	/// </summary>
	internal static unsafe L_HFILE__* L_OsCreat(char* pFile, int nAttr)
	{
		return (L_HFILE__*)Leadtools.Internal.LtKrnExports.L_OsCreat(pFile, nAttr);
	}
	internal static unsafe int L_OsDelete(char* pFile)
	{
		return Leadtools.Internal.LtKrnExports.L_OsDelete(pFile);
	}
	internal static unsafe int L_OsSetFileSize(L_HFILE__* hFile, uint uSize)
	{
		return Leadtools.Internal.LtKrnExports.L_OsSetFileSize(hFile, uSize);
	}
	internal static unsafe int L_OsGetTempName(char* pName)
	{
		return Leadtools.Internal.LtKrnExports.L_OsGetTempName(pName);
	}
	internal static unsafe L_HFILE__* L_OsOpen(char* pFile, int mode, int share, void* pUserData)
	{
		return (L_HFILE__*)Leadtools.Internal.LtKrnExports.L_OsOpen(pFile, mode, share, pUserData);
	}
	/// <summary>
	/// Read and write return a uint count, while seek returns an int. The Big variants take the
	/// same parameters as their plain forms.
	/// </summary>
	internal static unsafe uint L_OsRead(L_HFILE__* fd, byte* pBuffer, uint nSize, void* pUserData)
	{
		return Leadtools.Internal.LtKrnExports.L_OsRead(fd, pBuffer, nSize, pUserData);
	}
	internal static unsafe uint L_OsReadBig(L_HFILE__* fd, byte* pBuffer, uint nSize, void* pUserData)
	{
		return Leadtools.Internal.LtKrnExports.L_OsReadBig(fd, pBuffer, nSize, pUserData);
	}
	/// <summary>
	/// pos is a signed 32-bit int, so the offsets passed here are limited to the range
	/// −2,147,483,648 to 2,147,483,647.
	/// </summary>
	internal static unsafe int L_OsSeek(L_HFILE__* fd, int pos, int origin, void* pUserData)
	{
		return Leadtools.Internal.LtKrnExports.L_OsSeek(fd, pos, origin, pUserData);
	}
	internal static unsafe uint L_OsWrite(L_HFILE__* fd, byte* pBuffer, uint nSize, void* pUserData)
	{
		return Leadtools.Internal.LtKrnExports.L_OsWrite(fd, pBuffer, nSize, pUserData);
	}
	internal static unsafe uint L_OsWriteBig(L_HFILE__* fd, byte* pBuffer, uint nSize, void* pUserData)
	{
		return Leadtools.Internal.LtKrnExports.L_OsWriteBig(fd, pBuffer, nSize, pUserData);
	}
	internal static unsafe int L_PutBitmapRowSegments(_BITMAPHANDLE* pBitmap, byte* pBuffer, int nRow, int nCol, uint* pSegments, uint uSegmentCount, int fPreserveAlpha)
	{
		return Leadtools.Internal.LtKrnExports.L_PutBitmapRowSegments(pBitmap, pBuffer, nRow, nCol, pSegments, uSegmentCount, fPreserveAlpha);
	}
	/// <summary>
	/// The Redirected group mirrors the L_Os open, read, write, seek and close calls but drops
	/// pUserData from every signature.
	/// </summary>
	internal static unsafe int L_RedirectedClose(L_HFILE__* fd)
	{
		return Leadtools.Internal.LtKrnExports.L_RedirectedClose(fd);
	}
	internal static unsafe L_HFILE__* L_RedirectedOpen(char* pFile, int mode, int share)
	{
		return (L_HFILE__*)Leadtools.Internal.LtKrnExports.L_RedirectedOpen(pFile, mode, share);
	}
	internal static unsafe uint L_RedirectedRead(L_HFILE__* fd, byte* pBuffer, uint nSize)
	{
		return Leadtools.Internal.LtKrnExports.L_RedirectedRead(fd, pBuffer, nSize);
	}
	internal static unsafe uint L_RedirectedReadBig(L_HFILE__* fd, byte* pBuffer, uint nSize)
	{
		return Leadtools.Internal.LtKrnExports.L_RedirectedReadBig(fd, pBuffer, nSize);
	}
	internal static unsafe int L_RedirectedSeek(L_HFILE__* fd, int pos, int origin)
	{
		return Leadtools.Internal.LtKrnExports.L_RedirectedSeek(fd, pos, origin);
	}
	internal static unsafe uint L_RedirectedWrite(L_HFILE__* fd, byte* pBuffer, uint nSize)
	{
		return Leadtools.Internal.LtKrnExports.L_RedirectedWrite(fd, pBuffer, nSize);
	}
	internal static unsafe uint L_RedirectedWriteBig(L_HFILE__* fd, byte* pBuffer, uint nSize)
	{
		return Leadtools.Internal.LtKrnExports.L_RedirectedWriteBig(fd, pBuffer, nSize);
	}
	/// <summary>
	/// bFailIfExists is an int flag, passed through unchanged with the two 16-bit path strings.
	/// </summary>
	internal static unsafe int L_CopyFile(char* pExistingFile, char* pNewFile, int bFailIfExists)
	{
		return Leadtools.Internal.LtKrnExports.L_CopyFile(pExistingFile, pNewFile, bFailIfExists);
	}
	/// <summary>
	/// nDefaultError is handed to the callee with no state from this class, and the int result is
	/// returned as-is.
	/// </summary>
	internal static int L_OsGetLastError(int nDefaultError)
	{
		return Leadtools.Internal.LtKrnExports.L_OsGetLastError(nDefaultError);
	}
	/// <summary>
	/// The resample calls come in pairs. The plain form takes a new width and height for one
	/// bitmap, and the Int form takes a destination bitmap plus uStructSize. The bicubic versions
	/// below use the same two shapes.
	/// </summary>
	internal static unsafe int L_ResampleBitmap(_BITMAPHANDLE* pBitmap, int nWidth, int nHeight)
	{
		return Leadtools.Internal.LtKrnExports.L_ResampleBitmap(pBitmap, nWidth, nHeight);
	}
	internal static unsafe int L_ResampleBitmapInt(_BITMAPHANDLE* pBitmap, _BITMAPHANDLE* pNewBitmap, uint uStructSize)
	{
		return Leadtools.Internal.LtKrnExports.L_ResampleBitmapInt(pBitmap, pNewBitmap, uStructSize);
	}
	internal static unsafe int L_BicubicResampleBitmap(_BITMAPHANDLE* pBitmap, int nWidth, int nHeight)
	{
		return Leadtools.Internal.LtKrnExports.L_BicubicResampleBitmap(pBitmap, nWidth, nHeight);
	}
	internal static unsafe int L_BicubicResampleBitmapInt(_BITMAPHANDLE* pBitmap, _BITMAPHANDLE* pNewBitmap, uint uStructSize)
	{
		return Leadtools.Internal.LtKrnExports.L_BicubicResampleBitmapInt(pBitmap, pNewBitmap, uStructSize);
	}
	/// <summary>
	/// The buffer rotations take source and destination byte buffers and their dimensions. The
	/// 90-degree form adds fClockwise, while the 180-degree form needs no direction.
	/// </summary>
	internal static unsafe int L_RotateBuffer90(byte* pSrcBuffer, byte* pDstBuffer, int fClockwise, uint uWidth, uint uHeight, uint uBitsPerPixel)
	{
		return Leadtools.Internal.LtKrnExports.L_RotateBuffer90(pSrcBuffer, pDstBuffer, fClockwise, uWidth, uHeight, uBitsPerPixel);
	}
	internal static unsafe int L_RotateBuffer180(byte* pSrcBuffer, byte* pDstBuffer, uint uWidth, uint uHeight, uint uBitsPerPixel)
	{
		return Leadtools.Internal.LtKrnExports.L_RotateBuffer180(pSrcBuffer, pDstBuffer, uWidth, uHeight, uBitsPerPixel);
	}
	internal static unsafe int L_TrimBitmapHeap(_BITMAPHANDLE* pBitmap)
	{
		return Leadtools.Internal.LtKrnExports.L_TrimBitmapHeap(pBitmap);
	}
	internal static int L_SetDefaultXResolution(int nXResolution)
	{
		return Leadtools.Internal.LtKrnExports.L_SetDefaultXResolution(nXResolution);
	}
	internal static int L_SetDefaultYResolution(int nYResolution)
	{
		return Leadtools.Internal.LtKrnExports.L_SetDefaultYResolution(nYResolution);
	}
	internal static unsafe uint L_SetPaletteEntries(HPALETTE__* hPalette, uint uStart, uint uColors, tagRGBQUAD* pPalette)
	{
		return Leadtools.Internal.LtKrnExports.L_SetPaletteEntries(hPalette, uStart, uColors, pPalette);
	}
	internal static int L_SinValue(int nAngle)
	{
		return Leadtools.Internal.LtKrnExports.L_SinValue(nAngle);
	}
	/// <summary>
	/// Takes a uint and returns a uint, so no floating-point value crosses this call.
	/// </summary>
	internal static uint L_SQRT(uint ulValue)
	{
		return Leadtools.Internal.LtKrnExports.L_SQRT(ulValue);
	}
	/// <summary>
	/// pMatchTable is a uint* passed through together with the palette, its colour count and the
	/// bit depth.
	/// </summary>
	internal static unsafe int L_StartDitheringExt(_BITMAPHANDLE* pBitmap, tagRGBQUAD* pPalette, uint uColors, int nBitsPerPixel, uint* pMatchTable)
	{
		return Leadtools.Internal.LtKrnExports.L_StartDitheringExt(pBitmap, pPalette, uColors, nBitsPerPixel, pMatchTable);
	}
	internal static unsafe void L_UnlockBitmap(_BITMAPHANDLE* pBitmap, int fLocked)
	{
		Leadtools.Internal.LtKrnExports.L_UnlockBitmap(pBitmap, fLocked);
	}
	/// <summary>
	/// L_ReverseGetResizedScanLine and L_GetResizedScanLine take the same eleven parameters in the
	/// same order and return nothing. The only difference between their signatures is the source
	/// name, pSrc versus pIn.
	/// </summary>
	internal static unsafe void L_ReverseGetResizedScanLine(int BitsPerPixel, uint uOutBytes, int x0, int xS, int xr0, int xrS, byte* pSrc, byte* pDest, int nDestPixelsNeeded, int nDestWidth, int fxEnlarge)
	{
		Leadtools.Internal.LtKrnExports.L_ReverseGetResizedScanLine(BitsPerPixel, uOutBytes, x0, xS, xr0, xrS, pSrc, pDest, nDestPixelsNeeded, nDestWidth, fxEnlarge);
	}
	internal static unsafe void L_GetResizedScanLine(int BitsPerPixel, uint uOutBytes, int x0, int xS, int xr0, int xrS, byte* pIn, byte* pDest, int nDestPixelsNeeded, int nDestWidth, int fxEnlarge)
	{
		Leadtools.Internal.LtKrnExports.L_GetResizedScanLine(BitsPerPixel, uOutBytes, x0, xS, xr0, xrS, pIn, pDest, nDestPixelsNeeded, nDestWidth, fxEnlarge);
	}
	internal static unsafe int L_IsGrayScalePalette(tagRGBQUAD* pPalette, uint nColors)
	{
		return Leadtools.Internal.LtKrnExports.L_IsGrayScalePalette(pPalette, nColors);
	}
	/// <summary>
	/// fClockwise is an int flag, and the status start and stop values are passed in the same
	/// positions as in L_IntRotateBitmap.
	/// </summary>
	internal static unsafe int L_RotateBitmap90(_BITMAPHANDLE* pBitmap, int fClockwise, int nStatusStart, int nStatusStop)
	{
		return Leadtools.Internal.LtKrnExports.L_RotateBitmap90(pBitmap, fClockwise, nStatusStart, nStatusStop);
	}
	internal static uint L_GetDefaultDithering()
	{
		return Leadtools.Internal.LtKrnExports.L_GetDefaultDithering();
	}
	/// <summary>
	/// The only wrapper here that converts an argument: phFile is L_HFILE__** but the callee takes
	/// void**, so it is cast before forwarding. The pointer value is unchanged, and it points at
	/// storage for the L_HFILE__* type that the I/O wrappers accept.
	/// </summary>
	internal static unsafe int L_StartRedirectToBuffer(void** ppHandle, L_HFILE__** phFile, uint uFlags, byte* pBuffer, uint dwBufferSize)
	{
		return Leadtools.Internal.LtKrnExports.L_StartRedirectToBuffer(ppHandle, (void**)phFile, uFlags, pBuffer, dwBufferSize);
	}
}
