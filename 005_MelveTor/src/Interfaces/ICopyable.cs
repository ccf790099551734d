/*
 * Generic copying contract offering both Copy and DeepCopy, each returning T.
 */
namespace MelveTor.Interfaces
{
    public interface ICopyable<T>
    {
        T Copy();
        T DeepCopy();
    }
}
