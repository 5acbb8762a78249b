using System.Net;
using System.Net.Cache;

namespace HttpProc
{
    /// <summary>
    /// WebClient/HttpWebRequest上传文件事件处理函数
    /// </summary>
    /// <param name="sender">WebClient对象</param>
    /// <param name="e">上传文件结构体</param>
    public delegate void WebClientUploadEvent(object sender, UploadEventArgs e);

    /// <summary>
    /// WebClient/HttpWebRequest上传事件结构体
    /// </summary>
    public struct UploadEventArgs
    {
        /// <summary>
        /// 上传文件大小
        /// </summary>
        public long totalBytes;
        /// <summary>
        /// 已上传文件大小
        /// </summary>
        public long bytesSent;
        /// <summary>
        /// 上传进度
        /// </summary>
        public double sendProgress;
        /// <summary>
        /// 发送速度
        /// </summary>
        public double sendSpeed;
    }
}
