using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// Log categories; GameLog.InitLogType turns them on or off.
/// </summary>
[Flags]
public enum CustomLogType
{
    Log = 1,
    Info = 2,
    Warning = 4,
    Error = 8,
    ALL = Log | Info | Warning | Error
}

/// <summary>
/// Game-wide logger. A message is written only when its category has been enabled with
/// InitLogType; errors also go to the console (Debug.LogError). Once CreateOutDoc has opened the
/// log output, every message goes to the day's log file, persistentDataPath/Log/yyyy-MM-dd.log, as
/// one line "yyyy-MM-dd HH:mm:ss.fff [Category] message". A background thread appends the lines,
/// so callers on any thread never wait on the disk; StopLogThread writes what is queued and ends
/// the thread.
/// HttpUploadFile sends these files when the server asks for the client's log.
/// </summary>
public static class GameLog
{
    private static CustomLogType LogType_ = 0;
    private static Queue<string> Lines_ = new Queue<string>();
    private static Thread LogThread_ = null;
    private static bool Stopping_ = false;
    private static string LogDir_ = null;

    /// <summary>
    /// Opens the log output; 0, the only kind, is the daily text file.
    /// </summary>
    public static void CreateOutDoc(int type)
    {
        if (LogThread_ != null)
        {
            return;
        }
        LogDir_ = Path.Combine(Application.persistentDataPath, "Log");
        Directory.CreateDirectory(LogDir_);
        Stopping_ = false;
        LogThread_ = new Thread(WriteLoop);
        LogThread_.IsBackground = true;
        LogThread_.Start();
    }

    public static void InitLogType(CustomLogType type, bool enable)
    {
        LogType_ = enable ? LogType_ | type : LogType_ & ~type;
    }

    public static void Log(string message)
    {
        Write(CustomLogType.Log, message);
    }
    public static void LogInfo(string message)
    {
        Write(CustomLogType.Info, message);
    }
    public static void LogWarning(string message)
    {
        Write(CustomLogType.Warning, message);
    }
    public static void LogError(string message)
    {
        Write(CustomLogType.Error, message);
    }

    public static void StopLogThread()
    {
        if (LogThread_ == null)
        {
            return;
        }
        lock (Lines_)
        {
            Stopping_ = true;
            Monitor.Pulse(Lines_);
        }
        LogThread_.Join();
        LogThread_ = null;
    }

    // The day's log file; null before CreateOutDoc.
    public static string GetLogFilePath(DateTime day)
    {
        return LogDir_ == null ? null : Path.Combine(LogDir_, day.ToString("yyyy-MM-dd") + ".log");
    }

    private static void Write(CustomLogType type, string message)
    {
        if ((LogType_ & type) == 0)
        {
            return;
        }
        if (type == CustomLogType.Error)
        {
            Debug.LogError(message);
        }
        lock (Lines_)
        {
            if (LogThread_ != null && !Stopping_)
            {
                Lines_.Enqueue(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + type + "] " + message);
                Monitor.Pulse(Lines_);
            }
        }
    }

    private static void WriteLoop()
    {
        while (true)
        {
            List<string> lines = new List<string>();
            lock (Lines_)
            {
                while (Lines_.Count == 0 && !Stopping_)
                {
                    Monitor.Wait(Lines_);
                }
                lines.AddRange(Lines_);
                Lines_.Clear();
            }
            if (lines.Count == 0)
            {
                return;
            }
            try
            {
                File.AppendAllLines(GetLogFilePath(DateTime.Now), lines);
            }
            catch (IOException)
            {
                // A file that can't be written loses these lines; the thread goes on.
            }
        }
    }
}
