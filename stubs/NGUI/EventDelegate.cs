// Stand-in for the NGUI UI library: EventDelegate (a target and a method name, as the inspector wires them).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public MonoBehaviour target;
    public string methodName;
    public string[] parameters = new string[0];   // the inspector's arguments, for a method that takes strings

    public EventDelegate() { }

    public EventDelegate(MonoBehaviour target, string methodName, params string[] parameters)
    {
        this.target = target;
        this.methodName = methodName;
        this.parameters = parameters;
    }

    // Calls the target's method of that name taking the parameters, private ones and inherited ones too.
    public void Execute()
    {
        if (target == null) return;
        const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(methodName, flags, null, Array.ConvertAll(parameters, p => typeof(string)), null);
            if (m != null)
            {
                m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, Array.ConvertAll(parameters, p => (object)p), null);
                return;
            }
        }
        Debug.LogError("EventDelegate: " + target.GetType().Name + " has no method " + methodName);
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; i++) list[i].Execute();
    }
}
