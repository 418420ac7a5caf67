// Stand-in for the iTween tweening plug-in: a component on the target that tweens its position,
// scale, a value (sent to the target's onupdate method) or its renderers' alpha over "time"
// after "delay". Argument names are case-insensitive.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack, easeInCubic }

    enum Kind { Move, Scale, Value, Fade }

    Kind kind;
    Hashtable args;
    Vector3 from, to;
    float fromValue, toValue, delay, duration, elapsed;
    EaseType ease;
    bool local;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween t = Launch(target, args, Kind.Move);
        t.local = t.Flag("islocal");
        t.from = t.local ? target.transform.localPosition : target.transform.position;
        t.to = t.Axes(t.from);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween t = Launch(target, args, Kind.Scale);
        t.from = target.transform.localScale;
        t.to = t.Axes(t.from);
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        iTween t = Launch(target, args, Kind.Scale);
        t.to = target.transform.localScale;
        t.from = t.Axes(t.to);
        target.transform.localScale = t.from;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween t = Launch(target, args, Kind.Value);
        t.fromValue = t.Number("from", 0f);
        t.toValue = t.Number("to", 0f);
    }

    public static void FadeTo(GameObject target, Hashtable args)
    {
        iTween t = Launch(target, args, Kind.Fade);
        Renderer r = target.GetComponentInChildren<Renderer>();
        t.fromValue = r == null ? 1f : r.material.color.a;
        t.toValue = t.Number("alpha", 0f);
    }

    static iTween Launch(GameObject target, Hashtable args, Kind kind)
    {
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = Hash(args.Cast<DictionaryEntry>().SelectMany(e => new[] { e.Key, e.Value }).ToArray());
        t.delay = t.Number("delay", 0f);
        t.duration = t.Number("time", 1f);
        object ease = t.args["easetype"];
        // An easetype that is missing or not one of these three becomes linear here, while iTween
        // defaults to easeOutExpo.
        t.ease = ease is EaseType e ? e
            : Enum.GetNames(typeof(EaseType)).Where(n => string.Equals(n, ease as string, StringComparison.OrdinalIgnoreCase))
                .Select(n => (EaseType)Enum.Parse(typeof(EaseType), n)).FirstOrDefault();
        return t;
    }

    float Number(string key, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }

    bool Flag(string key) { return args.ContainsKey(key) && (bool)args[key]; }

    Vector3 Axes(Vector3 unchanged)
    {
        return new Vector3(Number("x", unchanged.x), Number("y", unchanged.y), Number("z", unchanged.z));
    }

    float Eased(float p)
    {
        switch (ease)
        {
            case EaseType.easeInCubic: return p * p * p;
            case EaseType.easeOutBack:
                const float s = 1.70158f;
                float q = p - 1f;
                return q * q * ((s + 1f) * q + s) + 1f;
            default: return p;
        }
    }

    void Update()
    {
        if (delay > 0f)
        {
            delay -= Time.deltaTime;
            return;
        }
        elapsed += Time.deltaTime;
        float p = duration <= 0f ? 1f : Math.Min(1f, elapsed / duration);
        float e = Eased(p);
        switch (kind)
        {
            case Kind.Move:
                Vector3 at = from + e * (to - from);
                if (local) transform.localPosition = at;
                else transform.position = at;
                break;
            case Kind.Scale:
                transform.localScale = from + e * (to - from);
                break;
            case Kind.Value:
                if (args["onupdate"] is string method)
                    Engine.Send(gameObject, method, new object[] { fromValue + e * (toValue - fromValue) }, true);
                break;
            case Kind.Fade:
                foreach (Renderer r in GetComponentsInChildren<Renderer>())
                {
                    Color c = r.material.color;
                    r.material.color = new Color(c.r, c.g, c.b, fromValue + e * (toValue - fromValue));
                }
                break;
        }
        // The tween ends without sending oncomplete or any other callback, which iTween sends when
        // one is given.
        if (p >= 1f) Destroy(this);
    }
}
