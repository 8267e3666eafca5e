// Stand-in for the iTween animation library: a component on the target that tweens it (every ease is linear here).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeInExpo, easeOutBounce }

    string kind;
    float time, delay, elapsed;
    Action oncomplete;
    Func<Action<float>> begin;   // reads the start values, gives the step for a 0..1 fraction
    Action<float> step;

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Launch(target, "move", args, () =>
        {
            Vector3 from = t.position;
            // A "y" key is ignored in this stub, unlike iTween, which also moves along y.
            Vector3 to = args.Contains("position") ? (Vector3)args["position"] : from;
            if (args.Contains("x")) to.x = Number(args, "x", 0);
            if (args.Contains("z")) to.z = Number(args, "z", 0);
            return f => t.position = from + (to - from) * f;
        });
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Launch(target, "scale", args, () =>
        {
            Vector3 from = t.localScale, to = (Vector3)args["scale"];
            return f => t.localScale = from + (to - from) * f;
        });
    }

    // Turns the short way round, as iTween does.
    public static void RotateTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Launch(target, "rotate", args, () =>
        {
            Vector3 from = t.eulerAngles;
            // Only z turns here. iTween also reads "x", "y" and "rotation".
            float turn = ((Number(args, "z", from.z) - from.z) % 360 + 540) % 360 - 180;
            return f => t.eulerAngles = new Vector3(from.x, from.y, from.z + turn * f);
        });
    }

    // Fades the canvas groups and UI graphics (images, texts) of the target and its children.
    public static void FadeTo(GameObject target, Hashtable args)
    {
        Launch(target, "fade", args, () =>
        {
            float to = Number(args, "alpha", 0);
            var steps = new List<Action<float>>();
            foreach (var g in target.GetComponentsInChildren<CanvasGroup>())
            {
                var c = g; float from = c.alpha;
                steps.Add(f => c.alpha = from + (to - from) * f);
            }
            foreach (var g in target.GetComponentsInChildren<Graphic>())
            {
                var c = g; float from = c.color.a;
                steps.Add(f => { Color col = c.color; col.a = from + (to - from) * f; c.color = col; });
            }
            return f => steps.ForEach(s => s(f));
        });
    }

    static float Number(Hashtable args, string key, float otherwise)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    static void Launch(GameObject target, string kind, Hashtable args, Func<Action<float>> begin)
    {
        float time = Number(args, "time", 1), delay = Number(args, "delay", 0);
        // oncomplete must be an Action here. iTween takes a method name string and calls it
        // through SendMessage, so a string gives null in this stub and nothing is called at the
        // end.
        Action done = args["oncomplete"] as Action;
        if (time <= 0 && delay <= 0)
        {
            begin()(1);
            if (done != null) done();
            return;
        }
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.time = time;
        tween.delay = delay;
        tween.oncomplete = done;
        tween.begin = begin;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (step == null)
        {
            // A tween that starts stops the running ones of the same kind on this object.
            foreach (var other in gameObject.GetComponents<iTween>())
                if (other != this && other.kind == kind && other.step != null) { other.enabled = false; Destroy(other); }
            step = begin();
        }
        float f = time > 0 ? Mathf.Min(1, (elapsed - delay) / time) : 1;
        step(f);
        if (f < 1) return;
        Destroy(this);
        if (oncomplete != null) oncomplete();
    }
}
