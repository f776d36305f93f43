// Stand-in for UnityEngine's coroutine types: Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame
// and AsyncOperation. Runtime resumes a coroutine by what it last yielded: null or any other value the next
// frame after Update, WaitForSeconds once the simulated time has passed, WaitForEndOfFrame after LateUpdate,
// an AsyncOperation or WWW once done, a Coroutine or nested IEnumerator once it has finished.
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal string m_methodName;
        // The coroutine that yielded this one as a nested IEnumerator: stopping it stops this one too.
        internal Coroutine m_parent;
        internal bool m_done;
        internal object m_waitFor;
        internal int m_readyFrame;
        internal float m_readyTime;
        internal bool m_endOfFrame;

        internal Coroutine()
        {
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_seconds;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    // A scene load: it completes at the end of the frame that asked for it (progress 1, isDone).
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_isDone;

        public bool isDone
        {
            get { return m_isDone; }
        }

        public float progress
        {
            get { return m_isDone ? 1f : 0.9f; }
        }
    }
}
