// Stand-in for the LeanTween tween library: the tweens that the game makes, interpolated each
// frame of the engine stand-in, ending on the target value and then calling the completion action.
using System;
using System.Collections;
using UnityEngine;

public class LTDescr
{
    internal Action onComplete;

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }
}

public static class LeanTween
{
    private static int maxTweens = 400;
    private static int running;

    public static void init(int maxSimultaneousTweens)
    {
        maxTweens = maxSimultaneousTweens;
    }

    public static LTDescr scale(GameObject obj, Vector3 to, float time)
    {
        Vector3 from = obj.transform.localScale;
        return Tween(time, t => obj.transform.localScale = new Vector3(Lerp(from.x, to.x, t), Lerp(from.y, to.y, t), Lerp(from.z, to.z, t)));
    }

    public static LTDescr moveY(GameObject obj, float to, float time)
    {
        float from = obj.transform.position.y;
        return Tween(time, t => obj.transform.position.y = Lerp(from, to, t));
    }

    private static float Lerp(float from, float to, float t)
    {
        return from + (to - from) * t;
    }

    private static LTDescr Tween(float time, Action<float> set)
    {
        LTDescr d = new LTDescr();
        if (running >= maxTweens)
        {
            Debug.Log("LeanTween: no room for another tween; raise init's maximum");
            return d;
        }
        Engine.Resume(Run(d, time, set));
        return d;
    }

    private static IEnumerator Run(LTDescr d, float time, Action<float> set)
    {
        running++;
        float start = Time.time;
        yield return null;
        while (Time.time - start < time)
        {
            set((Time.time - start) / time);
            yield return null;
        }
        set(1);
        running--;
        d.onComplete?.Invoke();
    }
}
