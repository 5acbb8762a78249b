/*
 * Holds one analytics event and serializes it with LitJson.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class AnalyticsEventData
{
    public string EventName;
    public Dictionary<string, object> Parameters;

    public AnalyticsEventData(string eventName, Dictionary<string, object> parameters)
    {
        EventName = eventName;
        Parameters = parameters;
    }
    public string ToJsonString()
    {
        Dictionary<string, Dictionary<string, object>> data = new Dictionary<string, Dictionary<string, object>>();
        // Nests the parameters under the event name, giving {"BuyItem":{...}} for the name
        // BuyItem.
        data.Add(EventName, Parameters);
        return JsonMapper.ToJson(data);
    }
}
