/*
 * Interface with one member, Clear, that every implementing type must provide.
 */
namespace Common.Pool
{
    public interface IPool
    {
        void Clear();
    }
}
