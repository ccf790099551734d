internal unsafe partial class Module1
{
    /// <summary>
    /// Takes both bitmap pointers and uStructSize and passes them unchanged to LtDisExports. The
    /// int status comes back as is. No null or size checks happen in this layer, so invalid
    /// pointers reach native code directly.
    /// </summary>
    internal static int L_CreateMaskFromBitmapRgn(_BITMAPHANDLE* pBitmap, _BITMAPHANDLE* pMask, uint uStructSize)
    {
        return Leadtools.Internal.LtDisExports.L_CreateMaskFromBitmapRgn(pBitmap, pMask, uStructSize);
    }

    /// <summary>
    /// pOutPointCount and OutPoint are output pointers handed straight to the export. This wrapper
    /// neither sizes OutPoint nor reads the count back, so the caller must supply storage before
    /// the call.
    /// </summary>
    internal static int L_CurveToBezier(_CURVE* pCurve, int* pOutPointCount, tagPOINT* OutPoint)
    {
        return Leadtools.Internal.LtDisExports.L_CurveToBezier(pCurve, pOutPointCount, OutPoint);
    }

    /// <summary>
    /// Draws nothing itself. The device context, the region transform and uType reach the export
    /// unchanged, so their meaning and valid values are decided there, not here.
    /// </summary>
    internal static int L_FrameBitmapRgn(HDC__* hDC, _BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, uint uType)
    {
        return Leadtools.Internal.LtDisExports.L_FrameBitmapRgn(hDC, pBitmap, pXForm, uType);
    }

    /// <summary>
    /// crRgnColor is a packed colour value carried in a uint and forwarded without conversion. The
    /// argument order otherwise matches L_FrameBitmapRgn.
    /// </summary>
    internal static int L_ColorBitmapRgn(HDC__* hDC, _BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, uint crRgnColor)
    {
        return Leadtools.Internal.LtDisExports.L_ColorBitmapRgn(hDC, pBitmap, pXForm, crRgnColor);
    }

    /// <summary>
    /// This class has no fields, so every region operation in this group works only through the
    /// _BITMAPHANDLE pointer the caller passes in.
    /// </summary>
    internal static int L_FreeBitmapRgn(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtDisExports.L_FreeBitmapRgn(pBitmap);
    }

    /// <summary>
    /// The area is written through puArea. The int return carries only the export's status, so
    /// callers should check it before reading *puArea.
    /// </summary>
    internal static int L_GetBitmapRgnArea(_BITMAPHANDLE* pBitmap, uint* puArea)
    {
        return Leadtools.Internal.LtDisExports.L_GetBitmapRgnArea(pBitmap, puArea);
    }

    /// <summary>
    /// pRect is the only output path for the bounds. pXForm travels alongside it unchanged.
    /// </summary>
    internal static int L_GetBitmapRgnBounds(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect)
    {
        return Leadtools.Internal.LtDisExports.L_GetBitmapRgnBounds(pBitmap, pXForm, pRect);
    }

    /// <summary>
    /// Unlike the other region wrappers, this one retypes a pointer: HRGN__** is cast to void**
    /// because the export takes an untyped out-pointer. The cast changes no bits, so the handle
    /// written back is read through phRgn as an HRGN__*.
    /// </summary>
    internal static int L_GetBitmapRgnHandle(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, HRGN__** phRgn)
    {
        return Leadtools.Internal.LtDisExports.L_GetBitmapRgnHandle(pBitmap, pXForm, (void**)phRgn);
    }

    /// <summary>
    /// Takes nRow before nCol, and the export receives them in that order.
    /// </summary>
    internal static int L_IsPtInBitmapRgn(_BITMAPHANDLE* pBitmap, int nRow, int nCol)
    {
        return Leadtools.Internal.LtDisExports.L_IsPtInBitmapRgn(pBitmap, nRow, nCol);
    }

    /// <summary>
    /// Uses the same row-then-column order as L_IsPtInBitmapRgn. Both offsets are signed, so
    /// negative shifts pass through as is.
    /// </summary>
    internal static int L_OffsetBitmapRgn(_BITMAPHANDLE* pBitmap, int nRowOffset, int nColOffset)
    {
        return Leadtools.Internal.LtDisExports.L_OffsetBitmapRgn(pBitmap, nRowOffset, nColOffset);
    }

    /// <summary>
    /// uROP3 is a GDI ternary raster-operation code, forwarded untouched. The four rectangles go in
    /// this order: source, source clip, destination, destination clip. Other paint wrappers here
    /// keep the same order.
    /// </summary>
    internal static int L_PaintRgnDC(HDC__* hDC, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3)
    {
        return Leadtools.Internal.LtDisExports.L_PaintRgnDC(hDC, pBitmap, pSrc, pClipSrc, pDst, pClipDst, uROP3);
    }

    /// <summary>
    /// Extends the L_PaintRgnDC argument list with a caller-owned buffer plus nRow and nCount. This
    /// wrapper does not relate the buffer's length to either count.
    /// </summary>
    internal static int L_PaintRgnDCBuffer(HDC__* hDC, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3, byte* pBuffer, int nRow, int nCount)
    {
        return Leadtools.Internal.LtDisExports.L_PaintRgnDCBuffer(hDC, pBitmap, pSrc, pClipSrc, pDst, pClipDst, uROP3, pBuffer, nRow, nCount);
    }

    /// <summary>
    /// Every SetBitmapRgn* wrapper that takes uCombineMode passes it as the final argument. Keep
    /// that position when adding parameters.
    /// </summary>
    internal static int L_SetBitmapRgnColor(_BITMAPHANDLE* pBitmap, uint crColor, uint uCombineMode)
    {
        return Leadtools.Internal.LtDisExports.L_SetBitmapRgnColor(pBitmap, crColor, uCombineMode);
    }

    /// <summary>
    /// crLower and crUpper are packed colour bounds passed as separate uints in lower-then-upper
    /// order. Both have the same type, so swapping them compiles silently.
    /// </summary>
    internal static int L_SetBitmapRgnColorRGBRange(_BITMAPHANDLE* pBitmap, uint crLower, uint crUpper, uint uCombineMode)
    {
        return Leadtools.Internal.LtDisExports.L_SetBitmapRgnColorRGBRange(pBitmap, crLower, crUpper, uCombineMode);
    }

    /// <summary>
    /// Takes x before y, whereas L_IsPtInBitmapRgn and L_OffsetBitmapRgn take row before column.
    /// Keep each wrapper's own argument order when moving calls between them.
    /// </summary>
    internal static int L_SetBitmapRgnMagicWand(_BITMAPHANDLE* pBitmap, int x, int y, uint crLowerTolerance, uint crUpperTolerance, uint uCombineMode)
    {
        return Leadtools.Internal.LtDisExports.L_SetBitmapRgnMagicWand(pBitmap, x, y, crLowerTolerance, crUpperTolerance, uCombineMode);
    }

    /// <summary>
    /// pXForm accompanies pRect unchanged. No coordinate conversion happens in this class.
    /// </summary>
    internal static int L_SetBitmapRgnEllipse(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, uint uCombineMode)
    {
        return Leadtools.Internal.LtDisExports.L_SetBitmapRgnEllipse(pBitmap, pXForm, pRect, uCombineMode);
    }

    /// <summary>
    /// Both bitmaps are passed by pointer. The mask is a second _BITMAPHANDLE, not a raw buffer.
    /// </summary>
    internal static int L_SetBitmapRgnFromMask(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, _BITMAPHANDLE* pMask, uint uCombineMode)
    {
        return Leadtools.Internal.LtDisExports.L_SetBitmapRgnFromMask(pBitmap, pXForm, pMask, uCombineMode);
    }

    /// <summary>
    /// hRgn is forwarded as a typed HRGN__*, whereas L_GetBitmapRgnHandle retypes its out-pointer
    /// to void**.
    /// </summary>
    internal static int L_SetBitmapRgnHandle(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, HRGN__* hRgn, uint uCombineMode)
    {
        return Leadtools.Internal.LtDisExports.L_SetBitmapRgnHandle(pBitmap, pXForm, hRgn, uCombineMode);
    }

    /// <summary>
    /// uPoints is the caller's count for pPoints. No length check happens here, so a count larger
    /// than the array reaches native code as is.
    /// </summary>
    internal static int L_SetBitmapRgnPolygon(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagPOINT* pPoints, uint uPoints, uint uFillMode, uint uCombineMode)
    {
        return Leadtools.Internal.LtDisExports.L_SetBitmapRgnPolygon(pBitmap, pXForm, pPoints, uPoints, uFillMode, uCombineMode);
    }

    internal static int L_SetBitmapRgnRect(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, uint uCombineMode)
    {
        return Leadtools.Internal.LtDisExports.L_SetBitmapRgnRect(pBitmap, pXForm, pRect, uCombineMode);
    }

    /// <summary>
    /// nWidthEllipse and nHeightEllipse are signed ints forwarded between pRect and uCombineMode.
    /// </summary>
    internal static int L_SetBitmapRgnRoundRect(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, int nWidthEllipse, int nHeightEllipse, uint uCombineMode)
    {
        return Leadtools.Internal.LtDisExports.L_SetBitmapRgnRoundRect(pBitmap, pXForm, pRect, nWidthEllipse, nHeightEllipse, uCombineMode);
    }

    internal static int L_SetBitmapRgnCurve(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, _CURVE* pCurve, uint uCombineMode)
    {
        return Leadtools.Internal.LtDisExports.L_SetBitmapRgnCurve(pBitmap, pXForm, pCurve, uCombineMode);
    }

    /// <summary>
    /// nDataSize and pData go through untouched. This layer neither allocates pData nor checks it
    /// against nDataSize.
    /// </summary>
    internal static int L_GetBitmapRgnData(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, int nDataSize, void* pData)
    {
        return Leadtools.Internal.LtDisExports.L_GetBitmapRgnData(pBitmap, pXForm, nDataSize, pData);
    }

    /// <summary>
    /// Matches L_GetBitmapRgnData's argument order and adds uCombineMode last.
    /// </summary>
    internal static int L_SetBitmapRgnData(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, int nDataSize, void* pData, uint uCombineMode)
    {
        return Leadtools.Internal.LtDisExports.L_SetBitmapRgnData(pBitmap, pXForm, nDataSize, pData, uCombineMode);
    }

    /// <summary>
    /// bClip is a C-style int flag rather than a bool, so whatever integer the caller passes
    /// reaches the export unchanged.
    /// </summary>
    internal static int L_SetBitmapRgnClip(_BITMAPHANDLE* pBitmap, int bClip)
    {
        return Leadtools.Internal.LtDisExports.L_SetBitmapRgnClip(pBitmap, bClip);
    }

    /// <summary>
    /// The flag comes back through pbClip as an int. The return value is the export's status.
    /// </summary>
    internal static int L_GetBitmapRgnClip(_BITMAPHANDLE* pBitmap, int* pbClip)
    {
        return Leadtools.Internal.LtDisExports.L_GetBitmapRgnClip(pBitmap, pbClip);
    }

    /// <summary>
    /// Same argument shape as L_GetBitmapRgnBounds. Only the export called differs.
    /// </summary>
    internal static int L_GetBitmapRgnBoundsClip(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect)
    {
        return Leadtools.Internal.LtDisExports.L_GetBitmapRgnBoundsClip(pBitmap, pXForm, pRect);
    }

    /// <summary>
    /// In this metafile group, the From wrappers return int status and the To wrappers return the
    /// handle itself.
    /// </summary>
    internal static int L_ConvertFromWMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight)
    {
        return Leadtools.Internal.LtDisExports.L_ConvertFromWMF(pBitmap, uStructSize, hWmf, uWidth, uHeight);
    }

    internal static int L_ChangeFromWMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight)
    {
        return Leadtools.Internal.LtDisExports.L_ChangeFromWMF(pBitmap, uStructSize, hWmf, uWidth, uHeight);
    }

    /// <summary>
    /// The export's result is cast to HMETAFILE__*. The cast copies only the pointer value, so a
    /// null result stays null.
    /// </summary>
    internal static HMETAFILE__* L_ConvertToWMF(_BITMAPHANDLE* pBitmap)
    {
        return (HMETAFILE__*)Leadtools.Internal.LtDisExports.L_ConvertToWMF(pBitmap);
    }

    internal static HMETAFILE__* L_ChangeToWMF(_BITMAPHANDLE* pBitmap)
    {
        return (HMETAFILE__*)Leadtools.Internal.LtDisExports.L_ChangeToWMF(pBitmap);
    }

    /// <summary>
    /// Same argument layout as L_ConvertFromWMF, but the handle is typed HENHMETAFILE__*.
    /// </summary>
    internal static int L_ConvertFromEMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HENHMETAFILE__* hWmf, uint uWidth, uint uHeight)
    {
        return Leadtools.Internal.LtDisExports.L_ConvertFromEMF(pBitmap, uStructSize, hWmf, uWidth, uHeight);
    }

    internal static int L_ChangeFromEMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HENHMETAFILE__* hWmf, uint uWidth, uint uHeight)
    {
        return Leadtools.Internal.LtDisExports.L_ChangeFromEMF(pBitmap, uStructSize, hWmf, uWidth, uHeight);
    }

    /// <summary>
    /// Same cast pattern as L_ConvertToWMF, producing an HENHMETAFILE__*.
    /// </summary>
    internal static HENHMETAFILE__* L_ConvertToEMF(_BITMAPHANDLE* pBitmap)
    {
        return (HENHMETAFILE__*)Leadtools.Internal.LtDisExports.L_ConvertToEMF(pBitmap);
    }

    internal static HENHMETAFILE__* L_ChangeToEMF(_BITMAPHANDLE* pBitmap)
    {
        return (HENHMETAFILE__*)Leadtools.Internal.LtDisExports.L_ChangeToEMF(pBitmap);
    }

    /// <summary>
    /// nIndex sits between the bitmap and the rectangles. Otherwise the argument order matches
    /// L_PaintRgnDC, with uROP3 last.
    /// </summary>
    internal static int L_PaintDCOverlay(HDC__* hDC, _BITMAPHANDLE* pBitmap, int nIndex, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3)
    {
        return Leadtools.Internal.LtDisExports.L_PaintDCOverlay(hDC, pBitmap, nIndex, pSrc, pClipSrc, pDst, pClipDst, uROP3);
    }

    /// <summary>
    /// Compared with L_SetBitmapRgnMagicWand, this adds crBorderColor before the tolerance pair.
    /// All three colours travel as uints.
    /// </summary>
    internal static int L_SetBitmapRgnBorder(_BITMAPHANDLE* pBitmap, int x, int y, uint crBorderColor, uint crLowerTolerance, uint crUpperTolerance, uint uCombineMode)
    {
        return Leadtools.Internal.LtDisExports.L_SetBitmapRgnBorder(pBitmap, x, y, crBorderColor, crLowerTolerance, crUpperTolerance, uCombineMode);
    }

    /// <summary>
    /// Works from sizes only, with no bitmap. prcDestRect is the only pointer argument, so any
    /// rectangle result must come back through it; the int return is status.
    /// </summary>
    internal static int L_CalculatePaintModeRectangle(uint uSrcWidth, uint uSrcHeight, tagRECT* prcDestRect, uint uSizeMode, uint uHorzAlignMode, uint uVertAlignMode)
    {
        return Leadtools.Internal.LtDisExports.L_CalculatePaintModeRectangle(uSrcWidth, uSrcHeight, prcDestRect, uSizeMode, uHorzAlignMode, uVertAlignMode);
    }

    /// <summary>
    /// ppBitmapArray is cast from _BITMAPHANDLE** to void**. uBitmapArrayCount is forwarded without
    /// checking it against the array, and hClrHandle goes through as an untyped pointer.
    /// </summary>
    internal static int L_PaintDCCMYKArray(HDC__* hDC, _BITMAPHANDLE** ppBitmapArray, uint uBitmapArrayCount, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3, void* hClrHandle)
    {
        return Leadtools.Internal.LtDisExports.L_PaintDCCMYKArray(hDC, (void**)ppBitmapArray, uBitmapArrayCount, pSrc, pClipSrc, pDst, pClipDst, uROP3, hClrHandle);
    }

    /// <summary>
    /// bEnable is an int flag forwarded as is. The handle is whatever the caller obtained earlier.
    /// </summary>
    internal static int L_DoubleBufferEnable(void* hDoubleBufferHandle, int bEnable)
    {
        return Leadtools.Internal.LtDisExports.L_DoubleBufferEnable(hDoubleBufferHandle, bEnable);
    }

    /// <summary>
    /// The new handle is written through phDoubleBufferHandle. This class keeps no copy, so the
    /// caller's variable is the only reference for later Enable, Begin, End and Destroy calls.
    /// </summary>
    internal static int L_DoubleBufferCreateHandle(void** phDoubleBufferHandle)
    {
        return Leadtools.Internal.LtDisExports.L_DoubleBufferCreateHandle(phDoubleBufferHandle);
    }

    internal static int L_DoubleBufferDestroyHandle(void* hDoubleBufferHandle)
    {
        return Leadtools.Internal.LtDisExports.L_DoubleBufferDestroyHandle(hDoubleBufferHandle);
    }

    /// <summary>
    /// Unlike its int-returning neighbours, this one yields a device context: the export's result
    /// is cast to HDC__*, and null stays null.
    /// </summary>
    internal static HDC__* L_DoubleBufferBegin(void* hDoubleBufferHandle, HDC__* hDC, int cx, int cy)
    {
        return (HDC__*)Leadtools.Internal.LtDisExports.L_DoubleBufferBegin(hDoubleBufferHandle, hDC, cx, cy);
    }

    /// <summary>
    /// Takes hDC again because this class does not remember which device context was given to
    /// L_DoubleBufferBegin.
    /// </summary>
    internal static int L_DoubleBufferEnd(void* hDoubleBufferHandle, HDC__* hDC)
    {
        return Leadtools.Internal.LtDisExports.L_DoubleBufferEnd(hDoubleBufferHandle, hDC);
    }

    /// <summary>
    /// Every magnifier wrapper from here to L_UpdateMagGlassShape is keyed on the window handle
    /// alone. No per-window state is held in this class.
    /// </summary>
    internal static int L_StopMagGlass(HWND__* hWnd)
    {
        return Leadtools.Internal.LtDisExports.L_StopMagGlass(hWnd);
    }

    internal static int L_UpdateMagGlassRect(HWND__* hWnd, tagRECT* prcDst)
    {
        return Leadtools.Internal.LtDisExports.L_UpdateMagGlassRect(hWnd, prcDst);
    }

    internal static int L_UpdateMagGlassPaintFlags(HWND__* hWnd, uint uPaintFlags)
    {
        return Leadtools.Internal.LtDisExports.L_UpdateMagGlassPaintFlags(hWnd, uPaintFlags);
    }

    /// <summary>
    /// Mixes a colour pointer, a mask plane with start and end values, and an int flag. None of
    /// them is validated before the export receives them.
    /// </summary>
    internal static int L_UpdateMagGlass(HWND__* hWnd, uint* pColor, byte* pMaskPlane, int nMaskPlaneStart, int nMaskPlaneEnd, int bUpdateBitmap)
    {
        return Leadtools.Internal.LtDisExports.L_UpdateMagGlass(hWnd, pColor, pMaskPlane, nMaskPlaneStart, nMaskPlaneEnd, bUpdateBitmap);
    }

    internal static int L_UpdateMagGlassBitmap(HWND__* hWnd, _BITMAPHANDLE* pBitmap, int bUpdateBitmap)
    {
        return Leadtools.Internal.LtDisExports.L_UpdateMagGlassBitmap(hWnd, pBitmap, bUpdateBitmap);
    }

    /// <summary>
    /// The int result is passed back unchanged; what its values mean is set by the export.
    /// </summary>
    internal static int L_WindowHasMagGlass(HWND__* hWnd)
    {
        return Leadtools.Internal.LtDisExports.L_WindowHasMagGlass(hWnd);
    }

    /// <summary>
    /// The options structure stays in caller memory; only its pointer is forwarded.
    /// </summary>
    internal static int L_SetMagGlassPaintOptions(HWND__* hWnd, _MAGGLASSPAINTOPTIONS* pMagGlassPaintOptions)
    {
        return Leadtools.Internal.LtDisExports.L_SetMagGlassPaintOptions(hWnd, pMagGlassPaintOptions);
    }

    internal static int L_ShowMagGlass(HWND__* hWnd, int bShowMagGlass)
    {
        return Leadtools.Internal.LtDisExports.L_ShowMagGlass(hWnd, bShowMagGlass);
    }

    /// <summary>
    /// xPos and yPos are signed and forwarded without clamping.
    /// </summary>
    internal static int L_SetMagGlassPos(HWND__* hWnd, int xPos, int yPos)
    {
        return Leadtools.Internal.LtDisExports.L_SetMagGlassPos(hWnd, xPos, yPos);
    }

    /// <summary>
    /// Forwards both a shape code and a region handle. Which of them the export uses is not decided
    /// here.
    /// </summary>
    internal static int L_UpdateMagGlassShape(HWND__* hWnd, uint uMagGlassShape, HRGN__* hMagGlassRgn)
    {
        return Leadtools.Internal.LtDisExports.L_UpdateMagGlassShape(hWnd, uMagGlassShape, hMagGlassRgn);
    }

    /// <summary>
    /// Switches from LtDisExports to LtClrExports. Every wrapper from here through L_LoadICCProfile
    /// targets the colour-conversion exports. The new handle is written through pClrHandle, and no
    /// copy is kept here.
    /// </summary>
    internal static int L_ClrInit(void** pClrHandle, int nSrcFormat, int nDstFormat, _CONVERSION_PARAMS* pParams)
    {
        return Leadtools.ColorConversion.LtClrExports.L_ClrInit(pClrHandle, nSrcFormat, nDstFormat, pParams);
    }

    internal static int L_ClrSetConversionParams(void* ClrHandle, _CONVERSION_PARAMS* pParams)
    {
        return Leadtools.ColorConversion.LtClrExports.L_ClrSetConversionParams(ClrHandle, pParams);
    }

    /// <summary>
    /// A handle-free path: formats, buffers, dimensions and both alignments go straight through.
    /// L_ClrConvert instead takes a ClrHandle.
    /// </summary>
    internal static int L_ClrConvertDirect(int nSrcFormat, int nDstFormat, byte* pSrcBuf, byte* pDstBuf, int nWidth, int nHeight, int nInAlign, int nOutAlign)
    {
        return Leadtools.ColorConversion.LtClrExports.L_ClrConvertDirect(nSrcFormat, nDstFormat, pSrcBuf, pDstBuf, nWidth, nHeight, nInAlign, nOutAlign);
    }

    /// <summary>
    /// Like L_ClrConvertDirect, but the output goes into a _BITMAPHANDLE with uStructSize instead
    /// of a raw destination buffer.
    /// </summary>
    internal static int L_ClrConvertDirectToBitmap(int nSrcFormat, int nDstFormat, byte* pSrcBuf, _BITMAPHANDLE* pBitmap, uint uStructSize, int nWidth, int nHeight, int nInAlign, int nOutAlign)
    {
        return Leadtools.ColorConversion.LtClrExports.L_ClrConvertDirectToBitmap(nSrcFormat, nDstFormat, pSrcBuf, pBitmap, uStructSize, nWidth, nHeight, nInAlign, nOutAlign);
    }

    /// <summary>
    /// nInAlign and nOutAlign are separate arguments, forwarded independently.
    /// </summary>
    internal static int L_ClrConvert(void* ClrHandle, byte* pSrc, byte* pDst, int nWidth, int nHeight, int nInAlign, int nOutAlign)
    {
        return Leadtools.ColorConversion.LtClrExports.L_ClrConvert(ClrHandle, pSrc, pDst, nWidth, nHeight, nInAlign, nOutAlign);
    }

    internal static int L_ClrConvertToBitmap(void* ClrHandle, byte* pSrcBuf, _BITMAPHANDLE* pBitmap, uint uStructSize, int nWidth, int nHeight, int nInAlign, int nOutAlign)
    {
        return Leadtools.ColorConversion.LtClrExports.L_ClrConvertToBitmap(ClrHandle, pSrcBuf, pBitmap, uStructSize, nWidth, nHeight, nInAlign, nOutAlign);
    }

    internal static int L_ClrFree(void* ClrHandle)
    {
        return Leadtools.ColorConversion.LtClrExports.L_ClrFree(ClrHandle);
    }

    internal static int L_ClrIsValid(void* ClrHandle)
    {
        return Leadtools.ColorConversion.LtClrExports.L_ClrIsValid(ClrHandle);
    }

    /// <summary>
    /// hWnd is typed void* here, unlike the HWND__* used by the magnifier wrappers.
    /// </summary>
    internal static int L_ClrDlg(int nDlg, void* hWnd, void** pClrHandle, _CONVERSION_PARAMS* pParams)
    {
        return Leadtools.ColorConversion.LtClrExports.L_ClrDlg(nDlg, hWnd, pClrHandle, pParams);
    }

    internal static int L_GetParametricCurveNumberOfParameters(ICCFUNCTIONTYPE enFunctionType)
    {
        return Leadtools.ColorConversion.LtClrExports.L_GetParametricCurveNumberOfParameters(enFunctionType);
    }

    /// <summary>
    /// uDataSize is the caller's length for pData. Nothing here checks one against the other.
    /// </summary>
    internal static int L_FillICCProfileStructure(_ICCPROFILEEXT* pICCProfile, byte* pData, uint uDataSize)
    {
        return Leadtools.ColorConversion.LtClrExports.L_FillICCProfileStructure(pICCProfile, pData, uDataSize);
    }

    /// <summary>
    /// pszFileName is a raw 16-bit char pointer, and only the pointer is passed, so the characters
    /// must stay in place for the whole call.
    /// </summary>
    internal static int L_FillICCProfileFromICCFile(char* pszFileName, _ICCPROFILEEXT* pICCProfile)
    {
        return Leadtools.ColorConversion.LtClrExports.L_FillICCProfileFromICCFile(pszFileName, pICCProfile);
    }

    internal static int L_InitICCProfile(_ICCPROFILEEXT* pICCProfile, uint uStructSize)
    {
        return Leadtools.ColorConversion.LtClrExports.L_InitICCProfile(pICCProfile, uStructSize);
    }

    /// <summary>
    /// Returns void, so this wrapper has no way to report failure.
    /// </summary>
    internal static void L_FreeICCProfile(_ICCPROFILEEXT* pICCProfile)
    {
        Leadtools.ColorConversion.LtClrExports.L_FreeICCProfile(pICCProfile);
    }

    internal static int L_InitICCHeader(_ICCPROFILEEXT* pICCProfile)
    {
        return Leadtools.ColorConversion.LtClrExports.L_InitICCHeader(pICCProfile);
    }

    /// <summary>
    /// Most L_SetICC* wrappers take the profile pointer plus one field value. L_SetICCTagData takes
    /// three extra arguments, and L_SetICCProfileId takes none.
    /// </summary>
    internal static int L_SetICCCMMType(_ICCPROFILEEXT* pICCProfile, int nCMMType)
    {
        return Leadtools.ColorConversion.LtClrExports.L_SetICCCMMType(pICCProfile, nCMMType);
    }

    internal static int L_SetICCDeviceClass(_ICCPROFILEEXT* pICCProfile, _ICCPROFILECLASS uDevClassSig)
    {
        return Leadtools.ColorConversion.LtClrExports.L_SetICCDeviceClass(pICCProfile, uDevClassSig);
    }

    internal static int L_SetICCColorSpace(_ICCPROFILEEXT* pICCProfile, _ICCCOLORSPACE uColorSpace)
    {
        return Leadtools.ColorConversion.LtClrExports.L_SetICCColorSpace(pICCProfile, uColorSpace);
    }

    internal static int L_SetICCConnectionSpace(_ICCPROFILEEXT* pICCProfile, _ICCCOLORSPACE uPCS)
    {
        return Leadtools.ColorConversion.LtClrExports.L_SetICCConnectionSpace(pICCProfile, uPCS);
    }

    internal static int L_SetICCPrimaryPlatform(_ICCPROFILEEXT* pICCProfile, _ICCPLATFORMSIGNATURE uPrimPlatform)
    {
        return Leadtools.ColorConversion.LtClrExports.L_SetICCPrimaryPlatform(pICCProfile, uPrimPlatform);
    }

    internal static int L_SetICCFlags(_ICCPROFILEEXT* pICCProfile, uint uFlags)
    {
        return Leadtools.ColorConversion.LtClrExports.L_SetICCFlags(pICCProfile, uFlags);
    }

    internal static int L_SetICCDevManufacturer(_ICCPROFILEEXT* pICCProfile, int nDevManufacturer)
    {
        return Leadtools.ColorConversion.LtClrExports.L_SetICCDevManufacturer(pICCProfile, nDevManufacturer);
    }

    internal static int L_SetICCDevModel(_ICCPROFILEEXT* pICCProfile, uint uDevModel)
    {
        return Leadtools.ColorConversion.LtClrExports.L_SetICCDevModel(pICCProfile, uDevModel);
    }

    /// <summary>
    /// uAttributes is 64-bit, matching the eight-byte device attributes field in the ICC profile
    /// header.
    /// </summary>
    internal static int L_SetICCDeviceAttributes(_ICCPROFILEEXT* pICCProfile, ulong uAttributes)
    {
        return Leadtools.ColorConversion.LtClrExports.L_SetICCDeviceAttributes(pICCProfile, uAttributes);
    }

    internal static int L_SetICCRenderingIntent(_ICCPROFILEEXT* pICCProfile, ICCRENDERINGINTENT uRenderingIntent)
    {
        return Leadtools.ColorConversion.LtClrExports.L_SetICCRenderingIntent(pICCProfile, uRenderingIntent);
    }

    internal static int L_SetICCCreator(_ICCPROFILEEXT* pICCProfile, int nCreator)
    {
        return Leadtools.ColorConversion.LtClrExports.L_SetICCCreator(pICCProfile, nCreator);
    }

    /// <summary>
    /// pTime is a pointer, so the date-time structure stays in caller memory.
    /// </summary>
    internal static int L_SetICCDateTime(_ICCPROFILEEXT* pICCProfile, _ICC_DATE_TIME_NUMBER* pTime)
    {
        return Leadtools.ColorConversion.LtClrExports.L_SetICCDateTime(pICCProfile, pTime);
    }

    /// <summary>
    /// Order is tag data, then tag signature, then tag type signature. The two signatures share the
    /// uint type, so swapping them compiles but passes the wrong values.
    /// </summary>
    internal static int L_SetICCTagData(_ICCPROFILEEXT* pICCProfile, byte* pTagData, uint uTagSig, uint uTagTypeSig)
    {
        return Leadtools.ColorConversion.LtClrExports.L_SetICCTagData(pICCProfile, pTagData, uTagSig, uTagTypeSig);
    }

    /// <summary>
    /// Unlike L_SetICCTagData, this takes no type signature. L_GetICCTagTypeSig returns that
    /// separately.
    /// </summary>
    internal static int L_GetICCTagData(_ICCPROFILEEXT* pICCProfile, byte* pTagData, uint uTagSignature)
    {
        return Leadtools.ColorConversion.LtClrExports.L_GetICCTagData(pICCProfile, pTagData, uTagSignature);
    }

    internal static int L_CreateICCTagData(byte* pDestTagData, byte* pSrcTagData, uint uTagTypeSig)
    {
        return Leadtools.ColorConversion.LtClrExports.L_CreateICCTagData(pDestTagData, pSrcTagData, uTagTypeSig);
    }

    internal static int L_DeleteICCTag(_ICCPROFILEEXT* pICCProfile, uint uTagSig, byte* pTag)
    {
        return Leadtools.ColorConversion.LtClrExports.L_DeleteICCTag(pICCProfile, uTagSig, pTag);
    }

    /// <summary>
    /// Takes the profile first and the file name second, the reverse of L_SaveICCProfile and
    /// L_LoadICCProfile.
    /// </summary>
    internal static int L_GenerateICCFile(_ICCPROFILEEXT* pICCProfile, char* pszFileName)
    {
        return Leadtools.ColorConversion.LtClrExports.L_GenerateICCFile(pICCProfile, pszFileName);
    }

    /// <summary>
    /// Pairs with L_2bFixed2bNumberToDouble below. Both directions go through the export, with no
    /// arithmetic in C#.
    /// </summary>
    internal static uint L_DoubleTo2bFixed2bNumber(double dNumber)
    {
        return Leadtools.ColorConversion.LtClrExports.L_DoubleTo2bFixed2bNumber(dNumber);
    }

    internal static double L_2bFixed2bNumberToDouble(uint uNumber)
    {
        return Leadtools.ColorConversion.LtClrExports.L_2bFixed2bNumberToDouble(uNumber);
    }

    /// <summary>
    /// In the ICC U8Fixed8Number layout, 8 integer bits and 8 fraction bits in a ushort, 1.5 is
    /// stored as 1*256 + 128 = 384.
    /// </summary>
    internal static ushort L_DoubleToU8Fixed8Number(double dNumber)
    {
        return Leadtools.ColorConversion.LtClrExports.L_DoubleToU8Fixed8Number(dNumber);
    }

    /// <summary>
    /// Inverse of L_DoubleToU8Fixed8Number: 384 gives 384 / 256 = 1.5 under the ICC layout.
    /// </summary>
    internal static double L_U8Fixed8NumberToDouble(ushort uNumber)
    {
        return Leadtools.ColorConversion.LtClrExports.L_U8Fixed8NumberToDouble(uNumber);
    }

    internal static int L_GenerateICCPointer(_ICCPROFILEEXT* pICCProfile)
    {
        return Leadtools.ColorConversion.LtClrExports.L_GenerateICCPointer(pICCProfile);
    }

    internal static uint L_GetICCTagTypeSig(_ICCPROFILEEXT* pICCProfile, uint uTagSig)
    {
        return Leadtools.ColorConversion.LtClrExports.L_GetICCTagTypeSig(pICCProfile, uTagSig);
    }

    /// <summary>
    /// Returns void, so no status comes back. The pointer and its type signature are forwarded
    /// together.
    /// </summary>
    internal static void L_FreeICCTagType(byte* pTagType, uint uTagTypeSig)
    {
        Leadtools.ColorConversion.LtClrExports.L_FreeICCTagType(pTagType, uTagTypeSig);
    }

    /// <summary>
    /// pIccCLUT is untyped. nPrecision and znDataSize go through unchanged.
    /// </summary>
    internal static int L_ConvertCLUTToBuffer(byte* pData, void* pIccCLUT, int nPrecision, int znDataSize)
    {
        return Leadtools.ColorConversion.LtClrExports.L_ConvertCLUTToBuffer(pData, pIccCLUT, nPrecision, znDataSize);
    }

    internal static int L_ConvertCurveTypeToBuffer(byte* pData, _ICCTAG_CURVE_TYPE* pIccTagCurveType)
    {
        return Leadtools.ColorConversion.LtClrExports.L_ConvertCurveTypeToBuffer(pData, pIccTagCurveType);
    }

    internal static int L_ConvertParametricCurveTypeToBuffer(byte* pData, _ICCTAG_PARAMETRIC_CURVE_TYPE* pIccTagParametricCurveType)
    {
        return Leadtools.ColorConversion.LtClrExports.L_ConvertParametricCurveTypeToBuffer(pData, pIccTagParametricCurveType);
    }

    /// <summary>
    /// Takes only the profile pointer; no value is supplied by the caller.
    /// </summary>
    internal static int L_SetICCProfileId(_ICCPROFILEEXT* pICCProfile)
    {
        return Leadtools.ColorConversion.LtClrExports.L_SetICCProfileId(pICCProfile);
    }

    /// <summary>
    /// Takes the file name first, then the profile, then the options pointer.
    /// </summary>
    internal static int L_SaveICCProfile(char* pszFilename, _ICCPROFILEEXT* pICCProfile, _SAVEFILEOPTION* pSaveOptions)
    {
        return Leadtools.ColorConversion.LtClrExports.L_SaveICCProfile(pszFilename, pICCProfile, pSaveOptions);
    }

    internal static int L_LoadICCProfile(char* pszFilename, _ICCPROFILEEXT* pICCProfile, _LOADFILEOPTION* pLoadOptions)
    {
        return Leadtools.ColorConversion.LtClrExports.L_LoadICCProfile(pszFilename, pICCProfile, pLoadOptions);
    }

    /// <summary>
    /// From here to strstr, the helpers call LtSystemExports memory routines with typed pointers.
    /// count is forwarded as is, not multiplied by the element size here, so its unit is whatever
    /// the export expects.
    /// </summary>
    internal static void CopyPsPages(_PDF_PS_PAGE* dest, _PDF_PS_PAGE* src, uint count)
    {
        Leadtools.Internal.LtSystemExports.L_MemoryCopy(dest, src, count);
    }

    internal static void CopyMediaPointers(_PDF_MEDIA** dest, _PDF_MEDIA** src, uint count)
    {
        Leadtools.Internal.LtSystemExports.L_MemoryCopy(dest, src, count);
    }

    internal static void CopyChars(sbyte* dest, sbyte* src, uint count)
    {
        Leadtools.Internal.LtSystemExports.L_MemoryCopy(dest, src, count);
    }

    internal static void SetDocumentStructure(_LEAD_PS_DOCUMENT_STRUCTURE* dest, int c, uint count)
    {
        Leadtools.Internal.LtSystemExports.L_MemorySet(dest, c, count);
    }

    /// <summary>
    /// The only helper routed through L_MemoryMove. CopyChars has the same signature but calls
    /// L_MemoryCopy.
    /// </summary>
    internal static void MoveChars(sbyte* dest, sbyte* src, uint count)
    {
        Leadtools.Internal.LtSystemExports.L_MemoryMove(dest, src, count);
    }

    internal static void SetBitmapInfoHeader(tagBITMAPINFOHEADER* dest, int c, uint count)
    {
        Leadtools.Internal.LtSystemExports.L_MemorySet(dest, c, count);
    }

    /// <summary>
    /// c is an int fill value forwarded with count, as in the other Set* helpers.
    /// </summary>
    internal static void SetBytes(byte* dest, int c, uint count)
    {
        Leadtools.Internal.LtSystemExports.L_MemorySet(dest, c, count);
    }

    internal static void CopyBytes(byte* dest, byte* src, uint count)
    {
        Leadtools.Internal.LtSystemExports.L_MemoryCopy(dest, src, count);
    }

    internal static void SetImage(IMAGE_S* dest, int c, uint count)
    {
        Leadtools.Internal.LtSystemExports.L_MemorySet(dest, c, count);
    }

    /// <summary>
    /// Fills a pointer array through the same export used for the byte and structure helpers.
    /// </summary>
    internal static void SetPointers(void** dest, int c, uint count)
    {
        Leadtools.Internal.LtSystemExports.L_MemorySet(dest, c, count);
    }

    /// <summary>
    /// Forwards both pointers to alk in the same order and returns its sbyte* result unchanged.
    /// </summary>
    internal static sbyte* strstr(sbyte* _Str, sbyte* _SubStr)
    {
        return alk(_Str, _SubStr);
    }
}
