/*
 * A view that accepts a tag object of any type through SetTag.
 */
namespace LanbeLia.Interfaces
{
    public interface ITreeTagView
    {
        void SetTag(object tag);
    }
}
