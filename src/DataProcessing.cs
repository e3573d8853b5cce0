/*
 * Declares an empty class whose parameterless constructor does nothing.
 */
namespace SelveTec
{
    class DataProcessing
    {
        public DataProcessing()
        {
        }
    }
}
