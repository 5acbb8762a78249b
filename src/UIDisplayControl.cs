using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This Class is mainly be used to set control parameters in different windows displaying.
/// For examples: When a window prepare to open other window, how to decide the window will be closed or not? all these kinds of things will be make to 
/// Effect here.
/// </summary>

public class UIDisplayControl
{
    public string TargetName;//被控制的UI窗口名称
    public List<string> SrcNameList = new List<string>();//打开此目标UI窗口的源UI窗口集
    public _CloseType CloseType = _CloseType.DontCloseLast;
    /// <summary>
    /// Each value sets what the source window does when it opens the target.
    /// </summary>
    public enum _CloseType//用以描述源UI窗口打开目标UI窗口时，此源UI窗口的行为状态
    {
        CloseLast,//关闭。用在同级窗口打开时使用，比如：主界面-->角色列表-->游戏说明，当游戏说明打开时，角色列表要关闭。
        DontCloseLast,//不关闭。用在覆盖性窗口展开时使用，比如：角色列表-->角色详情，当角色详情打开时，角色列表不需要关闭。或者是游戏操作时的设置界面。
        HideAll//隐藏当前所有的界面。用在新手引导的界面的展开上。
    }
}
