// Stand-in for Unity.Collections.Concurrent.ConcurrentQueue<T>: the BCL's thread-safe queue under the name src uses.
namespace Unity.Collections.Concurrent
{
    public class ConcurrentQueue<T> : System.Collections.Concurrent.ConcurrentQueue<T> { }
}
