/*
 * Holds one integer Status that any code may read but only this assembly may set.
 */
namespace PointOfSales
{
    class RootObject
    {
        public int Status
        {
            get;
            internal set;
        }
    }
}
