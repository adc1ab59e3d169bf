/*
 * Declares an empty MyWord class in the Office namespace.
 */
namespace TordeRix.Office
{
    public class MyWord
    {
    }
}
