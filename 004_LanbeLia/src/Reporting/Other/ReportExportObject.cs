/*
 * Describes one report to export. Its category and name are fixed at construction, while the
 * temporary file name and overwrite flag can be changed later. The two-argument constructor sets
 * OverwriteExisting to false. TempFileName stays null until a caller assigns it.
 */
namespace LanbeLia.Reporting.Other
{
    public class ReportExportObject
    {
        private string _Category;
        public string Category
        {
            get { return _Category; }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
        }

        private string _TempFileName;
        public string TempFileName
        {
            get { return _TempFileName; }
            set
            {
                if (_TempFileName == value) return;
                _TempFileName = value;
            }
        }

        private bool _OverwriteExisting;
        public bool OverwriteExisting
        {
            get { return _OverwriteExisting; }
            set
            {
                if (_OverwriteExisting == value) return;
                _OverwriteExisting = value;
            }
        }


        public ReportExportObject(string category, string name)
            : this(category, name, false)
        {
        }

        public ReportExportObject(string category, string name, bool overwriteExisting)
        {
            _Category = category;
            _Name = name;
            _OverwriteExisting = overwriteExisting;
        }

    }
}
