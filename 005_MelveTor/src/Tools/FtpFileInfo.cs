using System.Text.RegularExpressions;

namespace MelveTor.Tools
{
    /// <summary>
    /// One entry of a detailed FTP listing: a Unix line ("-rw-r--r-- 1 owner group 12 Jan 01 12:00
    /// name") or an MS-DOS line ("01-01-24 12:00PM 12 name"), with its full remote path.
    /// </summary>
    public class FtpFileInfo
    {
        private static readonly Regex UnixLine = new Regex(@"^(?:\S+\s+){8}(.+)$");
        private static readonly Regex DosLine = new Regex(@"^(?:\S+\s+){3}(.+)$");

        private string _FullName;

        public FtpFileInfo(string line, string path)
        {
            Match match = char.IsDigit(line, 0) ? DosLine.Match(line) : UnixLine.Match(line);
            string name = match.Success ? match.Groups[1].Value : line.Trim();
            _FullName = path.TrimEnd('/') + "/" + name;
        }

        public string FullName
        {
            get { return _FullName; }
        }
    }
}
