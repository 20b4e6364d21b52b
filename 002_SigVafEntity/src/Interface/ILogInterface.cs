/*
 * Contract for recording a change to a T as old and current states plus a user string.
 */
namespace SigVaf.Entity.Interface
{
    public interface ILogInterface<T> where T : class
    {
        void SaveLog(T old, T current, string user);
    }
}
