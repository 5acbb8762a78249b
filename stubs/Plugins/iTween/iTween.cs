// Stand-in for the iTween plug-in, written from its callers (BattlePanel, PvpPracticePanel,
// UIHomeManager, PveAccountPanel ...): MoveTo, MoveFrom, ScaleTo, RotateTo and ValueTo with the
// Hash keys they pass (time, delay, easetype, islocal, position, scale, rotation, from, to,
// onupdate, onupdatetarget, oncomplete, oncompletetarget, oncompleteparams). Each call adds an
// iTween component to the object, which moves the value over frames in game time (after the
// delay, from where the object then is) and sends the callbacks by name with SendMessage to their
// target objects, or to the tweened object when no target is given. Unknown keys are ignored.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInExpo, easeInOutQuad, easeOutExpo, easeOutQuad }

    private enum Kind { Move, Scale, Rotate, Value }

    private Kind kind_;
    private Hashtable args_;
    private float time_ = 1f;
    private float delay_;
    private float elapsed_;
    private bool started_;
    private bool isLocal_;
    private EaseType easeType_ = EaseType.easeOutExpo;
    private Vector3 from_;
    private Vector3 to_;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }

    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }

    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.Value, args); }

    /// <summary>Puts the object at the given position at once and moves it back to where it was.</summary>
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        bool isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        Vector3 back = isLocal ? target.transform.localPosition : target.transform.position;
        if (isLocal)
            target.transform.localPosition = (Vector3)args["position"];
        else
            target.transform.position = (Vector3)args["position"];
        args = (Hashtable)args.Clone();
        args["position"] = back;
        Launch(target, Kind.Move, args);
    }

    private static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind_ = kind;
        tween.args_ = args;
        if (args.ContainsKey("time"))
            tween.time_ = Convert.ToSingle(args["time"]);
        if (args.ContainsKey("delay"))
            tween.delay_ = Convert.ToSingle(args["delay"]);
        if (args.ContainsKey("easetype"))
            tween.easeType_ = (EaseType)args["easetype"];
        if (args.ContainsKey("islocal"))
            tween.isLocal_ = (bool)args["islocal"];
    }

    void Update()
    {
        if (!started_)
        {
            delay_ -= Time.deltaTime;
            if (delay_ > 0)
                return;
            Begin();
            started_ = true;
        }
        elapsed_ += Time.deltaTime;
        float progress = time_ <= 0 ? 1 : Math.Min(elapsed_ / time_, 1);
        Vector3 current = from_ + (to_ - from_) * Ease(progress);
        Apply(current);
        if (kind_ == Kind.Value)
            Send("onupdate", "onupdatetarget", current.x);
        if (progress >= 1)
        {
            Destroy(this);
            Send("oncomplete", "oncompletetarget", args_["oncompleteparams"]);
        }
    }

    /// <summary>Takes the start and end values when the tween starts (after its delay).</summary>
    private void Begin()
    {
        Transform target = transform;
        switch (kind_)
        {
            case Kind.Move:
                from_ = isLocal_ ? target.localPosition : target.position;
                to_ = (Vector3)args_["position"];
                break;
            case Kind.Scale:
                from_ = target.localScale;
                to_ = (Vector3)args_["scale"];
                break;
            case Kind.Rotate:
                from_ = isLocal_ ? target.localEulerAngles : target.eulerAngles;
                Vector3 to = (Vector3)args_["rotation"];
                // Turns the short way round to the given angles.
                to_ = from_ + new Vector3(ShortTurn(to.x - from_.x), ShortTurn(to.y - from_.y), ShortTurn(to.z - from_.z));
                break;
            case Kind.Value:
                from_ = new Vector3(Convert.ToSingle(args_["from"]), 0, 0);
                to_ = new Vector3(Convert.ToSingle(args_["to"]), 0, 0);
                break;
        }
    }

    private void Apply(Vector3 current)
    {
        Transform target = transform;
        switch (kind_)
        {
            case Kind.Move:
                if (isLocal_) target.localPosition = current; else target.position = current;
                break;
            case Kind.Scale:
                target.localScale = current;
                break;
            case Kind.Rotate:
                if (isLocal_) target.localEulerAngles = current; else target.eulerAngles = current;
                break;
        }
    }

    private void Send(string nameKey, string targetKey, object value)
    {
        if (!(args_[nameKey] is string method))
            return;
        GameObject receiver = args_[targetKey] as GameObject ?? gameObject;
        if (receiver == null)
            return;
        if (value == null)
            receiver.SendMessage(method);
        else
            receiver.SendMessage(method, value);
    }

    private static float ShortTurn(float degrees)
    {
        degrees %= 360;
        return degrees > 180 ? degrees - 360 : degrees < -180 ? degrees + 360 : degrees;
    }

    private float Ease(float t)
    {
        switch (easeType_)
        {
            case EaseType.easeInExpo: return t <= 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
            case EaseType.easeOutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
            case EaseType.easeOutQuad: return 1 - (1 - t) * (1 - t);
            default: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
        }
    }
}
