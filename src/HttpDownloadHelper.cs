/*
 * Callers queue pairs of file name and base url under one lock, and the first file queued while no
 * worker runs starts a background thread that drains the queue in order. The three delegates set
 * by init are shared by every download and run on that thread, so they must be set before the
 * first file is queued. A finished file raises success and the loop goes on; a failed one empties
 * the queue and raises failed with the file name and the error text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

/// <summary>
/// Downloads files one after the other on a background thread: a zip pack to
/// BundleConfig.localDownloadPathRoot, an .obb to BundleConfig.localDownloadObbPath, any other file
/// to BundleConfig.localPathRoot. Progress goes out as "file|done|total" in bytes; a failure drops
/// the files still queued.
/// </summary>
public static class HttpDownloadHelper
{
    private static downloadFinishDelegate m_success;
    private static downloadProgressDelegate m_progress;
    private static downloadFinishDelegate m_failed;

    private static readonly object m_lock = new object();
    private static readonly Queue<string[]> m_queue = new Queue<string[]>();
    private static bool m_running;

    public static void init(downloadFinishDelegate success, downloadProgressDelegate progress, downloadFinishDelegate failed)
    {
        m_success = success;
        m_progress = progress;
        m_failed = failed;
    }

    public static void DownLoadAsyn(string[] files, string url)
    {
        foreach (string file in files)
        {
            DownLoadAsyn(file, url);
        }
    }

    /// <summary>
    /// The m_running flag is set here and cleared in Run only under m_lock, together with Run's
    /// empty check. A file queued just as the worker finds the queue empty therefore starts a new
    /// worker and is not left behind.
    /// </summary>
    public static void DownLoadAsyn(string file, string url)
    {
        lock (m_lock)
        {
            m_queue.Enqueue(new[] { file, url });
            if (!m_running)
            {
                m_running = true;
                new Thread(Run) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>
    /// Drops the files still queued, as a failure does; the helper keeps nothing of the downloads
    /// it finished. Every clear in UpdateResourcesManager comes before it queues the next files.
    /// </summary>
    public static void clear()
    {
        lock (m_lock)
        {
            m_queue.Clear();
        }
    }

    private static void Run()
    {
        while (true)
        {
            string[] task;
            lock (m_lock)
            {
                if (m_queue.Count == 0)
                {
                    m_running = false;
                    return;
                }
                task = m_queue.Dequeue();
            }
            string error = Download(task[0], task[1]);
            if (error == null)
            {
                m_success(task[0]);
                continue;
            }
            // The queue is emptied before failed is raised, so if that callback queues new files,
            // this same loop runs them.
            lock (m_lock)
            {
                m_queue.Clear();
            }
            m_failed(error);
        }
    }

    /// <summary>
    /// Only the exact lower-case extensions match, so a name ending in .ZIP goes to localPathRoot.
    /// </summary>
    private static string Folder(string file)
    {
        string extension = Path.GetExtension(file);
        if (extension == ".zip")
        {
            return BundleConfig.localDownloadPathRoot;
        }
        return extension == ".obb" ? BundleConfig.localDownloadObbPath : BundleConfig.localPathRoot;
    }

    private static string Download(string file, string url)
    {
        try
        {
            // The file name may hold subfolders, so its whole directory is made first. The url is
            // joined to the name as is, so base res/ and a.zip fetch res/a.zip.
            string target = Path.Combine(Folder(file), file);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            using (WebClient client = new WebClient())
            using (Stream input = client.OpenRead(url + file))
            using (FileStream output = File.Create(target))
            {
                long total;
                // Without a Content-Length header, total stays 0 and Math.Max reports done as the
                // total: after the first 8192 bytes the line reads a.zip|8192|8192.
                long.TryParse(client.ResponseHeaders[HttpResponseHeader.ContentLength], out total);
                byte[] buffer = new byte[8192];
                long done = 0;
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    done += read;
                    m_progress(string.Format("{0}|{1}|{2}", file, done, Math.Max(total, done)));
                }
            }
            return null;
        }
        catch (WebException e)
        {
            return file + ": " + e.Message;
        }
        catch (IOException e)
        {
            return file + ": " + e.Message;
        }
    }
}
