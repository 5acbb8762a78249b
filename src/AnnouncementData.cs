/*
 * Holds one announcement built from its JSON record, with start and end stored as plain integer
 * fields. IsNowInAnnouncementTime turns them into DateTime values and checks the device's local
 * clock against that window.
 */
using System;

public class AnnouncementTime
{
	public int Year;
	public int Month;
	public int Day;
	
	public int Hour;
	public int Min;
	
	public AnnouncementTime(){}

	public override string ToString ()
	{
		// The year is zero-padded to four digits and the other fields to two. For example, Hour 9
		// and Min 5 end as "09:05".
		return string.Format("{0:0000}年{1:00}月{2:00}日{3:00}:{4:00}", Year, Month, Day, Hour, Min);
	}
	public DateTime ToDateTime()
	{
		// Seconds are always zero. Field values that DateTime rejects, such as Month 13, throw
		// ArgumentOutOfRangeException.
		DateTime time = new DateTime(Year, Month, Day, Hour, Min, 0);
		return time;
	}
	
	
}
public class AnnouncementData
{
	public int ID;
	public string Name;
	public string Content;
	public string ActivityTime;
	
	public AnnouncementTime StartTime = new AnnouncementTime();
	public AnnouncementTime EndTime = new AnnouncementTime();
	
	
	public AnnouncementData(AnnouncementJsonData dic)
	{
		// Each numeric field goes through Convert.ToInt32. A value it cannot convert throws out of
		// the constructor, and no announcement is built.
		ID = 			Convert.ToInt32(dic.id);
		Name = 			dic.name;
		StartTime.Year = 	Convert.ToInt32(dic.start_year);
		StartTime.Month = 	Convert.ToInt32(dic.start_month);
		StartTime.Day = 	Convert.ToInt32(dic.start_day);
		StartTime.Hour = 	Convert.ToInt32(dic.start_hour);
		StartTime.Min = 	Convert.ToInt32(dic.start_min);
		
		EndTime.Year = 		Convert.ToInt32(dic.end_year);
		EndTime.Month = 	Convert.ToInt32(dic.end_month);
		EndTime.Day = 		Convert.ToInt32(dic.end_day);
		EndTime.Hour = 		Convert.ToInt32(dic.end_hour);
		EndTime.Min = 		Convert.ToInt32(dic.end_min);
		
		ActivityTime = 		dic.activitytime;
		Content = 		dic.content;
		
		
	}
	
	public int GetID() {	return ID;	}
	public String GetName()	{	return Name;	}
	public string GetContent()	{	return Content;	}
	public String GetActivityTime()	{	return ActivityTime;	}
	
	//是否正在可用时间
	public bool IsNowInAnnouncementTime()
	{
		DateTime startLocalDateTime = System.DateTime.Now;
		DateTime startTime = StartTime.ToDateTime();
		DateTime endTime = EndTime.ToDateTime();
		
		TimeSpan startTimeSpan = startLocalDateTime.Subtract(startTime);
		// The start is inclusive and the end exclusive. At exactly the start minute the result is
		// true; at exactly the end minute it is false.
		if(startTimeSpan.TotalSeconds>=0)
		{
			TimeSpan endTimeSpan = startLocalDateTime.Subtract(endTime);
			if(endTimeSpan.TotalSeconds<0)
			{
				//时间在 [startTime, endTime]之间可用
				return true;
			}
		}
		return false;
	}	
}
