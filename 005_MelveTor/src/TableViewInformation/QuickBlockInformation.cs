/*
 * Holds start and end keys and values, all typed as object.
 */
namespace MelveTor.TableViewInformation
{
    public struct QuickBlockInformation
    {
        public object StartKey;
        public object EndKey;
        public object StartValue;
        public object EndValue;
    }
}
