// Stand-in for the VectorDraw CAD engine: vdGlobals (file name helpers) and the vdxFcnv
// ConversionUtilities (PDF pages, which the stand-in cannot read).
using System.IO;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.Utilities
{
    public static class vdGlobals
    {
        /// <summary>
        /// The folder part of a path (either slash), or "" when there is none.
        /// </summary>
        public static string GetDirectoryName(string path)
        {
            int at = string.IsNullOrEmpty(path) ? -1 : path.LastIndexOfAny(new[] { '\\', '/' });
            return at < 0 ? "" : path.Substring(0, at);
        }

        public static string GetFileNameWithoutExtension(string path)
        {
            string name = string.IsNullOrEmpty(path) ? "" : path.Substring(path.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            return Path.GetFileNameWithoutExtension(name);
        }
    }
}

namespace vdxFcnv
{
    public static class ConversionUtilities
    {
        /// <summary>
        /// The number of pages of a PDF file; 0, as the stand-in reads no PDF.
        /// </summary>
        public static int PDFGetPageCount(vdDocument document, string fileName)
        {
            return 0;
        }
    }
}
