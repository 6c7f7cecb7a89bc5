// Stand-in for UnityEngine.AsyncOperation (Unity engine): an operation the frame loop completes on a later
// frame; a coroutine that yields it waits for it.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }

        internal void Complete() { isDone = true; }
    }
}
