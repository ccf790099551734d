/*
 * Collects PDFs as byte arrays in the order they are added and merges them into one PDF with
 * PdfSharp. Images first become one-page PDFs sized to their pixel dimensions, optionally after
 * being re-encoded as JPEG at a chosen quality through a temporary file. GetMergedPdfBytes imports
 * every page of every stored document into a new document and serializes it, but returns a lone
 * stored entry untouched. The stored list lasts across merges until ClearStoredPdfBytes is called,
 * and GetBytes reads a stream to its end into an exactly sized array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace MelveTor.Tools
{
    public class PdfConcatenator
    {
        public PdfConcatenator()
        {
            _printPdfBytes = new List<byte[]>();
        }

        /// <summary>
        /// Looked up on the first JPEG conversion and reused after that.
        /// </summary>
        private ImageCodecInfo _jpegImageCodecInfo = null;

        private List<byte[]> _printPdfBytes;

        public int GetPdfCount()
        {
            return _printPdfBytes.Count;
        }

        public void ClearStoredPdfBytes()
        {
            _printPdfBytes.Clear();
        }

        public void AddImageToPdf(string imageFileName, PdfJpegImageQuality quality)
        {
            using (var image = new Bitmap(imageFileName))
            {
                if (_jpegImageCodecInfo == null)
                {
                    _jpegImageCodecInfo = ImageCodecInfo.GetImageEncoders().Where(c => c.MimeType == "image/jpeg").First();
                }
                // Only the temp file's base name is reused, with a .jpg extension in the same
                // folder, so the saved JPEG carries a matching extension.
                var tempFileName = System.IO.Path.GetTempFileName();
                tempFileName = System.IO.Path.Combine(
                    System.IO.Path.GetDirectoryName(tempFileName),
                    System.IO.Path.GetFileNameWithoutExtension(tempFileName) + ".jpg");
                // The enum's numeric value is passed as the JPEG encoder's Quality parameter.
                var qualityEnc = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (int)quality);
                var encoderParams = new EncoderParameters(1);
                encoderParams.Param[0] = qualityEnc;
                image.Save(tempFileName, _jpegImageCodecInfo, encoderParams);
                // The plain overload reads the JPEG fully into a stored PDF before the temp file
                // is deleted on the next line.
                AddImageToPdf(tempFileName);
                System.IO.File.Delete(tempFileName);
            }

        }

        public void AddImageToPdf(string imageFileName)
        {

            using (var doc = new PdfDocument())
            {
                var page = doc.AddPage();

                using (var xImage = XImage.FromFile(imageFileName))
                {
                    // Page size is given in pixels, which PdfSharp takes as points, so each pixel
                    // becomes one point whatever the image's DPI.
                    page.Width = xImage.PixelWidth;
                    page.Height = xImage.PixelHeight;

                    var xGraph = XGraphics.FromPdfPage(page);
                    xGraph.DrawImage(xImage, 0, 0, xImage.PixelWidth, xImage.PixelHeight);
                }

                using (var ms = new MemoryStream())
                {
                    doc.Save(ms);
                    // Rewinds after saving so GetBytes reads from the start.
                    ms.Position = 0;
                    var reportPdfBytes = GetBytes(ms);
                    AddPdfBytesPage(reportPdfBytes);
                }
            }
        }

        public void AddPdfBytesPage(byte[] reportPdfBytes)
        {
            _printPdfBytes.Add(reportPdfBytes);
        }

        public byte[] GetMergedPdfBytes()
        {
            // A single stored PDF is returned as is, without being parsed or rebuilt.
            if (_printPdfBytes.Count == 1) return _printPdfBytes[0];

            var destDoc = new PdfDocument();
            foreach (var pdfBytes in _printPdfBytes)
            {
                using (var sourceMs = new MemoryStream(pdfBytes))
                {
                    // Import mode is what allows this document's pages to be added to destDoc.
                    var sourceDoc = PdfReader.Open(sourceMs, PdfDocumentOpenMode.Import);

                    //--- Account for Corrupt pdfs with no pages
                    if (sourceDoc.PageCount == 0) continue;

                    for (var pageNum = 0; pageNum < sourceDoc.PageCount; pageNum++)
                    {
                        destDoc.AddPage(sourceDoc.Pages[pageNum]);
                    }
                }
            }

            using (var memoryStream = new MemoryStream())
            {
                destDoc.Save(memoryStream);
                memoryStream.Position = 0;
                return GetBytes(memoryStream);
            }
        }

        /// <summary>
        /// Returns the next byte without consuming it by reading one and seeking back, so the
        /// stream must support seeking; at end of stream it returns -1 and seeks nothing.
        /// </summary>
        public int Peek(Stream stream)
        {
            int b = stream.ReadByte();
            if (b == -1)
                return b;

            stream.Seek(-1, SeekOrigin.Current);
            return b;
        }

        private byte[] GetBytes(Stream stream)
        {
            return GetBytes(stream, false);
        }

        private byte[] GetBytes(Stream stream, bool lengthIsPrepended)
        {
            // Without a length prefix the buffer starts at one byte and doubles each time it fills
            // while Peek shows more data: a 5-byte stream grows 1, 2, 4, 8 and is then trimmed to
            // 5.
            var length = 1;
            var msg = new byte[0];

            // When set, the first four bytes are read as an Int32 in machine byte order and used
            // as the starting buffer size; both calls here pass false.
            if (lengthIsPrepended)
            {
                var b = new byte[4];
                for (var i = 0; i < 4; i++)
                {
                    int currByte = stream.ReadByte();
                    if (currByte == -1)
                        throw new EndOfStreamException("There insufficient bytes in the stream");

                    b[i] = (byte)currByte;
                }

                length = BitConverter.ToInt32(b, 0);
            }

            var bytes = new byte[length];
            var offset = 0;
            int count;
            while ((count = stream.Read(bytes, offset, bytes.Length - offset)) > 0)
            {
                offset += count;
                if (offset == bytes.Length)
                {
                    var peek = Peek(stream);
                    if (peek == -1)
                        break;

                    var newBytes = new byte[bytes.Length * 2];
                    Array.Copy(bytes, newBytes, bytes.Length);
                    bytes = newBytes;
                }
            }

            // Compared with the starting length, not the grown buffer, so any grown buffer is
            // copied into an exact-size array. A stream already at its end yields an empty array,
            // since offset 0 differs from 1.
            if (offset != length)
            {
                var trimBytes = new byte[offset];
                Array.Copy(bytes, trimBytes, offset);
                msg = trimBytes;
            }
            else
            {
                msg = bytes;
            }
            return msg;
        }
    }
}
