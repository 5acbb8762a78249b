/*
 * Parses announcement JSON into two lists, general announcements and login-screen announcements,
 * and reports which of them are in their time window now. DecodeAnnouncementList reads the two
 * keys independently, so a missing key only skips that list. Both lists only grow, so repeated
 * decodes append. An ID already present in the same list is logged and the new record discarded,
 * which keeps the first version of each ID.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class AnnouncementDataManager
{
	
	private List<AnnouncementData> DataList_ = new List<AnnouncementData>();
	private List<AnnouncementData> LoginAnnounceDataList_ = new List<AnnouncementData>();


	
	public AnnouncementDataManager()
	{
		
	}
	
	
	public bool DecodeAnnouncementList(String text)
	{
		// Malformed JSON throws from LitJson and is not caught here. A record that fails
		// conversion also throws partway through, leaving the earlier records already added.
		// Otherwise the method returns true.
		Dictionary<string, List<AnnouncementJsonData>> dict = JsonMapper.ToObject<Dictionary<string, List<AnnouncementJsonData>>> (text);
		string key = "AnnouncementList";
		
		//通用公告用AnnouncementList,  登录界面公告用LoginAnnouncementList
		if (dict.ContainsKey(key))
		{
			List<AnnouncementJsonData> list = dict[key];
			for (int i = 0; i < list.Count; i++)
			{
				AnnouncementData data = new AnnouncementData(list[i]);
				Add(data);
			}
		}
		else
		{
			GameLog.LogInfo("!dict.ContainsKey = AnnouncementList");
		}

		//没有登录公告，也加载
			string loginKey = "LoginAnnouncementList";
			if (dict.ContainsKey(loginKey))
			{
				List<AnnouncementJsonData> loginList = dict[loginKey];
				for (int i = 0; i < loginList.Count; i++)
				{
					AnnouncementData data = new AnnouncementData(loginList[i]);
					AddLogin(data);
				}
			}
		return true;

	}

	public void Add(AnnouncementData data)
	{
		//ID 不能重复
		bool isRepeatID = false;
		// Duplicates are checked only within this list by a linear scan. The same ID may still
		// appear in the login list.
		for (int i = 0; i < DataList_.Count; i++)
		{
			if(DataList_[i].GetID() == data.GetID())
			{
				isRepeatID = true;
				break;
			}
		}
		
		if (!isRepeatID)
		{
			DataList_.Add(data);
		}
		else
		{
			GameLog.LogError("公告["+data.GetID()+"]ID重复");
		}
	}

	
	//获取当前可用的公告信息
	public List<AnnouncementData> GetAvailbleAnnouncementDataList()
	{
		// The filter runs against the current clock on every call. The returned list is new, but
		// its items are the stored objects.
		List<AnnouncementData> newList = new List<AnnouncementData>();
		for (int i = 0; i < DataList_.Count; i++)
		{
			if (DataList_[i].IsNowInAnnouncementTime())
			{
				newList.Add(DataList_[i]);
			}
		}
		return newList;
	}

	public bool IsShowLoginAnnouncement(){
		// Builds the full filtered list just to test whether it is non-empty.
		return this.GetAvailbleLoginAnnouncementDataList().Count > 0;
	}

	/// <summary>
	/// 登录公告
	/// </summary>
	/// <returns>The availble login announcement data list.</returns>
	public List<AnnouncementData> GetAvailbleLoginAnnouncementDataList()
	{
		List<AnnouncementData> newList = new List<AnnouncementData>();
		for (int i = 0; i < LoginAnnounceDataList_.Count; i++)
		{
			if (LoginAnnounceDataList_[i].IsNowInAnnouncementTime())
			{
				newList.Add(LoginAnnounceDataList_[i]);
			}
		}
		return newList;
	}

	public void AddLogin(AnnouncementData data)
	{
		//ID 不能重复
		bool isRepeatID = false;
		// Same first-wins ID rule as Add, applied to the login list only.
		for (int i = 0; i < LoginAnnounceDataList_.Count; i++)
		{
			if(LoginAnnounceDataList_[i].GetID() == data.GetID())
			{
				isRepeatID = true;
				break;
			}
		}
		
		if (!isRepeatID)
		{
			LoginAnnounceDataList_.Add(data);
		}
		else
		{
			GameLog.LogError("登录公告["+data.GetID()+"]ID重复");
		}
	}
}
