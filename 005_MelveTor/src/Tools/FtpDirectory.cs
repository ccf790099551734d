using System.Collections.Generic;

namespace MelveTor.Tools
{
    /// <summary>
    /// The entries of one detailed FTP directory listing (LIST), one per non-empty line.
    /// </summary>
    public class FtpDirectory : List<FtpFileInfo>
    {
        public FtpDirectory(string listing, string path)
        {
            foreach (string line in listing.Split('\n'))
            {
                if (line.Trim().Length > 0)
                    Add(new FtpFileInfo(line, path));
            }
        }
    }
}
