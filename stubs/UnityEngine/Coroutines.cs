// Stand-in for the Unity engine: coroutines and the yield instructions (null, WaitForSeconds, WaitForEndOfFrame, AsyncOperation, nested).
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// This stays 0 until the load completes and is then set to 1, whereas Unity raises it as
        /// the load goes on and holds it at 0.9 while allowSceneActivation is false.
        /// </summary>
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        /// <summary>
        /// This is stored but never used for ordering here.
        /// </summary>
        public int priority { get; set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal string name;
        internal object wait;
        internal int frame, eof;
        internal float until;
        internal bool done;

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { routine = routine, owner = owner, name = name };
            EngineHost.routines.Add(c);
            c.Resume();
            return c;
        }

        internal void Resume()
        {
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { EngineHost.LogException(e); more = false; }
            if (done) return;
            if (!more)
            {
                Stop();
                foreach (var p in EngineHost.routines.Where(p => p.wait == this).ToList()) p.Resume();
                return;
            }
            wait = routine.Current;
            frame = Time.frameCount;
            if (wait is WaitForSeconds w) until = Time.time + w.seconds;
            else if (wait is WaitForEndOfFrame) eof = EngineHost.phase == 1 ? frame : frame + 1;
            else if (wait is IEnumerator e) wait = Run(owner, e, null);
        }

        internal void Stop()
        {
            done = true;
            EngineHost.routines.Remove(this);
        }

        // Ready in the pass after Update (WaitForEndOfFrame has its own pass).
        internal bool Ready => wait switch
        {
            WaitForEndOfFrame => false,
            Coroutine c => c.done,
            _ when frame >= Time.frameCount => false,
            WaitForSeconds => Time.time >= until,
            AsyncOperation op => op.isDone,
            _ => true
        };
    }
}
