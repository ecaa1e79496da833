using System.Configuration;

namespace PointOfSales
{
    public partial class Form1
    {
        /// <summary>
        /// The till's network settings: the head office server values from outlet_deatils (as
        /// data_access reads them) and the primary till's machine name from the App.config
        /// setting "primary_system", for this part's Class1 and the 001 part's.
        /// </summary>
        public void network_setting()
        {
            data_access();
            Class1.primary_system = ConfigurationManager.AppSettings["primary_system"] ?? string.Empty;
            Advance_Credit_Order.Class1.primary_system = Class1.primary_system;
        }
    }
}
