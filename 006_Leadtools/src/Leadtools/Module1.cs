/*
 * Exposes native bitmap, region, metafile, palette, playback and painting routines to the rest of
 * the assembly as static members of Module1. Each member makes one call that passes its arguments
 * unchanged and in the same order to Internal.LtKrnExports (L_SetBitmapPalette through
 * L_AllocHugeMemory) or Internal.LtDisExports (everything after), then returns that call's result.
 * No state is kept and nothing is checked on either side of the call, so every precondition on
 * pointers, handles, sizes and flags comes from the export, and the caller keeps ownership of
 * every buffer it passes. Where a typed pointer differs from the export's form, the wrapper only
 * casts it.
 */
using Microsoft.VisualC;


namespace Leadtools
{
	internal partial class Module1
	{
		/// <summary>
		/// Passes the bitmap and palette pointers through untouched; a null pointer or zero palette
		/// reaches the export exactly as given.
		/// </summary>
		internal static unsafe int L_SetBitmapPalette(_BITMAPHANDLE * pBitmap, HPALETTE__ * hPalette)
		{
			return Internal.LtKrnExports.L_SetBitmapPalette(pBitmap, hPalette);
		}
		/// <summary>
		/// The rectangle is passed as column start, row start, width, height, followed by the key
		/// and flags. Keep this order, because all six trailing values are integers and a swap
		/// would still compile.
		/// </summary>
		internal static unsafe int L_ScrambleBitmap(_BITMAPHANDLE * pBitmap, int nColStart, int nRowStart, int nWidth, int nHeight, uint uKey, uint uFlags)
		{
			return Internal.LtKrnExports.L_ScrambleBitmap(pBitmap, nColStart, nRowStart, nWidth, nHeight, uKey, uFlags);
		}
		/// <summary>
		/// Takes no struct size, while L_GetOverlayBitmap does. Each wrapper mirrors its own
		/// export's parameter list, so the pair is not symmetric.
		/// </summary>
		internal static unsafe int L_SetOverlayBitmap(_BITMAPHANDLE * pBitmap, int nIndex, _BITMAPHANDLE * pOverlayBitmap, uint uFlags)
		{
			return Internal.LtKrnExports.L_SetOverlayBitmap(pBitmap, nIndex, pOverlayBitmap, uFlags);
		}
		/// <summary>
		/// uStructSize is passed through as given; the wrapper neither fills nor checks it, so the
		/// caller must supply the value the export expects for _BITMAPHANDLE.
		/// </summary>
		internal static unsafe int L_GetOverlayBitmap(_BITMAPHANDLE * pBitmap, int nIndex, _BITMAPHANDLE * pOverlayBitmap, uint uStructSize, uint uFlags)
		{
			return Internal.LtKrnExports.L_GetOverlayBitmap(pBitmap, nIndex, pOverlayBitmap, uStructSize, uFlags);
		}
		/// <summary>
		/// nIndex is forwarded without a range check against L_GetOverlayCount or anything else.
		/// </summary>
		internal static unsafe int L_SetOverlayAttributes(_BITMAPHANDLE * pBitmap, int nIndex, _OVERLAYATTRIBUTES * pOverlayAttributes, uint uFlags)
		{
			return Internal.LtKrnExports.L_SetOverlayAttributes(pBitmap, nIndex, pOverlayAttributes, uFlags);
		}
		/// <summary>
		/// Same forwarding as the setter, plus uStructSize for the _OVERLAYATTRIBUTES block, which
		/// the caller provides.
		/// </summary>
		internal static unsafe int L_GetOverlayAttributes(_BITMAPHANDLE * pBitmap, int nIndex, _OVERLAYATTRIBUTES * pOverlayAttributes, uint uStructSize, uint uFlags)
		{
			return Internal.LtKrnExports.L_GetOverlayAttributes(pBitmap, nIndex, pOverlayAttributes, uStructSize, uFlags);
		}
		/// <summary>
		/// Only the bitmap, overlay index and flags go through; no overlay pointer is involved.
		/// </summary>
		internal static unsafe int L_UpdateBitmapOverlayBits(_BITMAPHANDLE * pBitmap, int nIndex, uint uFlags)
		{
			return Internal.LtKrnExports.L_UpdateBitmapOverlayBits(pBitmap, nIndex, uFlags);
		}
		/// <summary>
		/// puCount is passed straight to the export, so the caller must supply a valid uint
		/// location for it.
		/// </summary>
		internal static unsafe int L_GetOverlayCount(_BITMAPHANDLE* pBitmap, uint* puCount, uint uFlags)
		{
			return Internal.LtKrnExports.L_GetOverlayCount(pBitmap, puCount, uFlags);
		}
		/// <summary>
		/// The export's result is cast to HDC__*; nothing here pairs this call with L_DeleteLeadDC,
		/// so the caller must match them.
		/// </summary>
		internal static unsafe HDC__ * L_CreateLeadDC(_BITMAPHANDLE * pBitmap)
		{
			return (HDC__*)Internal.LtKrnExports.L_CreateLeadDC(pBitmap);
		}
		/// <summary>
		/// Returns the export's status for the given device-context pointer without checking where
		/// that pointer came from.
		/// </summary>
		internal static unsafe int L_DeleteLeadDC(HDC__ * hDC)
		{
			return Internal.LtKrnExports.L_DeleteLeadDC(hDC);
		}
		/// <summary>
		/// Takes uStructSize for the alpha bitmap structure, while L_SetBitmapAlpha does not.
		/// </summary>
		internal static unsafe int L_GetBitmapAlpha(_BITMAPHANDLE * pBitmap, _BITMAPHANDLE * pAlpha, uint uStructSize)
		{
			return Internal.LtKrnExports.L_GetBitmapAlpha(pBitmap, pAlpha, uStructSize);
		}
		internal static unsafe int L_SetBitmapAlpha(_BITMAPHANDLE * pBitmap, _BITMAPHANDLE * pAlpha)
		{
			return Internal.LtKrnExports.L_SetBitmapAlpha(pBitmap, pAlpha);
		}
		/// <summary>
		/// The alpha value is a ushort, so any value from 0 to 65535 passes through with no
		/// narrowing or clamping here.
		/// </summary>
		internal static unsafe int L_SetBitmapAlphaValues(_BITMAPHANDLE * pBitmap, ushort uAlpha)
		{
			return Internal.LtKrnExports.L_SetBitmapAlphaValues(pBitmap, uAlpha);
		}
		/// <summary>
		/// fHorizontal is an int rather than a bool and is forwarded as is, like the other int
		/// flags in this class. crFill is a uint colour value.
		/// </summary>
		internal static unsafe int L_ShearBitmap(_BITMAPHANDLE * pBitmap, int nAngle, int fHorizontal, uint crFill)
		{
			return Internal.LtKrnExports.L_ShearBitmap(pBitmap, nAngle, fHorizontal, crFill);
		}
		/// <summary>
		/// Takes no arguments and needs no unsafe modifier, because nothing here touches a pointer.
		/// </summary>
		internal static int L_HasExpired()
		{
			return Internal.LtKrnExports.L_HasExpired();
		}
		/// <summary>
		/// Returns the export's char* directly with no cast; C# char is 16-bit, so path must point
		/// to UTF-16 characters.
		/// </summary>
		internal static unsafe char * L_SkipPath(char * path)
		{
			return Internal.LtKrnExports.L_SkipPath(path);
		}
		/// <summary>
		/// The name argument is a 16-bit char pointer forwarded unchanged.
		/// </summary>
		internal static unsafe int L_IsMissingFile(char* apiDllName)
		{
			return Internal.LtKrnExports.L_IsMissingFile(apiDllName);
		}
		/// <summary>
		/// The destination bitmap and its origin come first, then the shared width and height, then
		/// the source bitmap and its origin. Several adjacent ints are easy to misorder, and the
		/// export receives them exactly in this sequence.
		/// </summary>
		internal static unsafe int L_CombineBitmapKrn(_BITMAPHANDLE * pBitmapDst, int nXDst, int nYDst, int nWidth, int nHeight, _BITMAPHANDLE * pBitmapSrc, int nXSrc, int nYSrc, uint uFlags)
		{
			return Internal.LtKrnExports.L_CombineBitmapKrn(pBitmapDst, nXDst, nYDst, nWidth, nHeight, pBitmapSrc, nXSrc, nYSrc, uFlags);
		}
		/// <summary>
		/// pMinVal and pMaxVal are C# long pointers, which are 64-bit, and are handed to the export
		/// as is.
		/// </summary>
		internal static unsafe int L_IntGetMinMaxValGray(_BITMAPHANDLE * pBitmap, long * pMinVal, long * pMaxVal)
		{
			return Internal.LtKrnExports.L_IntGetMinMaxValGray(pBitmap, pMinVal, pMaxVal);
		}
		/// <summary>
		/// Returns nothing, so any failure inside the export is not reported to the caller.
		/// </summary>
		internal static void L_IntShutdown(uint uType)
		{
			Internal.LtKrnExports.L_IntShutdown(uType);
		}
		/// <summary>
		/// uSize is forwarded unchanged, and the export's result is cast to tagHugeMemoryHandle*.
		/// </summary>
		internal static unsafe tagHugeMemoryHandle * L_AllocHugeMemory(uint uSize)
		{
			return (tagHugeMemoryHandle*)Internal.LtKrnExports.L_AllocHugeMemory(uSize);
		}
		/// <summary>
		/// First of the routines routed to Internal.LtDisExports; the destination is the first
		/// argument and the source the second.
		/// </summary>
		internal static unsafe int L_CopyMetaBitmap(_METABITMAP * pDst, _METABITMAP * pSrc)
		{
			return Internal.LtDisExports.L_CopyMetaBitmap(pDst, pSrc);
		}
		/// <summary>
		/// The export's result is cast to HMETAFILE__*; bEMF is an int flag passed through
		/// untouched.
		/// </summary>
		internal static unsafe HMETAFILE__ * L_CopyMetafile(HMETAFILE__ * hwmf, int bEMF)
		{
			return (HMETAFILE__ *)Internal.LtDisExports.L_CopyMetafile(hwmf, bEMF);
		}
		/// <summary>
		/// Void wrapper, so no status is returned after the meta bitmap is passed on.
		/// </summary>
		internal static unsafe void L_DeleteMetaBitmap(_METABITMAP * pMetaBitmap)
		{
			Internal.LtDisExports.L_DeleteMetaBitmap(pMetaBitmap);
		}
		internal static unsafe int L_GetMetafileInfo(HMETAFILE__ * hMetafile, _METABITMAP * pMetaBitmap)
		{
			return Internal.LtDisExports.L_GetMetafileInfo(hMetafile, pMetaBitmap);
		}
		internal static unsafe int L_PaintMetaBitmap(HDC__ * hDC, _METABITMAP * pMetaBitmap, tagRECT * lprc)
		{
			return Internal.LtDisExports.L_PaintMetaBitmap(hDC, pMetaBitmap, lprc);
		}
		/// <summary>
		/// ppMetaBits is a pointer to a pointer and pdwMetaBitsSize a uint pointer; both go to the
		/// export without any cast.
		/// </summary>
		internal static unsafe int L_AllocateMetaBitmapBits(_METABITMAP * pMetaBitmap, void * * ppMetaBits, uint * pdwMetaBitsSize)
		{
			return Internal.LtDisExports.L_AllocateMetaBitmapBits(pMetaBitmap, ppMetaBits, pdwMetaBitsSize);
		}
		internal static unsafe int L_LoadMetaBitmap(char * pFile, _METABITMAP * pMetaBitmap)
		{
			return Internal.LtDisExports.L_LoadMetaBitmap(pFile, pMetaBitmap);
		}
		/// <summary>
		/// pData and dwSize are forwarded as a pair; the wrapper does not check dwSize against the
		/// buffer. bLoad is an int flag.
		/// </summary>
		internal static unsafe int L_ParseMetaBits(byte * pData, uint dwSize, _METABITMAP * pMetaBitmap, int bLoad)
		{
			return Internal.LtDisExports.L_ParseMetaBits(pData, dwSize, pMetaBitmap, bLoad);
		}
		/// <summary>
		/// Both the argument and the result stay void*, and pnRet is handed through for the
		/// export's use.
		/// </summary>
		internal static unsafe void * L_CopyLeadRgnPtr(void * pRgn, int * pnRet)
		{
			return Internal.LtDisExports.L_CopyLeadRgnPtr(pRgn, pnRet);
		}
		/// <summary>
		/// The offsets are applied by the export; the wrapper adds nothing to them.
		/// </summary>
		internal static unsafe int L_CopyBitmapRgn(_BITMAPHANDLE * pBitmapDst, _BITMAPHANDLE * pBitmapSrc, int nXOffset, int nYOffset)
		{
			return Internal.LtDisExports.L_CopyBitmapRgn(pBitmapDst, pBitmapSrc, nXOffset, nYOffset);
		}
		/// <summary>
		/// Supplies the old width and height along with the angle, so the caller must capture the
		/// size from before the rotation.
		/// </summary>
		internal static unsafe int L_IntRotateBitmapRgn(_BITMAPHANDLE * pBitmap, int nOldWidth, int nOldHeight, int nAngle)
		{
			return Internal.LtDisExports.L_IntRotateBitmapRgn(pBitmap, nOldWidth, nOldHeight, nAngle);
		}
		internal static unsafe int L_FlipBitmapRgn(_BITMAPHANDLE * pBitmap)
		{
			return Internal.LtDisExports.L_FlipBitmapRgn(pBitmap);
		}
		internal static unsafe int L_ReverseBitmapRgn(_BITMAPHANDLE * pBitmap)
		{
			return Internal.LtDisExports.L_ReverseBitmapRgn(pBitmap);
		}
		internal static unsafe int L_SizeBitmapRgn(_BITMAPHANDLE * pBitmap, int nWidth, int nHeight)
		{
			return Internal.LtDisExports.L_SizeBitmapRgn(pBitmap, nWidth, nHeight);
		}
		/// <summary>
		/// The typed _LEADRGN** is cast to void** for the export; the cast does not change the
		/// address the caller supplied.
		/// </summary>
		internal static unsafe int L_CopyLeadRgn(_LEADRGN ** ppRgnOut, _LEADRGN * pRgn)
		{
			return Internal.LtDisExports.L_CopyLeadRgn((void**)ppRgnOut, pRgn);
		}
		/// <summary>
		/// ppRgn gets the same void** cast as in L_CopyLeadRgn; bNoClip is an int flag.
		/// </summary>
		internal static unsafe int L_ConvertHandleToRgn(HRGN__ * hRgn, _LEADRGN ** ppRgn, int bNoClip)
		{
			return Internal.LtDisExports.L_ConvertHandleToRgn(hRgn, (void**)ppRgn, bNoClip);
		}
		/// <summary>
		/// pXForm and pRgn are passed separately, and uCombineMode is forwarded as a raw uint.
		/// </summary>
		internal static unsafe int L_SetBitmapRgn(_BITMAPHANDLE * pBitmap, _RGNXFORM * pXForm, _LEADRGN * pRgn, uint uCombineMode)
		{
			return Internal.LtDisExports.L_SetBitmapRgn(pBitmap, pXForm, pRgn, uCombineMode);
		}
		internal static unsafe int L_OffsetLeadRgn(_LEADRGN * pRgn, int dx, int dy)
		{
			return Internal.LtDisExports.L_OffsetLeadRgn(pRgn, dx, dy);
		}
		internal static unsafe int L_IntShearBitmapRgn(_BITMAPHANDLE * pBitmap, int nAngle)
		{
			return Internal.LtDisExports.L_IntShearBitmapRgn(pBitmap, nAngle);
		}
		internal static unsafe int L_IntSetBitmapRgnColor(_BITMAPHANDLE * pBitmap, uint crColor, uint uCombineMode)
		{
			return Internal.LtDisExports.L_IntSetBitmapRgnColor(pBitmap, crColor, uCombineMode);
		}
		/// <summary>
		/// The seed point comes first, then the border colour, the lower and upper tolerance
		/// colours, the combine mode, and finally the int flag bBorderValid. All of these are
		/// forwarded in this exact order.
		/// </summary>
		internal static unsafe int L_IntSetBitmapRgnMagicWand(_BITMAPHANDLE * pBitmap, int x, int y, uint crBorderColor, uint crLowerTolerance, uint crUpperTolerance, uint uCombineMode, int bBorderValid)
		{
			return Internal.LtDisExports.L_IntSetBitmapRgnMagicWand(pBitmap, x, y, crBorderColor, crLowerTolerance, crUpperTolerance, uCombineMode, bBorderValid);
		}
		/// <summary>
		/// Uses the same transform-then-shape order as L_SetBitmapRgn, but with a tagRECT in place
		/// of a region.
		/// </summary>
		internal static unsafe int L_IntSetBitmapRgnRect(_BITMAPHANDLE * pBitmap, _RGNXFORM * pXForm, tagRECT * pRect, uint uCombineMode)
		{
			return Internal.LtDisExports.L_IntSetBitmapRgnRect(pBitmap, pXForm, pRect, uCombineMode);
		}
		internal static unsafe int L_FlipLeadRgn(_LEADRGN * pRgn, int nHeight)
		{
			return Internal.LtDisExports.L_FlipLeadRgn(pRgn, nHeight);
		}
		/// <summary>
		/// The source and destination sizes are both required, and they precede the angle.
		/// </summary>
		internal static unsafe int L_RotateLeadRgn(_LEADRGN * pRgn, int nSrcWidth, int nSrcHeight, int nDestWidth, int nDestHeight, int nAngle)
		{
			return Internal.LtDisExports.L_RotateLeadRgn(pRgn, nSrcWidth, nSrcHeight, nDestWidth, nDestHeight, nAngle);
		}
		internal static unsafe int L_FrameBitmapRgn2(HDC__ * hDC, HRGN__ * hRgn, tagRECT * prcRgnBox, uint uType)
		{
			return Internal.LtDisExports.L_FrameBitmapRgn2(hDC, hRgn, prcRgnBox, uType);
		}
		/// <summary>
		/// Void wrapper; pBitsPixel and pFlags are the only way data comes back from this call.
		/// </summary>
		internal static unsafe void L_GetDitherFlags(HDC__ * hDC, _BITMAPHANDLE * pBitmap, int * pBitsPixel, int * pFlags)
		{
			Internal.LtDisExports.L_GetDitherFlags(hDC, pBitmap, pBitsPixel, pFlags);
		}
		/// <summary>
		/// phRgn is cast from HRGN__** to void**, while pfCopy is forwarded as an int pointer.
		/// </summary>
		internal static unsafe int L_IntGetBitmapRgnHandle(_BITMAPHANDLE * pBitmap, _RGNXFORM * pXForm, HRGN__ * * phRgn, int * pfCopy)
		{
			return Internal.LtDisExports.L_IntGetBitmapRgnHandle(pBitmap, pXForm, (void**)phRgn, pfCopy);
		}
		/// <summary>
		/// The result is cast to HMETAFILE__*, as in L_CopyMetafile and L_ChangeToMetafile.
		/// </summary>
		internal static unsafe HMETAFILE__ * L_ConvertToMetafile(_BITMAPHANDLE * pBitmap, int bEnhanced)
		{
			return (HMETAFILE__ *)Internal.LtDisExports.L_ConvertToMetafile(pBitmap, bEnhanced);
		}
		/// <summary>
		/// The metafile is given before uWidth and uHeight, and uStructSize is forwarded unchanged.
		/// </summary>
		internal static unsafe int L_ConvertFromMetafile(_BITMAPHANDLE * pBitmap, uint uStructSize, HMETAFILE__ * hWmf, uint uWidth, uint uHeight)
		{
			return Internal.LtDisExports.L_ConvertFromMetafile(pBitmap, uStructSize, hWmf, uWidth, uHeight);
		}
		internal static unsafe HMETAFILE__ * L_ChangeToMetafile(_BITMAPHANDLE * pBitmap, int bEnhanced)
		{
			return (HMETAFILE__ *)Internal.LtDisExports.L_ChangeToMetafile(pBitmap, bEnhanced);
		}
		internal static unsafe int L_ChangeFromMetafile(_BITMAPHANDLE * pBitmap, uint uStructSize, HMETAFILE__ * hWmf, uint uWidth, uint uHeight)
		{
			return Internal.LtDisExports.L_ChangeFromMetafile(pBitmap, uStructSize, hWmf, uWidth, uHeight);
		}
		/// <summary>
		/// Takes both source and destination rectangles; phRgn gets the same void** cast as in
		/// L_IntGetBitmapRgnHandle.
		/// </summary>
		internal static unsafe int L_GetResizedRgnHandle(_BITMAPHANDLE * pBitmap, tagRECT * pSrc, tagRECT * pDst, HRGN__ * * phRgn, int * pfCopy)
		{
			return Internal.LtDisExports.L_GetResizedRgnHandle(pBitmap, pSrc, pDst, (void**)phRgn, pfCopy);
		}
		/// <summary>
		/// hDIB is an untyped void* and is forwarded without interpretation.
		/// </summary>
		internal static unsafe int L_DIBToLead(_BITMAPHANDLE * pBitmap, uint uStructSize, void * hDIB)
		{
			return Internal.LtDisExports.L_DIBToLead(pBitmap, uStructSize, hDIB);
		}
		internal static unsafe int L_CheckPaintCallbackData(_PAINTCALLBACKDATA * pSrcCallbackData, _PAINTCALLBACKDATA * pDstCallbackData, _BITMAPHANDLE * pBitmap, tagRECT * prcDestClip)
		{
			return Internal.LtDisExports.L_CheckPaintCallbackData(pSrcCallbackData, pDstCallbackData, pBitmap, prcDestClip);
		}
		internal static unsafe int L_AppendPlayback(HPLAYBACK__ * hPlayback, _BITMAPHANDLE * pBitmap)
		{
			return Internal.LtDisExports.L_AppendPlayback(hPlayback, pBitmap);
		}
		internal static unsafe int L_CancelPlaybackWait(HPLAYBACK__ * hPlayback)
		{
			return Internal.LtDisExports.L_CancelPlaybackWait(hPlayback);
		}
		/// <summary>
		/// The DC, bitmap, struct size, bitmap handle and palette handle are forwarded in that
		/// order; L_ConvertFromDDB has an identical parameter list but calls a different export.
		/// </summary>
		internal static unsafe int L_ChangeFromDDB(HDC__ * hDC, _BITMAPHANDLE * pBitmap, uint uStructSize, HBITMAP__ * hBitmap, HPALETTE__ * hPalette)
		{
			return Internal.LtDisExports.L_ChangeFromDDB(hDC, pBitmap, uStructSize, hBitmap, hPalette);
		}
		/// <summary>
		/// The export's result is cast to HBITMAP__*, as in L_ConvertToDDB.
		/// </summary>
		internal static unsafe HBITMAP__ * L_ChangeToDDB(HDC__ * hDC, _BITMAPHANDLE * pBitmap)
		{
			return (HBITMAP__ *)Internal.LtDisExports.L_ChangeToDDB(hDC, pBitmap);
		}
		internal static unsafe int L_ClearPlaybackUpdateRect(HPLAYBACK__ * hPlayback)
		{
			return Internal.LtDisExports.L_ClearPlaybackUpdateRect(hPlayback);
		}
		/// <summary>
		/// Takes no arguments and needs no unsafe modifier.
		/// </summary>
		internal static int L_ClipboardReady()
		{
			return Internal.LtDisExports.L_ClipboardReady();
		}
		/// <summary>
		/// Both buffers and the width go straight through; the wrapper does not relate nWidth to
		/// either buffer's size.
		/// </summary>
		internal static unsafe int L_ConvertColorSpace(byte * pBufferSrc, byte * pBufferDst, int nWidth, int nFormatSrc, int nFormatDst)
		{
			return Internal.LtDisExports.L_ConvertColorSpace(pBufferSrc, pBufferDst, nWidth, nFormatSrc, nFormatDst);
		}
		internal static unsafe int L_ConvertFromDDB(HDC__ * hDC, _BITMAPHANDLE * pBitmap, uint uStructSize, HBITMAP__ * hBitmap, HPALETTE__ * hPalette)
		{
			return Internal.LtDisExports.L_ConvertFromDDB(hDC, pBitmap, uStructSize, hBitmap, hPalette);
		}
		internal static unsafe HBITMAP__ * L_ConvertToDDB(HDC__ * hDC, _BITMAPHANDLE * pBitmap)
		{
			return (HBITMAP__ *)Internal.LtDisExports.L_ConvertToDDB(hDC, pBitmap);
		}
		internal static unsafe int L_CopyFromClipboard(HWND__ * hWnd, _BITMAPHANDLE * pBitmap, uint uStructSize)
		{
			return Internal.LtDisExports.L_CopyFromClipboard(hWnd, pBitmap, uStructSize);
		}
		internal static unsafe int L_CopyToClipboard(HWND__ * hWnd, _BITMAPHANDLE * pBitmap, uint uFlags)
		{
			return Internal.LtDisExports.L_CopyToClipboard(hWnd, pBitmap, uFlags);
		}
		/// <summary>
		/// The export's result is cast to HPALETTE__*.
		/// </summary>
		internal static unsafe HPALETTE__ * L_CreatePaintPalette(HDC__ * hDC, _BITMAPHANDLE * pBitmap)
		{
			return (HPALETTE__ *)Internal.LtDisExports.L_CreatePaintPalette(hDC, pBitmap);
		}
		/// <summary>
		/// phPlayback is cast from HPLAYBACK__** to void**, while hList keeps its typed pointer.
		/// </summary>
		internal static unsafe int L_CreatePlayback(HPLAYBACK__ * * phPlayback, _BITMAPHANDLE * pBitmap, HBITMAPLIST__ * hList)
		{
			return Internal.LtDisExports.L_CreatePlayback((void**)phPlayback, pBitmap, hList);
		}
		/// <summary>
		/// phList is cast from HBITMAPLIST__** to void** for the export.
		/// </summary>
		internal static unsafe int L_DestroyPlayback(HPLAYBACK__ * hPlayback, HBITMAPLIST__ * * phList)
		{
			return Internal.LtDisExports.L_DestroyPlayback(hPlayback, (void**)phList);
		}
		/// <summary>
		/// Returns a uint rather than the int status most wrappers here return.
		/// </summary>
		internal static uint L_GetDisplayMode()
		{
			return Internal.LtDisExports.L_GetDisplayMode();
		}
		internal static unsafe int L_GetPaintContrast(_BITMAPHANDLE * pBitmap)
		{
			return Internal.LtDisExports.L_GetPaintContrast(pBitmap);
		}
		/// <summary>
		/// Gamma is a uint both here and in L_SetPaintGamma, while contrast and intensity use int.
		/// </summary>
		internal static unsafe uint L_GetPaintGamma(_BITMAPHANDLE * pBitmap)
		{
			return Internal.LtDisExports.L_GetPaintGamma(pBitmap);
		}
		internal static unsafe int L_GetPaintIntensity(_BITMAPHANDLE * pBitmap)
		{
			return Internal.LtDisExports.L_GetPaintIntensity(pBitmap);
		}
		internal static unsafe int L_GetPlaybackDelay(HPLAYBACK__ * hPlayback, uint * puDelay)
		{
			return Internal.LtDisExports.L_GetPlaybackDelay(hPlayback, puDelay);
		}
		internal static unsafe int L_GetPlaybackIndex(HPLAYBACK__ * hPlayback, int * pnIndex)
		{
			return Internal.LtDisExports.L_GetPlaybackIndex(hPlayback, pnIndex);
		}
		internal static unsafe int L_GetPlaybackState(HPLAYBACK__ * hPlayback, uint * puState)
		{
			return Internal.LtDisExports.L_GetPlaybackState(hPlayback, puState);
		}
		/// <summary>
		/// fClear is an int flag forwarded unchanged alongside prcUpdate.
		/// </summary>
		internal static unsafe int L_GetPlaybackUpdateRect(HPLAYBACK__ * hPlayback, tagRECT * prcUpdate, int fClear)
		{
			return Internal.LtDisExports.L_GetPlaybackUpdateRect(hPlayback, prcUpdate, fClear);
		}
		/// <summary>
		/// Four rectangles are passed in the order source, source clip, destination, destination
		/// clip, followed by the ROP3 code. Since all four share one type, the order is the only
		/// thing that distinguishes them.
		/// </summary>
		internal static unsafe int L_PaintDC(HDC__ * hDC, _BITMAPHANDLE * pBitmap, tagRECT * pSrc, tagRECT * pClipSrc, tagRECT * pDst, tagRECT * pClipDst, uint uROP3)
		{
			return Internal.LtDisExports.L_PaintDC(hDC, pBitmap, pSrc, pClipSrc, pDst, pClipDst, uROP3);
		}
		/// <summary>
		/// Same rectangle order as L_PaintDC, followed by a row buffer with its starting row and
		/// row count.
		/// </summary>
		internal static unsafe int L_PaintDCBuffer(HDC__ * hDC, _BITMAPHANDLE * pBitmap, tagRECT * pSrc, tagRECT * pClipSrc, tagRECT * pDst, tagRECT * pClipDst, uint uROP3, byte * pBuffer, int nRow, int nCount)
		{
			return Internal.LtDisExports.L_PaintDCBuffer(hDC, pBitmap, pSrc, pClipSrc, pDst, pClipDst, uROP3, pBuffer, nRow, nCount);
		}
		/// <summary>
		/// The overlay index sits between the bitmap and the rectangles, unlike the other callback
		/// painters.
		/// </summary>
		internal static unsafe int L_PaintDCOverlayCallback(_PAINTCALLBACKDATA * pCallbackData, _BITMAPHANDLE * pBitmap, int nIndex, tagRECT * pSrc, tagRECT * pClipSrc, tagRECT * pDst, tagRECT * pClipDst, uint uROP3)
		{
			return Internal.LtDisExports.L_PaintDCOverlayCallback(pCallbackData, pBitmap, nIndex, pSrc, pClipSrc, pDst, pClipDst, uROP3);
		}
		/// <summary>
		/// Same parameter layout as L_PaintDCBuffer, except that the first argument is the paint
		/// callback data rather than a DC.
		/// </summary>
		internal static unsafe int L_PaintDCBufferCallback(_PAINTCALLBACKDATA * pCallbackData, _BITMAPHANDLE * pBitmap, tagRECT * pSrc, tagRECT * pSrcClip, tagRECT * pDest, tagRECT * pDestClip, uint uROP3, byte * pBuffer, int nBufferRow, int nNumRows)
		{
			return Internal.LtDisExports.L_PaintDCBufferCallback(pCallbackData, pBitmap, pSrc, pSrcClip, pDest, pDestClip, uROP3, pBuffer, nBufferRow, nNumRows);
		}
		internal static unsafe int L_PaintDCCallback(_PAINTCALLBACKDATA * pCallbackData, _BITMAPHANDLE * pBitmap, tagRECT * pSrc, tagRECT * pSrcClip, tagRECT * pDest, tagRECT * pDestClip, uint uROP3)
		{
			return Internal.LtDisExports.L_PaintDCCallback(pCallbackData, pBitmap, pSrc, pSrcClip, pDest, pDestClip, uROP3);
		}
		internal static unsafe int L_PaintRgnDCCallback(_PAINTCALLBACKDATA * pCallbackData, _BITMAPHANDLE * pBitmap, tagRECT * pSrc, tagRECT * pClipSrc, tagRECT * pDst, tagRECT * pClipDst, uint uROP3)
		{
			return Internal.LtDisExports.L_PaintRgnDCCallback(pCallbackData, pBitmap, pSrc, pClipSrc, pDst, pClipDst, uROP3);
		}
		internal static unsafe int L_PaintRgnDCBufferCallback(_PAINTCALLBACKDATA * pCallbackData, _BITMAPHANDLE * pBitmap, tagRECT * pSrc, tagRECT * pClipSrc, tagRECT * pDst, tagRECT * pClipDst, uint uROP3, byte * pBuffer, int nRow, int nCount)
		{
			return Internal.LtDisExports.L_PaintRgnDCBufferCallback(pCallbackData, pBitmap, pSrc, pClipSrc, pDst, pClipDst, uROP3, pBuffer, nRow, nCount);
		}
		internal static unsafe int L_ProcessPlayback(HPLAYBACK__ * hPlayback, uint * puState)
		{
			return Internal.LtDisExports.L_ProcessPlayback(hPlayback, puState);
		}
		/// <summary>
		/// Returns a uint, and both of its arguments are plain uint values, so no unsafe modifier
		/// is needed.
		/// </summary>
		internal static uint L_SetDisplayMode(uint uFlagPos, uint uFlagSet)
		{
			return Internal.LtDisExports.L_SetDisplayMode(uFlagPos, uFlagSet);
		}
		internal static unsafe int L_SetPaintContrast(_BITMAPHANDLE * pBitmap, int nValue)
		{
			return Internal.LtDisExports.L_SetPaintContrast(pBitmap, nValue);
		}
		internal static unsafe int L_SetPaintGamma(_BITMAPHANDLE * pBitmap, uint uValue)
		{
			return Internal.LtDisExports.L_SetPaintGamma(pBitmap, uValue);
		}
		internal static unsafe int L_SetPaintIntensity(_BITMAPHANDLE * pBitmap, int nValue)
		{
			return Internal.LtDisExports.L_SetPaintIntensity(pBitmap, nValue);
		}
		internal static unsafe int L_SetPlaybackIndex(HPLAYBACK__ * hPlayback, int nIndex)
		{
			return Internal.LtDisExports.L_SetPlaybackIndex(hPlayback, nIndex);
		}
		/// <summary>
		/// The destination bitmap comes first and the underlay bitmap second.
		/// </summary>
		internal static unsafe int L_UnderlayBitmap(_BITMAPHANDLE * pBitmapDst, _BITMAPHANDLE * pUnderlay, uint uFlags)
		{
			return Internal.LtDisExports.L_UnderlayBitmap(pBitmapDst, pUnderlay, uFlags);
		}
		internal static unsafe int L_ValidatePlaybackLines(HPLAYBACK__ * hPlayback, int nRow, int nLines)
		{
			return Internal.LtDisExports.L_ValidatePlaybackLines(hPlayback, nRow, nLines);
		}
		/// <summary>
		/// ulLUTLength is forwarded without being checked against the size of pLUT; the Ext variant
		/// differs only in using tagL_RGBQUAD16 entries.
		/// </summary>
		internal static unsafe int L_WindowLevel(_BITMAPHANDLE * pBitmap, int nLowBit, int nHighBit, tagRGBQUAD * pLUT, uint ulLUTLength, uint uFlags)
		{
			return Internal.LtDisExports.L_WindowLevel(pBitmap, nLowBit, nHighBit, pLUT, ulLUTLength, uFlags);
		}
		internal static unsafe int L_WindowLevelExt(_BITMAPHANDLE * pBitmap, int nLowBit, int nHighBit, tagL_RGBQUAD16 * pLUT, uint ulLUTLength, uint uFlags)
		{
			return Internal.LtDisExports.L_WindowLevelExt(pBitmap, nLowBit, nHighBit, pLUT, ulLUTLength, uFlags);
		}
		/// <summary>
		/// L_WindowLevelFillLUT2 has an identical signature but calls a different export, so the
		/// two must not be merged or swapped.
		/// </summary>
		internal static unsafe int L_WindowLevelFillLUT(tagRGBQUAD * pLUT, uint ulLUTLen, uint crStart, uint crEnd, int nLow, int nHigh, uint uLowBit, uint uHighBit, int nMinValue, int nMaxValue, int nFactor, uint uFlags)
		{
			return Internal.LtDisExports.L_WindowLevelFillLUT(pLUT, ulLUTLen, crStart, crEnd, nLow, nHigh, uLowBit, uHighBit, nMinValue, nMaxValue, nFactor, uFlags);
		}
		internal static unsafe int L_WindowLevelFillLUT2(tagRGBQUAD * pLUT, uint ulLUTLen, uint crStart, uint crEnd, int nLow, int nHigh, uint uLowBit, uint uHighBit, int nMinValue, int nMaxValue, int nFactor, uint uFlags)
		{
			return Internal.LtDisExports.L_WindowLevelFillLUT2(pLUT, ulLUTLen, crStart, crEnd, nLow, nHigh, uLowBit, uHighBit, nMinValue, nMaxValue, nFactor, uFlags);
		}
		/// <summary>
		/// The start and end colours are passed as tagL_RGBQUAD16 values rather than uint, to match
		/// the 16-bit LUT entries.
		/// </summary>
		internal static unsafe int L_WindowLevelFillLUTExt(tagL_RGBQUAD16 * pLUT, uint ulLUTLen, tagL_RGBQUAD16 crStart, tagL_RGBQUAD16 crEnd, int nLow, int nHigh, uint uLowBit, uint uHighBit, int nMinValue, int nMaxValue, int nFactor, uint uFlags)
		{
			return Internal.LtDisExports.L_WindowLevelFillLUTExt(pLUT, ulLUTLen, crStart, crEnd, nLow, nHigh, uLowBit, uHighBit, nMinValue, nMaxValue, nFactor, uFlags);
		}
		/// <summary>
		/// Nothing here calls L_GetBitmapClipSegmentsMax first or checks pSegmentBuffer against any
		/// count, so the caller must size the buffer itself.
		/// </summary>
		internal static unsafe int L_GetBitmapClipSegments(_BITMAPHANDLE * pBitmap, int nRow, uint * pSegmentBuffer, uint * puSegmentCount)
		{
			return Internal.LtDisExports.L_GetBitmapClipSegments(pBitmap, nRow, pSegmentBuffer, puSegmentCount);
		}
		internal static unsafe int L_GetBitmapClipSegmentsMax(_BITMAPHANDLE * pBitmap, uint * puMaxSegments)
		{
			return Internal.LtDisExports.L_GetBitmapClipSegmentsMax(pBitmap, puMaxSegments);
		}
		/// <summary>
		/// The export's result is cast to HDC__*; fEndDoc is an int flag, handled the same way in
		/// L_PrintBitmapFast.
		/// </summary>
		internal static unsafe HDC__ * L_PrintBitmap(HDC__ * hDC, _BITMAPHANDLE * pBitmap, int nX, int nY, int nWidth, int nHeight, int fEndDoc)
		{
			return (HDC__*)Internal.LtDisExports.L_PrintBitmap(hDC, pBitmap, nX, nY, nWidth, nHeight, fEndDoc);
		}
		internal static unsafe HDC__ * L_PrintBitmapFast(HDC__ * hDC, _BITMAPHANDLE * pBitmap, int nX, int nY, int nWidth, int nHeight, int fEndDoc)
		{
			return (HDC__*)Internal.LtDisExports.L_PrintBitmapFast(hDC, pBitmap, nX, nY, nWidth, nHeight, fEndDoc);
		}
		internal static unsafe int L_ScreenCaptureBitmap(HDC__ * hDC, _BITMAPHANDLE * pBitmap, uint uStructSize, tagRECT * pRect)
		{
			return Internal.LtDisExports.L_ScreenCaptureBitmap(hDC, pBitmap, uStructSize, pRect);
		}
		/// <summary>
		/// Returns the export's int result unchanged.
		/// </summary>
		internal static unsafe int L_BitmapHasRgn(_BITMAPHANDLE * pBitmap)
		{
			return Internal.LtDisExports.L_BitmapHasRgn(pBitmap);
		}
	}
}
