// Replacement for the coroutine Task helper: runs an IEnumerator as a coroutine until it ends or
// Stop() is called.
using System.Collections;
using UnityEngine;

public class Task
{
    IEnumerator coroutine;
    bool stopped;

    public bool Running { get; private set; }

    public Task(IEnumerator coroutine, bool autoStart = true)
    {
        this.coroutine = coroutine;
        if (autoStart)
        {
            Running = true;
            Engine.Resume(Run());
        }
    }

    public void Stop()
    {
        stopped = true;
        Running = false;
    }

    IEnumerator Run()
    {
        while (!stopped && coroutine.MoveNext())
            yield return coroutine.Current;
        Running = false;
    }
}
