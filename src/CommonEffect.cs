/*
 * Spawns a UI effect object, attaches this component and glides the object from a start point to
 * an end point at one unit per second, then destroys it after a duration given in milliseconds.
 * CreateEffect sets the positions and the duration before calling StartPlay. StartPlay places the
 * object, turns on the per-frame movement in Update and starts the timed self-destruct coroutine.
 */
using UnityEngine;
using dordetec;

public class CommonEffect : MonoBehaviour 
{    
    /// <summary>
    /// 创建UI特效
    /// </summary>
    /// <param name="startPos">Start position.</param>
    /// <param name="endPos">End position.</param>
    /// <param name="effName">Eff name.</param>
    public static CommonEffect CreateEffect(Vector3 startPos, Vector3 endPos, string effName, int dura)
    {
        GameObject eff = UIGlobal.PlayUIEffect(effName, startPos);
        // A failed spawn yields null, so callers must check the result.
        if (eff == null)
        {
            return null;
        }
        
        CommonEffect com = eff.AddComponent<CommonEffect>();
        com.StartPos = UIGlobal.UIPosToEffectPos(startPos);
        com.EndPos = UIGlobal.UIPosToEffectPos(endPos);
        // Milliseconds become seconds, e.g. 1500 becomes 1.5.
        com.Duration_ = dura / 1000f;
        com.StartPlay();
        
        return com;
    }
    
    /// <summary>
    /// 创建静态UI特效
    /// </summary>
    /// <param name="pos">Position.</param>
    /// <param name="effName">Eff name.</param>
    public static CommonEffect CreateEffect(Vector3 pos, string effName, int dura)
    {
        // With equal points, Update stops moving at once, so the effect stays in place until the
        // timer frees it.
        return CreateEffect(pos, pos, effName, dura);
    }
    
    // Use this for initialization
    void Start() 
    {    
    }
    
    // Update is called once per frame
    void Update()
    {
        if (!IsStartPlay_)
        {
            return;
        }
        
        // Within 0.2 units the movement ends for good, and the object stays until FreeMyself
        // fires.
        if(Vector3.Distance(transform.position, EndPos) < 0.2)
        {
            IsStartPlay_ = false; 
            return;
        }
        transform.position= Vector3.MoveTowards(transform.position, EndPos, 1 * Time.deltaTime);
    }
    
    void StartPlay()
    {
        transform.position = StartPos;
        IsStartPlay_ = true;
        StartCoroutine(FreeMyself(Duration_));
    }
    
    protected System.Collections.IEnumerator FreeMyself(float freeMS)
    {
        yield return new WaitForSeconds(freeMS);
        DestroyImmediate(gameObject);
    }
    
    //////////////////////////////////////////////////////////////////////////
    /// 属性
    //////////////////////////////////////////////////////////////////////////
    bool IsStartPlay_ = false;
    public Vector3 StartPos;
    public Vector3 EndPos;
    float Duration_ = 0;
}
