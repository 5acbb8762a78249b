/*
 * Loads a protobuf-serialized set of editor files from a path through WWW inside a coroutine,
 * caches them in one shared list held by a lazily created singleton, and lets callers fetch that
 * list or look up an entry by name. The getters only see data once ReadLocalTxtFile has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using pb;
using System.IO;

public class MessDataMgr
{
    public MessDataMgr()
    {

    }

    private static MessDataMgr instance;
    private List<BlokusEditorFile> MessFileList_ = new List<BlokusEditorFile>();
    /// <summary>
    /// Created on first access, with no locking.
    /// </summary>
    public static MessDataMgr Instance
    {
        get
        {
            //if Instance pointer is null
            if (instance == null)
            {
                instance = new MessDataMgr();
            }
            return instance;
        }
    }

    public IEnumerator ReadLocalTxtFile(string filepath)
    {
        yield return 0;

        // Cleared before the download, so a failed load leaves the list empty.
        MessFileList_.Clear();
        WWW www = new WWW(filepath);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            GameLog.LogError(www.error);
            yield break;
        }

        byte[] msgBuf = www.bytes;
        Stream stream = new MemoryStream(msgBuf);
        var msg = ProtoBuf.Serializer.Deserialize<BlokusEditorFiles>(stream);
        for(int i = 0; i < msg.FileList.Count; ++i)
        {
            MessFileList_.Add(msg.FileList[i]);
        }
    }

    public List<BlokusEditorFile> GetMessFileList()
    {
        // Hands out the live list, so caller edits change later lookups.
        return MessFileList_;
    }

    public BlokusEditorFile GetEditorData(string messName)
    {
        // Linear scan where the first matching name wins among duplicates, returning null when
        // none match or nothing is loaded.
        for(int i = 0; i < MessFileList_.Count; ++i)
        {
            if(MessFileList_[i].Name == messName)
            {
                return MessFileList_[i];
            }
        }

        return null;
    }
}
