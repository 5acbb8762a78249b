/// <summary>
/// One notice of the announcement JSON (RuntimeSetting.AnnouncementUrl), read by LitJson into
/// these fields by name: {"AnnouncementList": [..], "LoginAnnouncementList": [..]}, each entry
/// {"id": "1", "name": "..", "content": "..", "activitytime": "..", "start_year": "2016",
/// "start_month": "5", "start_day": "1", "start_hour": "0", "start_min": "0", "end_year": ..,
/// "end_month": .., "end_day": .., "end_hour": .., "end_min": ..}. Every value is a JSON string;
/// the numbers are converted by AnnouncementData.
/// </summary>
public class AnnouncementJsonData
{
	public string id;
	public string name;
	public string content;
	public string activitytime;
	public string start_year;
	public string start_month;
	public string start_day;
	public string start_hour;
	public string start_min;
	public string end_year;
	public string end_month;
	public string end_day;
	public string end_hour;
	public string end_min;
}
