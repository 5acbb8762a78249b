using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

/// <summary>
/// Sends the client's log to the server when it asks for it (GS2CRequestLogFile).
/// </summary>
public static class HttpUploadFile
{
    /// <summary>
    /// POSTs, as multipart/form-data to destAddr, the fields playerName, startLogTime and
    /// endLogTime and one part "file" per day's log file (GameLog) from the start day to the end
    /// day, named "playerName_yyyy-MM-dd.log". The times are read as dates ("2016-05-01
    /// 10:00:00"). The upload runs in the background; its outcome is logged.
    /// </summary>
    public static void TestHttpUploadFile(string destAddr, string playerName, string startLogTime, string endLogTime)
    {
        DateTime start, end;
        if (!DateTime.TryParse(startLogTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out start)
            || !DateTime.TryParse(endLogTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out end))
        {
            GameLog.LogError("Log upload: bad time range " + startLogTime + " - " + endLogTime);
            return;
        }

        MultipartFormDataContent form = new MultipartFormDataContent();
        form.Add(new StringContent(playerName), "playerName");
        form.Add(new StringContent(startLogTime), "startLogTime");
        form.Add(new StringContent(endLogTime), "endLogTime");
        for (DateTime day = start.Date; day <= end.Date; day = day.AddDays(1))
        {
            string path = GameLog.GetLogFilePath(day);
            if (path == null || !File.Exists(path))
            {
                continue;
            }
            // The log thread may be appending to the file meanwhile.
            using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (MemoryStream bytes = new MemoryStream())
            {
                file.CopyTo(bytes);
                form.Add(new ByteArrayContent(bytes.ToArray()), "file", playerName + "_" + day.ToString("yyyy-MM-dd") + ".log");
            }
        }

        HttpClient client = new HttpClient();
        client.PostAsync(destAddr, form).ContinueWith(task =>
        {
            if (task.Status == TaskStatus.RanToCompletion && task.Result.IsSuccessStatusCode)
            {
                GameLog.Log("Log upload to " + destAddr + " done");
            }
            else
            {
                GameLog.LogError("Log upload to " + destAddr + " failed: " + (task.Exception != null ? task.Exception.GetBaseException().Message : task.IsCanceled ? "timed out" : task.Result.StatusCode.ToString()));
            }
            client.Dispose();
        });
    }
}
