/*
 * Declares one parameterless Run method for implementers to supply.
 */
namespace drarebex.util 
{
    public interface IThreadRunnable
    {
        void Run();
    }
}
