/*
 * Holds one shared static Task field, Launcher, which stays null until assigned.
 */
using System.Threading.Tasks;

namespace Windows
{
    internal class System
    {
        internal static Task Launcher;
    }
}
