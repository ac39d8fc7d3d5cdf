/*
 * Routes console output through five static methods. Each one joins its arguments into a single
 * comma-separated string, writes "null" for null arguments, and passes the result to
 * UnityEngine.Debug.Log. Debug is gated only by the m_enableDebug switch. Info, Log, Warning and
 * Error are instead gated by comparing their own Level against the shared m_Level threshold. All
 * five write through the same Debug.Log call, and Warning and Error differ only by a text prefix.
 */
using UnityEngine;
using System.Text;

public class Logs
{
    /// <summary>
    /// Off by default, so Debug calls print nothing until this is set to true; it is independent of
    /// m_Level.
    /// </summary>
    public static bool m_enableDebug = false;
    /// <summary>
    /// Severity order used by the gates: a call prints only when its own level is at or above
    /// m_Level.
    /// </summary>
    public enum Level
    {
        Info = 1,
        Log = 2,
        Warning = 3,
        Error = 4
    }
    /// <summary>
    /// The threshold starts at Log, so Info calls (1 &lt; 2) are dropped while Log, Warning and
    /// Error print; setting it to Error leaves only Error output.
    /// </summary>
    public static Level m_Level = Level.Log;



    public static void Debug(params object[] msgs)
    {
        if (!m_enableDebug)
            return;

        StringBuilder sb = new StringBuilder();
        // The counter only decides whether a separator is needed: Debug("a", null, 3) logs "a,
        // null, 3", and a call with no arguments logs an empty string.
        int i = 0;
        foreach (object msg in msgs)
        {
            if (i != 0)
            {
                sb.Append(", ");
            }
            if (null == msg)
            {
                sb.Append("null");
            }
            else
            {
                sb.Append(msg.ToString());
            }
            i++;
        }

        UnityEngine.Debug.Log(sb.ToString());
    }
    public static void Info(params object[] msgs)
    {
        // Info is the lowest level, so it passes only when m_Level is set to Info.
        if (Level.Info < m_Level)
            return;
        StringBuilder sb = new StringBuilder();
        int i = 0;
        foreach(object msg in msgs)
        {
            if (i != 0)
            {
                sb.Append(", ");
            }
            if (null == msg)
            {
                sb.Append("null");
            }
            else
            {
                sb.Append(msg.ToString());
            }
            i++;
        }

        UnityEngine.Debug.Log(sb.ToString());
    }

    public static void Log(params object[] msgs)
    {
        if (Level.Log < m_Level)
            return;
        StringBuilder sb = new StringBuilder();
        int i = 0;
        foreach (object msg in msgs)
        {
            if (i != 0)
            {
                sb.Append(", ");
            }
            if (null == msg)
            {
                sb.Append("null");
            }
            else
            {
                sb.Append(msg.ToString());
            }
            i++;
        }

        UnityEngine.Debug.Log(sb.ToString());
    }

    public static void Warning(params object[] msgs)
    {
        if (Level.Warning < m_Level)
            return;
        StringBuilder sb = new StringBuilder();
        int i = 0;
        foreach (object msg in msgs)
        {
            if (i != 0)
            {
                sb.Append(", ");
            }
            if (null == msg)
            {
                sb.Append("null");
            }
            else
            {
                sb.Append(msg.ToString());
            }
            i++;
        }

        // The marker is joined to the message with no space in between.
        UnityEngine.Debug.Log("~~## Warning ##~~" + sb.ToString());
    }

    public static void Error(params object[] msgs)
    {
        if (Level.Error < m_Level)
            return;
        
        StringBuilder sb = new StringBuilder();
        int i = 0;
        foreach (object msg in msgs)
        {
            if (i != 0)
            {
                sb.Append(", ");
            }
            if (null == msg)
            {
                sb.Append("null");
            }
            else
            {
                sb.Append(msg.ToString());
            }
            i++;
        }

        UnityEngine.Debug.Log("~~## ERROR ##~~" + sb.ToString());
    }
}
