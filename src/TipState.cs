/*
 * Draws a small marker on a UI element when the tip type it registered is currently "open". The
 * static OpenStateList is shared by all instances, and Show and Hide add or remove types from it
 * without duplicates. Each instance creates its marker in Awake, places it near the top-right of
 * its BoxCollider and hides it. Register later decides whether the marker shows, based on the
 * stored type and the shared list. Since Register reads the list only when it is called, a type
 * opened afterwards shows only after a later Register or OnCall.
 */
using UnityEngine;
using System.Collections.Generic;


public class TipState : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance; holds each opened type at most once.
    /// </summary>
    private static List<e_TipStateType>  OpenStateList = new List<e_TipStateType>();
    private static GameObject TipStatePrefab;

    private e_TipStateType TipStateType_ = e_TipStateType.None;	
    private GameObject TipStateGo_;
    private BoxCollider BoxCollider_;

    #region ########################## 继承基类方法 #########################

    void Awake()
    {        
		if ( TipStatePrefab == null) 
		{
			// The template is loaded once and reused by all later instances.
			TipStatePrefab = UIGlobal.GetUITemplate( "TipState" );
		}

        BoxCollider_ = this.gameObject.GetComponent<BoxCollider>();
        TipStateGo_ = NGUITools.AddChild(this.gameObject, TipStatePrefab);        
        // 10 units in from the collider's top-right corner; e.g. size 100 by 60 gives (40, 20).
        // Needs a BoxCollider on the same object.
        TipStateGo_.transform.localPosition = new Vector3(BoxCollider_.size.x / 2f - 10, BoxCollider_.size.y / 2f - 10, 0);

        TipStateGo_.SetActive(false);        

    }

    #endregion ########################## 继承基类方法 #########################

    #region ########################## 公开静态方法 #########################    
    
    /// <summary>
    /// 寄存提示
    /// </summary>
    public void Register(e_TipStateType type)
    {                		
        TipStateType_ = type;

        // None always hides the marker.
        if (TipStateType_ == e_TipStateType.None)
        {
            TipStateGo_.SetActive(false);
            return;
        }

        //移除没有打开过的类型
        if ( !OpenStateList.Contains(TipStateType_) )
        {
            TipStateGo_.SetActive(false);
            return;            
        }        

        TipStateGo_.SetActive(true);

    }
    
    /// <summary>
    /// 触发提示
    /// </summary>
    public void Fire()
    {
        // Clears only the stored type; the marker keeps its current visibility, and afterwards
        // OnCall matches only None.
        TipStateType_ = e_TipStateType.None;
    }
    /// <summary>
    /// 打开某种提示
    /// </summary>
    /// <param name="type"></param>
    public static void Show(e_TipStateType type)
    {
        if (OpenStateList.Contains(type))
        {
            return;
        }
        OpenStateList.Add(type);
    }

    /// <summary>
    /// 关闭某种提示
    /// </summary>
    /// <param name="type"></param>
    public static void Hide(e_TipStateType type)
    {
        if (!OpenStateList.Contains(type))
        {
            return;
        }
        OpenStateList.Remove(type);
    }
    /// <summary>
    /// 触发某个提示
    /// </summary>
    /// <param name="type"></param>
    /// <param name="isShow"></param>
    void OnCall(e_TipStateType type, bool isShow)
    {
        // Calls for other types are ignored, so each instance reacts only to its own registered
        // type.
        if (type != TipStateType_)
        {
            return;
        }
        TipStateGo_.SetActive(isShow);
    }
    //--------------------------------------------------------------
    void OnEnable()
    {
    }
    //--------------------------------------------------------------
    void OnDisable()
    {
    }

    #endregion ########################## 公开静态方法 #########################
}
