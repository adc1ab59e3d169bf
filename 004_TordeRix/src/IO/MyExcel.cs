/*
 * Declares MyExcel as a public class in TordeRix.IO with no members.
 */
namespace TordeRix.IO
{
    public class MyExcel
    {
    }
}
