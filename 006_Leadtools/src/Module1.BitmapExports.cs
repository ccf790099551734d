internal partial class Module1
{
    /// <summary>
    /// Like every wrapper here, this passes its arguments to LtKrnExports in the same order and
    /// returns the result unchanged; ppBuffer and pBufferSize are addresses, so they must stay
    /// valid, and stay fixed if they point into managed memory, until the call returns.
    /// </summary>
    internal static unsafe int L_StopRedirectToBuffer(void* pvData, byte** ppBuffer, uint* pBufferSize)
    {
        return Leadtools.Internal.LtKrnExports.L_StopRedirectToBuffer(pvData, ppBuffer, pBufferSize);
    }

    /// <summary>
    /// Nothing is checked before forwarding, so a null or stale pBitmap reaches the native side
    /// untouched and the native int result comes back as-is.
    /// </summary>
    internal static unsafe int L_UpdateBitmapSize(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_UpdateBitmapSize(pBitmap);
    }

    /// <summary>
    /// ppMatchTable is a uint**, so the caller passes the address of a uint* variable; pbGenerated
    /// is an int* rather than a bool*, matching the native int-based signature.
    /// </summary>
    internal static unsafe int L_CreateBitmapListOptPal(HBITMAPLIST__* hList, tagRGBQUAD* pPalette, uint* puColors, uint** ppMatchTable, int* pbGenerated)
    {
        return Leadtools.Internal.LtKrnExports.L_CreateBitmapListOptPal(hList, pPalette, puColors, ppMatchTable, pbGenerated);
    }

    /// <summary>
    /// The returned uint has the same type as the dwIndex taken by L_TlsSetValue, L_TlsGetValue and
    /// L_TlsFree; no check is made on it here.
    /// </summary>
    internal static uint L_TlsAlloc()
    {
        return Leadtools.Internal.LtKrnExports.L_TlsAlloc();
    }

    internal static unsafe int L_TlsSetValue(uint dwIndex, void* pValue)
    {
        return Leadtools.Internal.LtKrnExports.L_TlsSetValue(dwIndex, pValue);
    }

    /// <summary>
    /// The void* result is neither dereferenced nor converted here, so interpreting it is left
    /// entirely to the caller.
    /// </summary>
    internal static unsafe void* L_TlsGetValue(uint dwIndex)
    {
        return Leadtools.Internal.LtKrnExports.L_TlsGetValue(dwIndex);
    }

    internal static int L_TlsFree(uint dwIndex)
    {
        return Leadtools.Internal.LtKrnExports.L_TlsFree(dwIndex);
    }

    /// <summary>
    /// pRgn is an untyped void*, so the compiler does not tie it to any particular region type; the
    /// caller decides what it points to.
    /// </summary>
    internal static unsafe int L_DeleteLeadRgn(void* pRgn)
    {
        return Leadtools.Internal.LtKrnExports.L_DeleteLeadRgn(pRgn);
    }

    /// <summary>
    /// nWidth and nHeight are signed and forwarded as given, so any handling of zero or negative
    /// sizes happens on the native side.
    /// </summary>
    internal static unsafe int L_KrnSizeBitmapRgn(_BITMAPHANDLE* pBitmap, int nWidth, int nHeight)
    {
        return Leadtools.Internal.LtKrnExports.L_KrnSizeBitmapRgn(pBitmap, nWidth, nHeight);
    }

    /// <summary>
    /// L_GetDisDispatch and L_SetDisDispatch take the same untyped void* and return an int, while
    /// L_ResetDisDispatch takes nothing and returns nothing.
    /// </summary>
    internal static unsafe int L_GetDisDispatch(void* pDispatchPtr)
    {
        return Leadtools.Internal.LtKrnExports.L_GetDisDispatch(pDispatchPtr);
    }

    internal static unsafe int L_SetDisDispatch(void* pDispatchPtr)
    {
        return Leadtools.Internal.LtKrnExports.L_SetDisDispatch(pDispatchPtr);
    }

    /// <summary>
    /// With a void return there is no result for the caller to check.
    /// </summary>
    internal static void L_ResetDisDispatch()
    {
        Leadtools.Internal.LtKrnExports.L_ResetDisDispatch();
    }

    /// <summary>
    /// The row pointer, bytes per line and bit depth are forwarded unchanged; uAlpha is a 16-bit
    /// ushort, so values from 0 to 65535 fit.
    /// </summary>
    internal static unsafe void L_SetRowAlphaValues(int nBitsPerPixel, byte* pRow, uint uBytesPerLine, ushort uAlpha)
    {
        Leadtools.Internal.LtKrnExports.L_SetRowAlphaValues(nBitsPerPixel, pRow, uBytesPerLine, uAlpha);
    }

    /// <summary>
    /// Same parameters as L_SetRowAlphaValues minus the alpha value; the void return means no
    /// result is visible at this layer.
    /// </summary>
    internal static unsafe void L_ConvertToPremultipliedAlpha(int nBitsPerPixel, byte* pRow, uint uBytesPerLine)
    {
        Leadtools.Internal.LtKrnExports.L_ConvertToPremultipliedAlpha(nBitsPerPixel, pRow, uBytesPerLine);
    }

    /// <summary>
    /// Same shape and void return as L_ConvertToPremultipliedAlpha.
    /// </summary>
    internal static unsafe void L_ConvertFromPremultipliedAlpha(int nBitsPerPixel, byte* pRow, uint uBytesPerLine)
    {
        Leadtools.Internal.LtKrnExports.L_ConvertFromPremultipliedAlpha(nBitsPerPixel, pRow, uBytesPerLine);
    }

    /// <summary>
    /// Returns nothing and has the same signature as L_ReleaseBitmap.
    /// </summary>
    internal static unsafe void L_AccessBitmap(_BITMAPHANDLE* pBitmap)
    {
        Leadtools.Internal.LtKrnExports.L_AccessBitmap(pBitmap);
    }

    /// <summary>
    /// uMemory is a uint passed unchanged; the same parameter type appears in L_CopyBitmap2,
    /// L_CopyBitmapRect2, L_CreateBitmap and L_SetDefaultMemoryType.
    /// </summary>
    internal static unsafe int L_AllocateBitmap(_BITMAPHANDLE* pBitmap, uint uMemory)
    {
        return Leadtools.Internal.LtKrnExports.L_AllocateBitmap(pBitmap, uMemory);
    }

    /// <summary>
    /// nHeight is a signed int here, while L_CreateBitmap takes uHeight as uint, so moving a value
    /// between the two needs an explicit cast in C#.
    /// </summary>
    internal static unsafe int L_ChangeBitmapHeight(_BITMAPHANDLE* pBitmap, int nHeight)
    {
        return Leadtools.Internal.LtKrnExports.L_ChangeBitmapHeight(pBitmap, nHeight);
    }

    /// <summary>
    /// Destination comes before source, and ViewPerspective is an int here while L_CreateBitmap
    /// takes uViewPerspective as uint; uStructSize is whatever the caller supplies, as the wrapper
    /// computes nothing.
    /// </summary>
    internal static unsafe int L_ChangeBitmapViewPerspective(_BITMAPHANDLE* pDstBitmap, _BITMAPHANDLE* pSrcBitmap, uint uStructSize, int ViewPerspective)
    {
        return Leadtools.Internal.LtKrnExports.L_ChangeBitmapViewPerspective(pDstBitmap, pSrcBitmap, uStructSize, ViewPerspective);
    }

    /// <summary>
    /// hDIB is an untyped void* forwarded without conversion.
    /// </summary>
    internal static unsafe int L_ChangeFromDIB(_BITMAPHANDLE* pBitmap, uint uStructSize, void* hDIB)
    {
        return Leadtools.Internal.LtKrnExports.L_ChangeFromDIB(pBitmap, uStructSize, hDIB);
    }

    /// <summary>
    /// The void* result is returned as-is; a null result stays null, and since the wrapper does not
    /// test it, the caller must.
    /// </summary>
    internal static unsafe void* L_ChangeToDIB(_BITMAPHANDLE* pBitmap, uint uType)
    {
        return Leadtools.Internal.LtKrnExports.L_ChangeToDIB(pBitmap, uType);
    }

    internal static unsafe int L_ClearBitmap(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_ClearBitmap(pBitmap);
    }

    internal static unsafe int L_ClearNegativePixels(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_ClearNegativePixels(pBitmap);
    }

    /// <summary>
    /// Both a tagRGBQUAD* array and an HPALETTE__* handle are forwarded with uColors; the wrapper
    /// neither chooses between them nor checks uColors against the array length.
    /// </summary>
    internal static unsafe int L_ColorResBitmapList(HBITMAPLIST__* hList, int nBitsPerPixel, uint uFlags, tagRGBQUAD* pPalette, HPALETTE__* hPalette, uint uColors)
    {
        return Leadtools.Internal.LtKrnExports.L_ColorResBitmapList(hList, nBitsPerPixel, uFlags, pPalette, hPalette, uColors);
    }

    /// <summary>
    /// nCol and nWidth are int here, whereas L_ExpandRow takes nCol as uint; pRunBuffer is a
    /// ushort*, so each element is 16 bits.
    /// </summary>
    internal static unsafe int L_CompressRow(ushort* pRunBuffer, byte* pBuffer, int nCol, int nWidth)
    {
        return Leadtools.Internal.LtKrnExports.L_CompressRow(pRunBuffer, pBuffer, nCol, nWidth);
    }

    /// <summary>
    /// Width and row count are uint here, unlike the int width in L_CompressRow.
    /// </summary>
    internal static unsafe int L_CompressRows(ushort* pRunBuffer, byte* pBuffer, uint nWidth, uint nRows)
    {
        return Leadtools.Internal.LtKrnExports.L_CompressRows(pRunBuffer, pBuffer, nWidth, nRows);
    }

    /// <summary>
    /// There is one buffer pointer and no separate destination buffer; either palette pointer may
    /// be null at this layer, since nothing is checked before forwarding.
    /// </summary>
    internal static unsafe int L_ConvertBuffer(byte* pBuffer, int nWidth, int nBitsPerPixelSrc, int nBitsPerPixelDst, int nOrderSrc, int nOrderDst, tagRGBQUAD* pPaletteSrc, tagRGBQUAD* pPaletteDst)
    {
        return Leadtools.Internal.LtKrnExports.L_ConvertBuffer(pBuffer, nWidth, nBitsPerPixelSrc, nBitsPerPixelDst, nOrderSrc, nOrderDst, pPaletteSrc, pPaletteDst);
    }

    /// <summary>
    /// Extends L_ConvertBuffer's parameter list with uFlags and a bit pair; uLowBit and uHighBit
    /// are declared as signed ints.
    /// </summary>
    internal static unsafe int L_ConvertBufferExt(byte* pBuffer, int nWidth, int nBitsPerPixelSrc, int nBitsPerPixelDst, int nOrderSrc, int nOrderDst, tagRGBQUAD* pPaletteSrc, tagRGBQUAD* pPaletteDst, uint uFlags, int uLowBit, int uHighBit)
    {
        return Leadtools.Internal.LtKrnExports.L_ConvertBufferExt(pBuffer, nWidth, nBitsPerPixelSrc, nBitsPerPixelDst, nOrderSrc, nOrderDst, pPaletteSrc, pPaletteDst, uFlags, uLowBit, uHighBit);
    }

    /// <summary>
    /// The tagBITMAPINFO and the pixel bytes arrive through separate pointers, so they can live in
    /// different buffers.
    /// </summary>
    internal static unsafe int L_ConvertFromDIB(_BITMAPHANDLE* pBitmap, uint uStructSize, tagBITMAPINFO* pInfo, byte* pBits)
    {
        return Leadtools.Internal.LtKrnExports.L_ConvertFromDIB(pBitmap, uStructSize, pInfo, pBits);
    }

    internal static unsafe void* L_ConvertToDIB(_BITMAPHANDLE* pBitmap, uint uType)
    {
        return Leadtools.Internal.LtKrnExports.L_ConvertToDIB(pBitmap, uType);
    }

    /// <summary>
    /// Destination comes first and source second; both are _BITMAPHANDLE*, so swapping them still
    /// compiles.
    /// </summary>
    internal static unsafe int L_CopyBitmap(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint uStructSize)
    {
        return Leadtools.Internal.LtKrnExports.L_CopyBitmap(pBitmapDst, pBitmapSrc, uStructSize);
    }

    /// <summary>
    /// Same argument order as L_CopyBitmap, with uMemory appended.
    /// </summary>
    internal static unsafe int L_CopyBitmap2(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint uStructSize, uint uMemory)
    {
        return Leadtools.Internal.LtKrnExports.L_CopyBitmap2(pBitmapDst, pBitmapSrc, uStructSize, uMemory);
    }

    /// <summary>
    /// Destination first, source second, and unlike L_CopyBitmap there is no uStructSize.
    /// </summary>
    internal static unsafe int L_CopyBitmapData(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc)
    {
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapData(pBitmapDst, pBitmapSrc);
    }

    internal static unsafe int L_CopyBitmapHandle(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint uStructSize)
    {
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapHandle(pBitmapDst, pBitmapSrc, uStructSize);
    }

    internal static unsafe int L_CopyBitmapListItems(HBITMAPLIST__** phList, HBITMAPLIST__* hList, uint uIndex, uint uCount)
    {
        // phList is cast from HBITMAPLIST__** to void** because the LtKrnExports entry point takes
        // void**; the cast only reinterprets the pointer type and leaves the address unchanged.
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapListItems((void**)phList, hList, uIndex, uCount);
    }

    /// <summary>
    /// nCol and nRow are signed while uWidth and uHeight are unsigned, so an unchecked cast of a
    /// width of -1 arrives as 4294967295.
    /// </summary>
    internal static unsafe int L_CopyBitmapRect(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint uStructSize, int nCol, int nRow, uint uWidth, uint uHeight)
    {
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapRect(pBitmapDst, pBitmapSrc, uStructSize, nCol, nRow, uWidth, uHeight);
    }

    /// <summary>
    /// Same as L_CopyBitmapRect with uMemory appended.
    /// </summary>
    internal static unsafe int L_CopyBitmapRect2(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint uStructSize, int nCol, int nRow, uint uWidth, uint uHeight, uint uMemory)
    {
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapRect2(pBitmapDst, pBitmapSrc, uStructSize, nCol, nRow, uWidth, uHeight, uMemory);
    }

    /// <summary>
    /// Eleven arguments are forwarded in order; dwSize is not checked here against uWidth, uHeight
    /// or uBitsPerPixel.
    /// </summary>
    internal static unsafe int L_CreateBitmap(_BITMAPHANDLE* pBitmap, uint uStructSize, uint uMemory, uint uWidth, uint uHeight, uint uBitsPerPixel, uint uOrder, tagRGBQUAD* pPalette, uint uViewPerspective, byte* pData, uint dwSize)
    {
        return Leadtools.Internal.LtKrnExports.L_CreateBitmap(pBitmap, uStructSize, uMemory, uWidth, uHeight, uBitsPerPixel, uOrder, pPalette, uViewPerspective, pData, dwSize);
    }

    /// <summary>
    /// The HBITMAPLIST__* the caller receives through phList is the type the other list wrappers
    /// take as hList; the cast to void** is the same reinterpretation as in L_CopyBitmapListItems.
    /// </summary>
    internal static unsafe int L_CreateBitmapList(HBITMAPLIST__** phList)
    {
        return Leadtools.Internal.LtKrnExports.L_CreateBitmapList((void**)phList);
    }

    /// <summary>
    /// The returned uint* has the type taken by L_SetUserMatchTable and L_FreeUserMatchTable.
    /// </summary>
    internal static unsafe uint* L_CreateUserMatchTable(tagRGBQUAD* pPalette, uint uColors)
    {
        return Leadtools.Internal.LtKrnExports.L_CreateUserMatchTable(pPalette, uColors);
    }

    internal static int L_DefaultDithering(uint uMethod)
    {
        return Leadtools.Internal.LtKrnExports.L_DefaultDithering(uMethod);
    }

    /// <summary>
    /// uIndex and uCount are unsigned, so an unchecked cast of -1 becomes 4294967295 rather than a
    /// negative count.
    /// </summary>
    internal static unsafe int L_DeleteBitmapListItems(HBITMAPLIST__* hList, uint uIndex, uint uCount)
    {
        return Leadtools.Internal.LtKrnExports.L_DeleteBitmapListItems(hList, uIndex, uCount);
    }

    internal static unsafe int L_DestroyBitmapList(HBITMAPLIST__* hList)
    {
        return Leadtools.Internal.LtKrnExports.L_DestroyBitmapList(hList);
    }

    /// <summary>
    /// The wrapper keeps no state, so any required ordering relative to L_StartDithering and
    /// L_StopDithering is not enforced here.
    /// </summary>
    internal static unsafe int L_DitherLine(_BITMAPHANDLE* pBitmap, byte* pBufferSrc, byte* pBufferDst)
    {
        return Leadtools.Internal.LtKrnExports.L_DitherLine(pBitmap, pBufferSrc, pBufferDst);
    }

    internal static unsafe int L_CopyBitmapPalette(_BITMAPHANDLE* pDstBitmap, _BITMAPHANDLE* pSrcBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapPalette(pDstBitmap, pSrcBitmap);
    }

    internal static unsafe HPALETTE__* L_DupBitmapPalette(_BITMAPHANDLE* pBitmap)
    {
        // The LtKrnExports result is cast to HPALETTE__*; only the pointer type changes, so a null
        // result stays null.
        return (HPALETTE__*)Leadtools.Internal.LtKrnExports.L_DupBitmapPalette(pBitmap);
    }

    internal static unsafe HPALETTE__* L_DupPalette(HPALETTE__* hPalette)
    {
        // Same result cast as L_DupBitmapPalette; the hPalette argument itself is forwarded
        // uncast.
        return (HPALETTE__*)Leadtools.Internal.LtKrnExports.L_DupPalette(hPalette);
    }

    /// <summary>
    /// nCol is uint here but int in L_CompressRow; an unchecked cast of a column of -2 yields
    /// 4294967294.
    /// </summary>
    internal static unsafe int L_ExpandRow(ushort* pRunBuffer, byte* pBuffer, uint nCol, int nWidth)
    {
        return Leadtools.Internal.LtKrnExports.L_ExpandRow(pRunBuffer, pBuffer, nCol, nWidth);
    }

    /// <summary>
    /// Same parameter types as L_CompressRows.
    /// </summary>
    internal static unsafe int L_ExpandRows(ushort* pRun, byte* pBuffer, uint nWidth, uint nRows)
    {
        return Leadtools.Internal.LtKrnExports.L_ExpandRows(pRun, pBuffer, nWidth, nRows);
    }

    /// <summary>
    /// crFill is a 32-bit uint forwarded unchanged; how its bits are packed is decided by the
    /// native side.
    /// </summary>
    internal static unsafe int L_FillBitmap(_BITMAPHANDLE* pBitmap, uint crFill)
    {
        return Leadtools.Internal.LtKrnExports.L_FillBitmap(pBitmap, crFill);
    }

    internal static unsafe int L_FlipBitmap(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_FlipBitmap(pBitmap);
    }

    /// <summary>
    /// No result comes back, so a caller cannot tell at this layer whether the call succeeded.
    /// </summary>
    internal static unsafe void L_FreeBitmap(_BITMAPHANDLE* pBitmap)
    {
        Leadtools.Internal.LtKrnExports.L_FreeBitmap(pBitmap);
    }

    /// <summary>
    /// pTable is passed by value, so the caller's own variable keeps its old address after this
    /// returns.
    /// </summary>
    internal static unsafe int L_FreeUserMatchTable(uint* pTable)
    {
        return Leadtools.Internal.LtKrnExports.L_FreeUserMatchTable(pTable);
    }

    /// <summary>
    /// nIndex and nCount are signed; the wrapper does not check that pPalette has room for nCount
    /// entries.
    /// </summary>
    internal static unsafe int L_GetBitmapColors(_BITMAPHANDLE* pBitmap, int nIndex, int nCount, tagRGBQUAD* pPalette)
    {
        return Leadtools.Internal.LtKrnExports.L_GetBitmapColors(pBitmap, nIndex, nCount, pPalette);
    }

    /// <summary>
    /// The count arrives through puCount, while the return value is the separate native int result.
    /// </summary>
    internal static unsafe int L_GetBitmapListCount(HBITMAPLIST__* hList, uint* puCount)
    {
        return Leadtools.Internal.LtKrnExports.L_GetBitmapListCount(hList, puCount);
    }

    /// <summary>
    /// uIndex is unsigned, and uStructSize comes from the caller rather than being computed here.
    /// </summary>
    internal static unsafe int L_GetBitmapListItem(HBITMAPLIST__* hList, uint uIndex, _BITMAPHANDLE* pBitmap, uint uStructSize)
    {
        return Leadtools.Internal.LtKrnExports.L_GetBitmapListItem(hList, uIndex, pBitmap, uStructSize);
    }

    /// <summary>
    /// nRow is signed and uBytes unsigned; uBytes is not compared with the real size of pBuffer.
    /// </summary>
    internal static unsafe int L_GetBitmapRow(_BITMAPHANDLE* pBitmap, byte* pBuffer, int nRow, uint uBytes)
    {
        return Leadtools.Internal.LtKrnExports.L_GetBitmapRow(pBitmap, pBuffer, nRow, uBytes);
    }

    /// <summary>
    /// Same as L_GetBitmapRow with a signed nCol added.
    /// </summary>
    internal static unsafe int L_GetBitmapRowCol(_BITMAPHANDLE* pBitmap, byte* pBuffer, int nRow, int nCol, uint uBytes)
    {
        return Leadtools.Internal.LtKrnExports.L_GetBitmapRowCol(pBitmap, pBuffer, nRow, nCol, uBytes);
    }

    /// <summary>
    /// Takes a byte work buffer and a ushort run buffer, with signed nRow and nCol and an unsigned
    /// uWidth.
    /// </summary>
    internal static unsafe int L_GetBitmapRowColCompressed(_BITMAPHANDLE* pBitmap, byte* pWorkBuffer, ushort* pRunBuffer, int nRow, int nCol, uint uWidth)
    {
        return Leadtools.Internal.LtKrnExports.L_GetBitmapRowColCompressed(pBitmap, pWorkBuffer, pRunBuffer, nRow, nCol, uWidth);
    }

    /// <summary>
    /// Unlike the RowCol variant, nRow and nLines are unsigned here.
    /// </summary>
    internal static unsafe int L_GetBitmapRowCompressed(_BITMAPHANDLE* pBitmap, byte* pWorkBuffer, ushort* pRunBuffer, uint nRow, uint nLines)
    {
        return Leadtools.Internal.LtKrnExports.L_GetBitmapRowCompressed(pBitmap, pWorkBuffer, pRunBuffer, nRow, nLines);
    }

    /// <summary>
    /// The palette array is not sized by the wrapper; that depends on nBitsPerPixel and is up to
    /// the caller.
    /// </summary>
    internal static unsafe int L_GetFixedPalette(tagRGBQUAD* pPalette, int nBitsPerPixel)
    {
        return Leadtools.Internal.LtKrnExports.L_GetFixedPalette(pPalette, nBitsPerPixel);
    }

    /// <summary>
    /// Returns a uint value directly instead of an int result plus an out-pointer, so there is no
    /// separate error value at this layer.
    /// </summary>
    internal static unsafe uint L_GetPixelColor(_BITMAPHANDLE* pBitmap, int nRow, int nCol)
    {
        return Leadtools.Internal.LtKrnExports.L_GetPixelColor(pBitmap, nRow, nCol);
    }

    /// <summary>
    /// nMinVal and nMaxVal are 64-bit C# longs, input pixels are 32-bit and output pixels are
    /// 16-bit; there is no return value.
    /// </summary>
    internal static unsafe void L_Gray32To16(int nWidth, uint* pInPixel, ushort* pOutPixel, uint uMask16, int nShiftRight, long nMinVal, long nMaxVal)
    {
        Leadtools.Internal.LtKrnExports.L_Gray32To16(nWidth, pInPixel, pOutPixel, uMask16, nShiftRight, nMinVal, nMaxVal);
    }

    /// <summary>
    /// Same as L_Gray32To16 except that the output is byte*; the mask parameter keeps the name
    /// uMask16.
    /// </summary>
    internal static unsafe void L_Gray32To8(int nWidth, uint* pInPixel, byte* pOutPixel, uint uMask16, int nShiftRight, long nMinVal, long nMaxVal)
    {
        Leadtools.Internal.LtKrnExports.L_Gray32To8(nWidth, pInPixel, pOutPixel, uMask16, nShiftRight, nMinVal, nMaxVal);
    }

    internal static unsafe int L_GrayScaleBitmap(_BITMAPHANDLE* pBitmap, int nBitsPerPixel)
    {
        return Leadtools.Internal.LtKrnExports.L_GrayScaleBitmap(pBitmap, nBitsPerPixel);
    }

    /// <summary>
    /// Width, height and bits per pixel are signed here, unlike the uint values L_CreateBitmap
    /// takes.
    /// </summary>
    internal static unsafe int L_InitBitmap(_BITMAPHANDLE* pBitmap, uint uStructSize, int nWidth, int nHeight, int nBitsPerPixel)
    {
        return Leadtools.Internal.LtKrnExports.L_InitBitmap(pBitmap, uStructSize, nWidth, nHeight, nBitsPerPixel);
    }

    internal static unsafe int L_InsertBitmapListItem(HBITMAPLIST__* hList, uint uIndex, _BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_InsertBitmapListItem(hList, uIndex, pBitmap);
    }

    /// <summary>
    /// The int result is not converted to bool here, so callers compare it themselves.
    /// </summary>
    internal static unsafe int L_IsGrayScaleBitmap(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_IsGrayScaleBitmap(pBitmap);
    }

    internal static int L_IsSupportLocked(uint uType)
    {
        return Leadtools.Internal.LtKrnExports.L_IsSupportLocked(uType);
    }

    /// <summary>
    /// px and py are passed as pointers rather than values, so the native side can read and write
    /// them.
    /// </summary>
    internal static unsafe int L_PointFromBitmap(_BITMAPHANDLE* pBitmap, int ViewPerspective, int* px, int* py)
    {
        return Leadtools.Internal.LtKrnExports.L_PointFromBitmap(pBitmap, ViewPerspective, px, py);
    }

    /// <summary>
    /// Same pointer-based coordinates as L_PointFromBitmap.
    /// </summary>
    internal static unsafe int L_PointToBitmap(_BITMAPHANDLE* pBitmap, int ViewPerspective, int* px, int* py)
    {
        return Leadtools.Internal.LtKrnExports.L_PointToBitmap(pBitmap, ViewPerspective, px, py);
    }

    internal static unsafe int L_PutBitmapColors(_BITMAPHANDLE* pBitmap, int nIndex, int nCount, tagRGBQUAD* pPalette)
    {
        return Leadtools.Internal.LtKrnExports.L_PutBitmapColors(pBitmap, nIndex, nCount, pPalette);
    }

    internal static unsafe int L_PutBitmapRow(_BITMAPHANDLE* pBitmap, byte* pBuffer, int nRow, uint uBytes)
    {
        return Leadtools.Internal.LtKrnExports.L_PutBitmapRow(pBitmap, pBuffer, nRow, uBytes);
    }

    internal static unsafe int L_PutBitmapRowCol(_BITMAPHANDLE* pBitmap, byte* pBuffer, int nRow, int nCol, uint uBytes)
    {
        return Leadtools.Internal.LtKrnExports.L_PutBitmapRowCol(pBitmap, pBuffer, nRow, nCol, uBytes);
    }

    internal static unsafe int L_PutBitmapRowColCompressed(_BITMAPHANDLE* pBitmap, byte* pWorkBuffer, ushort* pRunBuffer, int nRow, int nCol, uint uWidth)
    {
        return Leadtools.Internal.LtKrnExports.L_PutBitmapRowColCompressed(pBitmap, pWorkBuffer, pRunBuffer, nRow, nCol, uWidth);
    }

    internal static unsafe int L_PutBitmapRowCompressed(_BITMAPHANDLE* pBitmap, byte* pWorkBuffer, ushort* pRunBuffer, uint nRow, uint nLines)
    {
        return Leadtools.Internal.LtKrnExports.L_PutBitmapRowCompressed(pBitmap, pWorkBuffer, pRunBuffer, nRow, nLines);
    }

    internal static unsafe int L_PutPixelColor(_BITMAPHANDLE* pBitmap, int nRow, int nCol, uint crColor)
    {
        return Leadtools.Internal.LtKrnExports.L_PutPixelColor(pBitmap, nRow, nCol, crColor);
    }

    /// <summary>
    /// The tagRECT is passed by pointer, not copied by value.
    /// </summary>
    internal static unsafe int L_RectFromBitmap(_BITMAPHANDLE* pBitmap, int ViewPerspective, tagRECT* lprc)
    {
        return Leadtools.Internal.LtKrnExports.L_RectFromBitmap(pBitmap, ViewPerspective, lprc);
    }

    internal static unsafe int L_RectToBitmap(_BITMAPHANDLE* pBitmap, int nViewPerspective, tagRECT* lprc)
    {
        return Leadtools.Internal.LtKrnExports.L_RectToBitmap(pBitmap, nViewPerspective, lprc);
    }

    /// <summary>
    /// Void return and the same signature as L_AccessBitmap.
    /// </summary>
    internal static unsafe void L_ReleaseBitmap(_BITMAPHANDLE* pBitmap)
    {
        Leadtools.Internal.LtKrnExports.L_ReleaseBitmap(pBitmap);
    }

    internal static unsafe int L_RemoveBitmapListItem(HBITMAPLIST__* hList, uint uIndex, _BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_RemoveBitmapListItem(hList, uIndex, pBitmap);
    }

    /// <summary>
    /// pNewBitmap precedes pOldBitmap; both are _BITMAPHANDLE*, so swapping them still compiles.
    /// </summary>
    internal static unsafe int L_ReplaceBitmapListItem(HBITMAPLIST__* hList, uint uIndex, _BITMAPHANDLE* pNewBitmap, _BITMAPHANDLE* pOldBitmap, uint uStructSize)
    {
        return Leadtools.Internal.LtKrnExports.L_ReplaceBitmapListItem(hList, uIndex, pNewBitmap, pOldBitmap, uStructSize);
    }

    /// <summary>
    /// pResizeData is the same void* type that L_StartResize writes through ppResizeData.
    /// </summary>
    internal static unsafe int L_Resize(byte* pBuffer, int nRow, int nBitsPerPixel, int* pXSize, int* pYSize, void* pResizeData)
    {
        return Leadtools.Internal.LtKrnExports.L_Resize(pBuffer, nRow, nBitsPerPixel, pXSize, pYSize, pResizeData);
    }

    /// <summary>
    /// Source comes first and destination second, the reverse of L_CopyBitmap's order.
    /// </summary>
    internal static unsafe int L_ResizeBitmap(_BITMAPHANDLE* pBitmapSrc, _BITMAPHANDLE* pDestBitmap, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_ResizeBitmap(pBitmapSrc, pDestBitmap, uFlags);
    }

    internal static unsafe int L_ReverseBitmap(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_ReverseBitmap(pBitmap);
    }

    /// <summary>
    /// nAngle is a signed int and crFill a 32-bit uint, both forwarded unchanged.
    /// </summary>
    internal static unsafe int L_RotateBitmap(_BITMAPHANDLE* pBitmap, int nAngle, uint uFlags, uint crFill)
    {
        return Leadtools.Internal.LtKrnExports.L_RotateBitmap(pBitmap, nAngle, uFlags, crFill);
    }

    internal static unsafe int L_RotateBitmapViewPerspective(_BITMAPHANDLE* pBitmap, int nAngle)
    {
        return Leadtools.Internal.LtKrnExports.L_RotateBitmapViewPerspective(pBitmap, nAngle);
    }

    /// <summary>
    /// pData and dwSize are forwarded together without any check against the bitmap.
    /// </summary>
    internal static unsafe int L_SetBitmapDataPointer(_BITMAPHANDLE* pBitmap, byte* pData, uint dwSize)
    {
        return Leadtools.Internal.LtKrnExports.L_SetBitmapDataPointer(pBitmap, pData, dwSize);
    }

    internal static unsafe int L_SetBitmapListItem(HBITMAPLIST__* hList, uint uIndex, _BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_SetBitmapListItem(hList, uIndex, pBitmap);
    }

    internal static unsafe uint* L_SetUserMatchTable(uint* pTable)
    {
        return Leadtools.Internal.LtKrnExports.L_SetUserMatchTable(pTable);
    }

    /// <summary>
    /// Signed width and height plus uFlags are forwarded unchanged.
    /// </summary>
    internal static unsafe int L_SizeBitmap(_BITMAPHANDLE* pBitmap, int nWidth, int nHeight, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_SizeBitmap(pBitmap, nWidth, nHeight, uFlags);
    }

    internal static unsafe int L_StartDithering(_BITMAPHANDLE* pBitmap, tagRGBQUAD* pPalette, uint uColors)
    {
        return Leadtools.Internal.LtKrnExports.L_StartDithering(pBitmap, pPalette, uColors);
    }

    /// <summary>
    /// ppResizeData is a void**, so the caller passes the address of a void* variable; that void*
    /// type is what L_Resize, L_GetResizedRowCol, L_StopResize and L_StopResizeBitmap take.
    /// </summary>
    internal static unsafe int L_StartResize(int nOldWidth, int nOldHeight, int nNewWidth, int nNewHeight, void** ppResizeData)
    {
        return Leadtools.Internal.LtKrnExports.L_StartResize(nOldWidth, nOldHeight, nNewWidth, nNewHeight, ppResizeData);
    }

    internal static unsafe int L_StopDithering(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_StopDithering(pBitmap);
    }

    internal static unsafe int L_StopResize(void* pResizeData)
    {
        return Leadtools.Internal.LtKrnExports.L_StopResize(pResizeData);
    }

    /// <summary>
    /// Destination precedes source, and the result is a uint value rather than an int result.
    /// </summary>
    internal static unsafe uint L_TranslateBitmapColor(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint crColor)
    {
        return Leadtools.Internal.LtKrnExports.L_TranslateBitmapColor(pBitmapDst, pBitmapSrc, crColor);
    }

    internal static unsafe int L_ToggleBitmapCompression(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_ToggleBitmapCompression(pBitmap);
    }

    /// <summary>
    /// Signed column and row with unsigned width and height, the same mix as in L_CopyBitmapRect.
    /// </summary>
    internal static unsafe int L_TrimBitmap(_BITMAPHANDLE* pBitmap, int nCol, int nRow, uint uWidth, uint uHeight)
    {
        return Leadtools.Internal.LtKrnExports.L_TrimBitmap(pBitmap, nCol, nRow, uWidth, uHeight);
    }

    /// <summary>
    /// In C#, char* points to 16-bit UTF-16 code units; the void return gives no result.
    /// </summary>
    internal static unsafe void L_UnlockSupport(uint uType, char* pKey)
    {
        Leadtools.Internal.LtKrnExports.L_UnlockSupport(uType, pKey);
    }

    internal static int L_KernelHasExpired()
    {
        return Leadtools.Internal.LtKrnExports.L_KernelHasExpired();
    }

    internal static unsafe int L_FlipBitmapViewPerspective(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_FlipBitmapViewPerspective(pBitmap);
    }

    internal static unsafe int L_ReverseBitmapViewPerspective(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_ReverseBitmapViewPerspective(pBitmap);
    }

    internal static unsafe int L_GetResizedRowCol(void* pResizeData, byte* pBuffer, int nRow, int nCol, uint uBytes)
    {
        return Leadtools.Internal.LtKrnExports.L_GetResizedRowCol(pResizeData, pBuffer, nRow, nCol, uBytes);
    }

    internal static unsafe int L_StopResizeBitmap(void* pResizeData)
    {
        return Leadtools.Internal.LtKrnExports.L_StopResizeBitmap(pResizeData);
    }

    /// <summary>
    /// The void** cast works the same way as in L_CopyBitmapListItems.
    /// </summary>
    internal static unsafe int L_MoveBitmapListItems(HBITMAPLIST__** phList, HBITMAPLIST__* hList, uint uIndex, uint uCount)
    {
        return Leadtools.Internal.LtKrnExports.L_MoveBitmapListItems((void**)phList, hList, uIndex, uCount);
    }

    internal static unsafe int L_ChangeBitmapCompression(_BITMAPHANDLE* pBitmap, int nComp)
    {
        return Leadtools.Internal.LtKrnExports.L_ChangeBitmapCompression(pBitmap, nComp);
    }

    /// <summary>
    /// pData is an untyped void*, and uBytes is not checked against its size.
    /// </summary>
    internal static unsafe int L_GetPixelData(_BITMAPHANDLE* pBitmap, void* pData, int nRow, int nCol, uint uBytes)
    {
        return Leadtools.Internal.LtKrnExports.L_GetPixelData(pBitmap, pData, nRow, nCol, uBytes);
    }

    internal static unsafe int L_PutPixelData(_BITMAPHANDLE* pBitmap, void* pData, int nRow, int nCol, uint uBytes)
    {
        return Leadtools.Internal.LtKrnExports.L_PutPixelData(pBitmap, pData, nRow, nCol, uBytes);
    }

    /// <summary>
    /// The setter takes the value itself, while L_GetDefaultMemoryType returns it through puMemory.
    /// </summary>
    internal static int L_SetDefaultMemoryType(uint uMemory)
    {
        return Leadtools.Internal.LtKrnExports.L_SetDefaultMemoryType(uMemory);
    }

    internal static unsafe int L_GetDefaultMemoryType(uint* puMemory)
    {
        return Leadtools.Internal.LtKrnExports.L_GetDefaultMemoryType(puMemory);
    }

    /// <summary>
    /// L_GetMemoryThresholds mirrors the first five parameters as int* and has no uFlags
    /// counterpart.
    /// </summary>
    internal static int L_SetMemoryThresholds(int nTiledThreshold, int nMaxConvSize, int nTileSize, int nConvTiles, int nConvBuffers, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_SetMemoryThresholds(nTiledThreshold, nMaxConvSize, nTileSize, nConvTiles, nConvBuffers, uFlags);
    }

    internal static unsafe void L_GetMemoryThresholds(int* pnTiledThreshold, int* pnMaxConvSize, int* pnTileSize, int* pnConvTiles, int* pnConvBuffers)
    {
        Leadtools.Internal.LtKrnExports.L_GetMemoryThresholds(pnTiledThreshold, pnMaxConvSize, pnTileSize, pnConvTiles, pnConvBuffers);
    }

    /// <summary>
    /// uTileSize is a signed int, and int* in L_GetBitmapMemoryInfo, although the other counts are
    /// uint.
    /// </summary>
    internal static unsafe int L_SetBitmapMemoryInfo(_BITMAPHANDLE* pBitmap, uint uMemory, int uTileSize, uint uTotalTiles, uint uConvTiles, uint uMaxTileViews, uint uTileViews, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_SetBitmapMemoryInfo(pBitmap, uMemory, uTileSize, uTotalTiles, uConvTiles, uMaxTileViews, uTileViews, uFlags);
    }

    internal static unsafe int L_GetBitmapMemoryInfo(_BITMAPHANDLE* pBitmap, uint* puMemory, int* puTileSize, uint* puTotalTiles, uint* puConvTiles, uint* puMaxTileViews, uint* puTileViews)
    {
        return Leadtools.Internal.LtKrnExports.L_GetBitmapMemoryInfo(pBitmap, puMemory, puTileSize, puTotalTiles, puConvTiles, puMaxTileViews, puTileViews);
    }

    /// <summary>
    /// pszTempDir points to 16-bit UTF-16 chars and is forwarded unchanged.
    /// </summary>
    internal static unsafe int L_SetTempDirectory(char* pszTempDir)
    {
        return Leadtools.Internal.LtKrnExports.L_SetTempDirectory(pszTempDir);
    }

    /// <summary>
    /// uSize is forwarded unchanged, and the buffer size is not checked here.
    /// </summary>
    internal static unsafe int L_GetTempDirectory(char* pszTempDir, uint uSize)
    {
        return Leadtools.Internal.LtKrnExports.L_GetTempDirectory(pszTempDir, uSize);
    }
}
