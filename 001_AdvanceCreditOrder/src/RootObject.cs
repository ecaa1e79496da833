/*
 * Holds an integer Status that only code in this assembly can set.
 */
namespace Advance_Credit_Order
{
    class RootObject
    {
        public int Status { get; internal set; }
    }
}
