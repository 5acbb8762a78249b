/*
 * Shows a loading screen whose four indicator points fill in one by one, plays looping background
 * music, and offers a confirm dialog whose OK button runs a caller-supplied action and whose
 * Cancel button quits the application. Awake finds every UI child and wires the dialog buttons
 * before Start launches the point animation. The animation runs until LoadFinishedCoroutine sets
 * IsLoadingFinished_, which then switches the game state to ENTERGAME.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class LoadingPanel : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it points at whichever panel woke most recently.
    /// </summary>
    public static LoadingPanel Instance;
    UILabel GameVersion_;
    /// <summary>
    /// Order matters: ShowPoint turns on a prefix of this list, Point1 first.
    /// </summary>
    List<GameObject> PointList_ = new List<GameObject>();
    /// <summary>
    /// Polled by the StartLoading loop; setting it true ends the animation at its next wake-up.
    /// </summary>
    bool IsLoadingFinished_;
    DateTime StartTime_;

    GameObject CheckBox_;
    UILabel CheckBoxText_;
    GameObject BtnCheckBoxOk_;
    GameObject BtnCheckBoxCancel_;
    Action CheckBoxOkAction_;

    UILabel UpdateGameTips_;

    GameObject MsgBox_;
    GameObject MsgBoxOkBtn_;
    AudioSource AudioSourceBackground_;

    void Awake()
    {
        Instance = this;
        // Each lookup assumes the named child exists under this hierarchy.
        GameObject go = transform.FindChild("Center_Anchor/Background").gameObject;
        GameVersion_ = go.transform.FindChild("Tip/GameVersion").GetComponent<UILabel>();
        GameObject point1 = go.transform.FindChild("LoadingContainer/Point1").gameObject;
        GameObject point2 = go.transform.FindChild("LoadingContainer/Point2").gameObject;
        GameObject point3 = go.transform.FindChild("LoadingContainer/Point3").gameObject;
        GameObject point4 = go.transform.FindChild("LoadingContainer/Point4").gameObject;
        PointList_.Add(point1);
        PointList_.Add(point2);
        PointList_.Add(point3);
        PointList_.Add(point4);

        GameVersion_.text = GameVersion.Instance.GetGameVersion();
        // The label gets the version text but stays hidden.
        GameVersion_.gameObject.SetActive(false);

        CheckBox_ = go.transform.FindChild("CheckBox").gameObject;
        CheckBox_.SetActive(false);

        CheckBoxText_ = CheckBox_.transform.FindChild("Tip").GetComponent<UILabel>();
        BtnCheckBoxOk_ = CheckBox_.transform.FindChild("BtnOk").gameObject;
        BtnCheckBoxCancel_ = CheckBox_.transform.FindChild("BtnCancel").gameObject;
        UIEventListener.Get(BtnCheckBoxOk_).onClick = OnClickCheckBoxOk;
        UIEventListener.Get(BtnCheckBoxCancel_).onClick = OnClickCheckBoxCancel;

        // Must be added before PlayBGMusic, which assigns its clip.
        AudioSourceBackground_ = gameObject.AddComponent<AudioSource>();
        PlayBGMusic();
    }


    void PlayBGMusic()
    {
        string music = LocalStorage.Instance.LoadRecord("Music");
        // A missing record counts as "music on"; only the exact value "0" skips playback.
        if (!String.IsNullOrEmpty(music) && music == "0")//关掉音效或静音
        {
            return;
        }
        UnityEngine.Object bgResource = Resources.Load("Audio/LoadingBG");
        if (bgResource == null)
        {
            return;
        }
        AudioClip clip = bgResource as AudioClip;
        AudioSourceBackground_.clip = clip;
        AudioSourceBackground_.loop = true;
        AudioSourceBackground_.Play();

        // The volume is applied after Play starts, and a stored value that is not a number makes
        // float.Parse throw.
        string volume = LocalStorage.Instance.LoadRecord("MusicVolume");
        if (!String.IsNullOrEmpty(volume))
        {
            AudioSourceBackground_.volume = float.Parse(volume);
        }
        else
        {
            AudioSourceBackground_.volume = 1;
        }
    }


    void Start()
    {
        StartCoroutine(StartLoading());
    }

    void Update()
    {
    }

    IEnumerator LoadFinishedCoroutine()
    {
        DateTime EndTime = DateTime.Now;
        TimeSpan t = EndTime.Subtract(StartTime_);
        double dInterval = t.TotalMilliseconds;
        // This waits a full second rather than the remainder, so a load that finished in 300 ms
        // ends after about 1300 ms.
        if (dInterval < 1000)//不足1秒
        {
            yield return new WaitForSeconds(1f);
        }
        // Setting the flag before the state switch stops the point loop on its next wake-up.
        IsLoadingFinished_ = true;
        GameLogic.Instance.SwitchGameState(e_GameState.ENTERGAME);
    }


    IEnumerator StartLoading()
    {
        int curNum = 0;
        IsLoadingFinished_ = false;
        StartTime_ = DateTime.Now;
        //假设加载图4个点，就是4种状态,循环切换
        while (!IsLoadingFinished_)
        {
            ShowPoint(curNum);
            curNum = curNum + 1;
            // Resetting only once curNum exceeds Count gives Count + 1 frames, so four points
            // cycle 0, 1, 2, 3, 4, 0 at 0.1 s each.
            if (curNum > PointList_.Count)
            {
                curNum = 0;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    void ShowPoint(int pointNum)
    {
        for (int i = 0; i < PointList_.Count; ++i)
        {
            GameObject go = PointList_[i];
            // With pointNum 2, Point1 and Point2 are shown and the rest are hidden.
            if (i < pointNum)
            {
                go.SetActive(true);
            }
            else
            {
                go.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Each call replaces the previous callback, so OK runs only the most recently given action.
    /// </summary>
    public void CheckBox(string text, Action call)
    {
        CheckBoxOkAction_ = call;
        this.CheckBox_.SetActive(true);
        this.CheckBoxText_.text = text;
    }

    void OnClickCheckBoxOk(GameObject go)
    {
        if (CheckBoxOkAction_ != null)
        {
            CheckBoxOkAction_();
        }
        // The box hides only after the action returns, so an exception from the action leaves it
        // visible.
        CheckBox_.SetActive(false);
    }

    void OnClickCheckBoxCancel(GameObject go)
    {
        // Cancel offers no way back; it quits the application.
        Application.Quit();
    }
}
