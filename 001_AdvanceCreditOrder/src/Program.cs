using System;
using System. Threading.Tasks;
using Advance_Credit_Order.functions;

namespace Advance_Credit_Order
{
    /// <summary>
    /// Main has an empty body, so starting the program runs nothing and exits at once.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

        }
    }

}
