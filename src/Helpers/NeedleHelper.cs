/*
 * Empty internal helper class in the MelteDor.Helpers namespace.
 */
namespace MelteDor.Helpers
{
    internal class NeedleHelper
    {
    }
}
