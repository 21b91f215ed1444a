// Stand-in for iTween, the tween library: a small working replacement written from the game's
// calls. Each tween is a component on its target and runs on the engine's frames while the
// target is active; a new tween of the same kind replaces the running one.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeOutBounce, easeInQuint, easeInOutQuad }

    string kind;
    Hashtable args;
    float time, elapsed;
    Vector3 from, to;
    bool pingpong, backward;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);
    /// <summary>Sends each value from "from" to "to" to the method named by "onupdate".</summary>
    public static void ValueTo(GameObject target, Hashtable args) => Launch(target, "value", args);
    /// <summary>Jiggles the position by up to the given amounts, then puts it back.</summary>
    public static void ShakePosition(GameObject target, Hashtable args) => Launch(target, "shake", args);

    public static void Stop(GameObject target)
    {
        foreach (var tween in target.components.OfType<iTween>().ToList()) tween.End();
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (var running in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList()) running.End();
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.time = tween.Number("time", 1f);
        tween.pingpong = args["looptype"] as string == "pingpong";
    }

    float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    void Start()
    {
        from = kind == "scale" ? transform.localScale : kind == "rotate" ? transform.eulerAngles
            : kind == "value" ? new Vector3(Number("from", 0f), 0f) : transform.position;
        to = kind == "value" ? new Vector3(Number("to", 0f), 0f)
            : kind == "shake" ? new Vector3(Number("x", 0f), Number("y", 0f), Number("z", 0f))
            : new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = time <= 0f ? 1f : Math.Min(elapsed / time, 1f);
        Apply(backward ? 1f - t : t);
        if (t < 1f) return;
        if (pingpong)
        {
            backward = !backward;
            elapsed = 0f;
            return;
        }
        End();
        if (args["oncomplete"] is string method)
            (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(method);
    }

    void Apply(float t)
    {
        if (kind == "shake")
        {
            float left = 1f - t;
            transform.position = from + new Vector3(Random.Range(-to.x, to.x) * left, Random.Range(-to.y, to.y) * left, Random.Range(-to.z, to.z) * left);
            return;
        }
        var value = from + (to - from) * Ease(t);
        if (kind == "move") transform.position = value;
        if (kind == "scale") transform.localScale = value;
        if (kind == "rotate") transform.eulerAngles = value;
        if (kind == "value") gameObject.SendMessage((string)args["onupdate"], value.x);
    }

    float Ease(float t)
    {
        switch (args["easetype"])
        {
            case EaseType.linear: return t;
            case EaseType.easeInQuint: return t * t * t * t * t;
            case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
            // Overshoots the target and settles back on it.
            case EaseType.spring: return 1f - (1f - t) * (1f - t) * (float)Math.Cos(2.5 * Math.PI * t);
            // Reaches the target at 1/7, 3/7 and 5/7 and drops back less each time.
            case EaseType.easeOutBounce: return 1f - Math.Abs((float)Math.Cos(3.5 * Math.PI * t)) * (1f - t) * (1f - t);
            default: return 1f - (1f - t) * (1f - t) * (1f - t);
        }
    }

    void End()
    {
        destroyed = true;
        gameObject.components.Remove(this);
    }
}
