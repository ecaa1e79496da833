/*
 * Keeps the int passed to its constructor in a private field that has no accessor.
 */
namespace PointOfSales
{
    class Thickness
    {
        private int v;

        public Thickness(int v)
        {
            this.v = v;
        }
    }
}
