// Stand-in for the Unity engine: coroutines and their yield instructions. null waits a frame,
// WaitForSeconds waits game time, WaitForEndOfFrame resumes at the end of this frame, and a yielded
// Coroutine or IEnumerator is waited for; the parent goes on in the step where the child ends.
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        Coroutine parent;
        internal bool done, atEndOfFrame, waitingForChild;
        int resumeFrame;
        float resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready => !done && !atEndOfFrame && !waitingForChild && Time.frameCount >= resumeFrame && Time.time >= resumeTime;

        internal void Resume()
        {
            if (done) return;
            atEndOfFrame = waitingForChild = false;
            if (!routine.MoveNext())
            {
                Stop();
                Coroutine waiting = parent;
                parent = null;
                if (waiting != null && !waiting.done) waiting.Resume();
                return;
            }
            object yielded = routine.Current;
            resumeFrame = Time.frameCount + 1;
            resumeTime = yielded is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
            atEndOfFrame = yielded is WaitForEndOfFrame;
            if (yielded is IEnumerator nested) yielded = owner.StartCoroutine(nested);
            if (yielded is Coroutine child && !child.done)
            {
                waitingForChild = true;
                child.parent = this;
            }
        }

        internal void Stop()
        {
            done = true;
            Driver.coroutines.Remove(this);
        }
    }
}
