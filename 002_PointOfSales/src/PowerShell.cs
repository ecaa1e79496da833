/*
 * Declares an empty internal class with only a parameterless constructor and no state.
 */
using System.Windows.Forms;



namespace PointOfSales
{
    class PowerShell
    {
        public PowerShell() {}
    }
}
