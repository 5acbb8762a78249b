/*
 * Read-only wrappers for story dialogue config. StoryOptionData holds one choice's text and the
 * story id it leads to. StoryDialogueData exposes the fields of one dialogue line plus its option
 * list. StoryDialogueDataManager collects dialogues and skips any whose dialogue id is already
 * present.
 */
using pb;
using System.Collections.Generic;

public class StoryOptionData
{
    public StoryOptionData(string text, int storyID)
    {
        Text_ = text;
        StoryID_ = storyID;
    }

    public string GetText()
    {
        return Text_;
    }

    public int GetStoryID()
    {
        return StoryID_;
    }

    private string Text_;
    private int StoryID_;
}

public class StoryDialogueData
{
    public StoryDialogueData(StoryDialogueType pbData)
    {
        TypeRef_ = pbData;
    }

    public int GetStoryID()
    {
        return TypeRef_.StoryID;
    }

    public int GetDialogueID()
    {
        return TypeRef_.DialogueID;
    }

    public int GetRoleType()
    {
        return TypeRef_.RoleType;
    }

    public string GetNpcHeadIcon()
    {
        return TypeRef_.NpcHeadIcon;
    }

    public string GetDialogueContent()
    {
        return TypeRef_.Content;
    }

    public List<StoryOptionData> GetOptionList()
    {
        return OptionList_;
    }

    private StoryDialogueType TypeRef_;
    /// <summary>
    /// Starts empty. GetOptionList returns this live list rather than a copy, so callers add
    /// options through it.
    /// </summary>
    private List<StoryOptionData> OptionList_ = new List<StoryOptionData>();
}

public class StoryDialogueDataManager
{
    /// <summary>
    /// Duplicates are found with a linear scan by dialogue id alone, whatever the story id, and the
    /// first entry added wins.
    /// </summary>
    public void Add(StoryDialogueData data)
    {
        bool isFind = false;
        for (int i = 0; i < DataList_.Count; ++i)
        {
            if (DataList_[i].GetDialogueID() == data.GetDialogueID())
            {
                isFind = true;
                break;
            }
        }
        if (!isFind)
        {
            DataList_.Add(data);
        }
    }

    /// <summary>
    /// Returns the live list in insertion order.
    /// </summary>
    public List<StoryDialogueData> GetDataList()
    {
        return DataList_;
    }

    private List<StoryDialogueData> DataList_ = new List<StoryDialogueData>();
}
