/*
 * Names a quick-text category by Id, and ToString returns its name. Equality and hashing use only
 * Id, so two instances with the same Id but different names count as one in sets and dictionary
 * lookups.
 */
namespace MelveTor.Data.QuickText
{
    public class QuickTextCategory
    {
        private long _Id;
        public long Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public override string ToString()
        {
            return _Name;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is QuickTextCategory))
            {
                return false;
            }
            return this._Id == (obj as QuickTextCategory).Id;
        }

        public override int GetHashCode()
        {
            return this._Id.GetHashCode();
        }

    }
}
