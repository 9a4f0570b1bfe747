/*
 * One static path value, shared by all code in the process.
 */
namespace CoefficientsCalculation
{
    static class FileName
    {
        public static string PathFile { get; set; }
    }
}
