using System.Net;
using System.Net.Cache;

namespace HttpProc
{
    /// <summary>
    /// WebClient/HttpWebRequest下载文件事件处理函数
    /// </summary>
    /// <param name="sender">WebClient对象</param>
    /// <param name="e">下载文件结构体</param>
    public delegate void WebClientDownloadEvent(object sender, DownloadEventArgs e);

    /// <summary>
    /// A struct, so each handler receives its own copy, and field changes it makes do not reach the
    /// raiser. In a default instance receivedBuffer is null and both byte counts are 0.
    /// </summary>
    public struct DownloadEventArgs
    {
        /// <summary>
        /// 下载文件大小
        /// </summary>
        public long totalBytes;
        /// <summary>
        /// 已经下载大小
        /// </summary>
        public long bytesReceived;
        /// <summary>
        /// 下载进度百分比
        /// </summary>
        public double ReceiveProgress;
        /// <summary>
        /// 下载的数据
        /// </summary>
        public byte[] receivedBuffer;
        /// <summary>
        /// 接受速度
        /// </summary>
        public double receiveSpeed;
    }
}
