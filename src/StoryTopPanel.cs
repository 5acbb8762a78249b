using UnityEngine;
using System.Collections;

/// <summary>
/// Shows one story line of the NPC at the top of the screen (StoryBottomPanel: the player's, at
/// the bottom), opened by StoryLogicObject with UIWindowShowMode.Story and a StoryDialogueData.
/// A click on the background, or the configured auto-play interval in seconds, ends the line: the
/// panel closes and "Story.Next" asks StoryLogicObject for the next one.
/// </summary>
public class StoryTopPanel : UIPanelBehaviour
{
    private GameObject CenterAnchor_;
    private UISprite HeadIcon_;
    private UILabel Content_;
    private float ShownSecs_ = 0;
    private bool IsLineOver_ = false;

    protected override void OnAwake()
    {
        CenterAnchor_ = transform.FindChild("Center_Anchor").gameObject;
        Background_ = CenterAnchor_.transform.FindChild("Background").gameObject;
        HeadIcon_ = Background_.transform.FindChild("HeadIcon").GetComponent<UISprite>();
        Content_ = Background_.transform.FindChild("Content").GetComponent<UILabel>();

        UIEventListener.Get(Background_).onClick = OnClickBackground;
    }

    protected override void OnUpdate()
    {
        ShownSecs_ += Time.deltaTime;
        if (ShownSecs_ >= GameConfig.Instance.GetStoryAutoPlayInterval())
        {
            OnClickBackground(Background_);
        }
    }

    protected override IEnumerator OnStart()
    {
        yield break;
    }

    protected override void OnBeginDestroy()
    {
    }

    protected override void OnShow(params object[] args)
    {
        StoryDialogueData data = (StoryDialogueData)args[0];
        ShownSecs_ = 0;
        IsLineOver_ = false;

        if (data.GetRoleType() == (int)e_ROLETYPE.PLAYER)
        {
            HeadIcon_.spriteName = Player.Instance.GetHeadIcon() + "_L";
        }
        else
        {
            HeadIcon_.spriteName = data.GetNpcHeadIcon() + "_L";
        }
        StartCoroutine(UIGlobal.TypewriterDialog(Content_, data.GetDialogueContent()));

        // Story windows are kept apart from the window list, so they are lifted over it here.
        UIPanelManager.Instance.StaysOnTop(gameObject);
    }

    protected override void OnReShow()
    {
    }

    protected override void OnClose()
    {
    }

    protected override void OnRegEvent()
    {
    }

    protected override void OnUnregEvent()
    {
    }

    private void OnClickBackground(GameObject go)
    {
        // A line ends once, whether by click or by the auto-play interval.
        if (IsLineOver_)
        {
            return;
        }
        IsLineOver_ = true;

        // UIManager keeps a single story window and a close by name only hides it, so the panel
        // closes itself; the next line opens the panel of its own speaker.
        CloseWindow();
        dordetec.EventDispatcher.TriggerEvent("Story.Next");
    }
}
