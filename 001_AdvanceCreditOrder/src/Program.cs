using System;
using System. Threading.Tasks;
using Advance_Credit_Order.functions;

namespace Advance_Credit_Order
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Class1.primary_system = System.Configuration.ConfigurationManager.AppSettings["primary_system"];
            System.Windows.Forms.Application.Run(new MainForm());
        }
    }

}
