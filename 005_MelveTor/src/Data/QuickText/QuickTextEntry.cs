/*
 * Holds one quick-text snippet: a title, its text and the Id of the category it belongs to.
 * ToString returns the title. Equality and the hash code use only Id, so entries with equal Ids
 * are equal whatever their title, text or category.
 */
namespace MelveTor.Data.QuickText
{
    public class QuickTextEntry
    {
        private long _Id;
        public long Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private long _CategoryId;
        public long CategoryId
        {
            get { return _CategoryId; }
            set { _CategoryId = value; }
        }

        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        private string _QuickText;
        public string QuickText
        {
            get { return _QuickText; }
            set { _QuickText = value; }
        }

        public override string ToString()
        {
            return _Title;
        }

        public override bool Equals(object obj)
        {
            // A null obj fails this type check, so Equals returns false instead of throwing.
            if (!(obj is QuickTextEntry))
            {
                return false;
            }
            return this._Id == (obj as QuickTextEntry).Id;
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}
