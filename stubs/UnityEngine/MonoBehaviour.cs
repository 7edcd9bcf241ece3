// Stand-in for the Unity engine: MonoBehaviour (lifecycle found by name, coroutines, print).
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal override void Switch(bool on) => EngineHost.Message(this, on ? "OnEnable" : "OnDisable", null);

        public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.Run(this, routine, null);
        public Coroutine StartCoroutine(string methodName, object value = null) =>
            EngineHost.Message(this, methodName, value, false) is IEnumerator e ? Coroutine.Run(this, e, methodName) : null;
        public void StopCoroutine(string methodName) => Stop(c => c.name == methodName);
        public void StopCoroutine(IEnumerator routine) => Stop(c => ReferenceEquals(c.routine, routine));
        public void StopCoroutine(Coroutine routine) => Stop(c => ReferenceEquals(c, routine));
        public void StopAllCoroutines() => Stop(c => true);
        void Stop(System.Func<Coroutine, bool> which)
        {
            foreach (var c in EngineHost.routines.Where(c => ReferenceEquals(c.owner, this) && which(c)).ToList()) c.Stop();
        }

        public static void print(object message) => Debug.Log(message);
    }
}
