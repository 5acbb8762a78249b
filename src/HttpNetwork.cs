using System.Collections;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

/// <summary>
/// HTTP posts run as coroutines: the request goes out at once and the coroutine ends when the
/// answer is in, without blocking the frame.
/// </summary>
public static class HttpNetwork
{
    private static HttpClient Client_ = new HttpClient();

    /// <summary>
    /// POSTs postData (UTF-8 JSON, an analytics event) to url; a failure is logged.
    /// </summary>
    public static IEnumerator ImmediatelyPost(string url, byte[] postData)
    {
        ByteArrayContent content = new ByteArrayContent(postData);
        content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
        Task<HttpResponseMessage> task = Client_.PostAsync(url, content);
        while (!task.IsCompleted)
        {
            yield return null;
        }
        if (task.Status != TaskStatus.RanToCompletion || !task.Result.IsSuccessStatusCode)
        {
            GameLog.LogError("Post to " + url + " failed: " + (task.Exception != null ? task.Exception.GetBaseException().Message : task.IsCanceled ? "timed out" : task.Result.StatusCode.ToString()));
        }
    }
}
