// Stand-in for Cysharp's UniTaskVoid: the fire-and-forget return type; an exception that ends such a method
// is logged with Debug.LogException (cancellation is silent).
using System.Runtime.CompilerServices;

namespace Cysharp.Threading.Tasks
{
    [AsyncMethodBuilder(typeof(AsyncUniTaskVoidMethodBuilder))]
    public readonly struct UniTaskVoid
    {
        /// <summary>Nothing to do: the method builder already reports failures.</summary>
        public void Forget()
        {
        }
    }
}
