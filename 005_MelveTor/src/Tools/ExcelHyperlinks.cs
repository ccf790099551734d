/*
 * Wraps a worksheet's Hyperlinks collection, which it reads from the sheet's COM object at
 * construction, and hands out ExcelHyperlink wrappers for the links it adds. Each wrapper from
 * AddHyperlink is kept in listHyperlinks, so Dispose releases those links before the collection
 * itself. Every call into Excel goes through COMTools by member name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace MelveTor.Tools
{
    public class ExcelHyperlinks
    {
        private Object _HyperlinksObject;
        private ExcelSheet _ExcelSheet;
        /// <summary>
        /// Only AddHyperlink adds to this list and only Dispose walks it; entries are never
        /// removed.
        /// </summary>
        private List<ExcelHyperlink> listHyperlinks = new List<ExcelHyperlink>();

        public Object HyperlinksObject
        {
            get
            {
                return this._HyperlinksObject;
            }
            set
            {
                if (_HyperlinksObject != null)
                {
                    Marshal.FinalReleaseComObject(_HyperlinksObject);
                    _HyperlinksObject = null;
                }

                this._HyperlinksObject = value;
            }
        }

        public ExcelSheet ExcelSheet
        {
            get
            {
                return this._ExcelSheet;
            }
        }

        internal ExcelHyperlinks(ExcelSheet excelSheet)
        {
            this._ExcelSheet = excelSheet;
            _HyperlinksObject = COMTools.GetProperty(excelSheet.SheetObject, "Hyperlinks");
        }

        ~ExcelHyperlinks()
        {
            Dispose();
        }

        /// <summary>
        /// Child links are released before the collection. The finalizer also ends up here, and
        /// nulling the field makes a repeat call skip the release.
        /// </summary>
        public void Dispose()
        {
            foreach (ExcelHyperlink xLink in listHyperlinks)
            {
                xLink.Dispose();
            }

            if (this._HyperlinksObject != null)
            {
                Marshal.FinalReleaseComObject(_HyperlinksObject);
                _HyperlinksObject = null;
            }
        }


        /// <summary>
        /// Returns null when the collection is gone or when Excel throws anywhere in the call,
        /// because the empty catch discards the exception. The arguments go to Hyperlinks.Add as
        /// Anchor, Address, SubAddress (left as Missing.Value), ScreenTip and TextToDisplay.
        /// </summary>
        public ExcelHyperlink AddHyperlink(ExcelRange range, String address, Object screenTip, Object textToDisplay)
        {
            if (_HyperlinksObject != null)
            {
                try
                {
                    Object _Removeable = COMTools.InvokeMethod(_HyperlinksObject, "Add",
                                                        range.RangeObject,
                                                        address,
                                                        Missing.Value,
                                                        screenTip,
                                                        textToDisplay);

                    // The object returned by Add is released at once. The wrapper fetches the last
                    // item of the collection instead of holding that object.
                    Marshal.FinalReleaseComObject(_Removeable);
                    // With three links already present, Count reads 4 after Add, and the new
                    // wrapper fetches Item(4), which is the position this code takes as the new
                    // link.
                    int newIndex = Convert.ToInt32(COMTools.GetProperty(_HyperlinksObject, "Count"));
                    ExcelHyperlink xHyperlink = new ExcelHyperlink(this, newIndex);
                    this.listHyperlinks.Add(xHyperlink);
                    return xHyperlink;
                }
                catch
                {
                }
            }

            return null;
        }
    }
}
