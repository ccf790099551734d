/*
 * Holds one Excel hyperlink as a late-bound COM object, fetched by position from its parent
 * collection. The object is released with Marshal.FinalReleaseComObject when it is replaced,
 * disposed or finalized.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveTor.Tools
{
    public class ExcelHyperlink
    {
        private Object _HyperlinkObject;
        private ExcelHyperlinks _ExcelHyperlinks;

        public Object HyperlinkObject
        {
            get
            {
                return this._HyperlinkObject;
            }
            set
            {
                if (_HyperlinkObject != null)
                {
                    Marshal.FinalReleaseComObject(_HyperlinkObject);
                    _HyperlinkObject = null;
                }

                this._HyperlinkObject = value;
            }
        }

        public ExcelHyperlinks ExcelHyperlinks
        {
            get
            {
                return this._ExcelHyperlinks;
            }
        }

        public ExcelHyperlink(ExcelHyperlinks hyperlinks, Int32 index)
        {
            this._ExcelHyperlinks = hyperlinks;
            // Item takes a 1-based position; AddHyperlink passes the collection's Count here, so
            // this wrapper gets the link that was just added.
            _HyperlinkObject = COMTools.GetProperty(hyperlinks.HyperlinksObject, "Item", index);
        }

        ~ExcelHyperlink()
        {
            Dispose();
        }

        /// <summary>
        /// The field is nulled after release, so a second call, such as the finalizer after an
        /// explicit Dispose, does nothing.
        /// </summary>
        public void Dispose()
        {
            if (this._HyperlinkObject != null)
            {
                Marshal.FinalReleaseComObject(_HyperlinkObject);
                _HyperlinkObject = null;
            }
        }
    }
}
