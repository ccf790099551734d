using System.Drawing;
using System.IO;
using MelveTor;
using MelveTor.Tools;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace CalleDor.MelveTor.Tests.Data
{
    public class PdfConcatenatorTests
    {
        private static byte[] NewPdf(int pages)
        {
            using (var doc = new PdfDocument())
            using (var ms = new MemoryStream())
            {
                for (int i = 0; i < pages; i++) doc.AddPage();
                doc.Save(ms);
                return ms.ToArray();
            }
        }

        [Fact]
        public void MergesStoredPdfsAndImagesIntoOneDocument()
        {
            var concatenator = new PdfConcatenator();
            concatenator.AddPdfBytesPage(NewPdf(2));
            concatenator.AddPdfBytesPage(NewPdf(1));
            string imageFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            using (var bitmap = new Bitmap(40, 30)) bitmap.Save(imageFile);
            try
            {
                // The image file is deleted right after this call, so AddImageToPdf has to read it
                // at once.
                concatenator.AddImageToPdf(imageFile, PdfJpegImageQuality.High);
            }
            finally
            {
                File.Delete(imageFile);
            }
            // This counts the three items added. In pages the merge gives 2 + 1 + 1 for the image
            // = 4.
            Assert.Equal(3, concatenator.GetPdfCount());

            using (var merged = PdfReader.Open(new MemoryStream(concatenator.GetMergedPdfBytes()), PdfDocumentOpenMode.Import))
            {
                Assert.Equal(4, merged.PageCount);
                // The image page comes last, and its width in points equals the bitmap's 40
                // pixels.
                Assert.Equal(40, (int)merged.Pages[3].Width.Point);
            }
        }
    }
}
