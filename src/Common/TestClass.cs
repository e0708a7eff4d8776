/*
 * Declares a class with two preset public fields and a one-method interface that receives an
 * integer code.
 */
namespace Common
{
    public class TestClass
    {
        public int count = 1;
        public double d = 22.25;
    }

    public interface INotify
    {
        void OnNotify(int code);
    }
}
