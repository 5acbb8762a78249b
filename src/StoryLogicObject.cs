using UnityEngine;
using System;
using System.Collections.Generic;
using dordetec;

/// <summary>
/// Plays story dialogues, on the GameLogic object (GameLogic.Awake). A story is started by story ID
/// or by stage and moment; its lines are shown one at a time, the NPC's in StoryTopPanel and the
/// player's in StoryBottomPanel, each line ending with "Story.Next". When the last line is done, or
/// at once when there is no dialogue (story ID 0), the caller's callback runs; every battle start
/// waits on it.
/// </summary>
public class StoryLogicObject : MonoBehaviour
{
    // Story IDs still to play after the current one.
    private List<int> StoryIDList_ = new List<int>();
    private List<StoryDialogueData> DialogueList_ = null;
    private int DialogueIndex_ = 0;
    private Action OnFinished_ = null;

    void Awake()
    {
        EventDispatcher.AddEventListener<int, Action>("StoryLogicObject.StartStoryLogicByStoryID", StartStoryLogicByStoryID);
        EventDispatcher.AddEventListener<int, e_StoryAppearPosition, e_StoryBattleStatus, Action>("StoryLogicObject.StartStoryLogicByStageLevID", StartStoryLogicByStageLevID);
        EventDispatcher.AddEventListener("Story.Next", ProcNext);
    }

    void OnDestroy()
    {
        EventDispatcher.RemoveEventListener<int, Action>("StoryLogicObject.StartStoryLogicByStoryID", StartStoryLogicByStoryID);
        EventDispatcher.RemoveEventListener<int, e_StoryAppearPosition, e_StoryBattleStatus, Action>("StoryLogicObject.StartStoryLogicByStageLevID", StartStoryLogicByStageLevID);
        EventDispatcher.RemoveEventListener("Story.Next", ProcNext);
    }

    void StartStoryLogicByStoryID(int storyID, Action onFinished)
    {
        StoryIDList_.Clear();
        StoryIDList_.Add(storyID);
        OnFinished_ = onFinished;
        PlayNextStory();
    }

    /// <summary>
    /// Battle-screen stories are chosen by battle status, the others by where they appear; all the
    /// stage's matching stories play in config order.
    /// </summary>
    void StartStoryLogicByStageLevID(int stageLevID, e_StoryAppearPosition pos, e_StoryBattleStatus status, Action onFinished)
    {
        StoryIDList_.Clear();
        StoryStageLevDataManager mgr = StoryManager.Instance.QueryStoryByStageLevID(stageLevID);
        if (mgr != null)
        {
            List<StoryStageLevData> list = (pos == e_StoryAppearPosition.BattleUI ? mgr.QueryByBattleStatus(status) : mgr.QueryByAppearPosition(pos));
            for (int i = 0; i < list.Count; ++i)
            {
                StoryIDList_.Add(list[i].GetStoryID());
            }
        }
        OnFinished_ = onFinished;
        PlayNextStory();
    }

    /// <summary>
    /// Skips stories without dialogue; when none is left the callback runs once.
    /// </summary>
    void PlayNextStory()
    {
        while (StoryIDList_.Count > 0)
        {
            StoryDialogueDataManager mgr = StoryManager.Instance.QueryDialogueByStoryID(StoryIDList_[0]);
            StoryIDList_.RemoveAt(0);
            if (mgr != null && mgr.GetDataList().Count > 0)
            {
                DialogueList_ = mgr.GetDataList();
                DialogueIndex_ = 0;
                ShowDialogue();
                return;
            }
        }

        DialogueList_ = null;
        Action onFinished = OnFinished_;
        OnFinished_ = null;
        if (onFinished != null)
        {
            onFinished();
        }
    }

    void ShowDialogue()
    {
        StoryDialogueData data = DialogueList_[DialogueIndex_];
        if (data.GetRoleType() == (int)e_ROLETYPE.PLAYER)
        {
            UIManager.OnShowWindow<StoryBottomPanel>(UIWindowShowMode.Story, data);
        }
        else
        {
            UIManager.OnShowWindow<StoryTopPanel>(UIWindowShowMode.Story, data);
        }
    }

    /// <summary>
    /// The story panel that ended its line has closed itself, which frees UIManager's one story
    /// window for the next line.
    /// </summary>
    void ProcNext()
    {
        if (DialogueList_ == null)
        {
            return;
        }
        DialogueIndex_++;
        if (DialogueIndex_ < DialogueList_.Count)
        {
            ShowDialogue();
        }
        else
        {
            PlayNextStory();
        }
    }
}
