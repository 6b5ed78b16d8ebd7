/*
 * A new thread opens the zip with SharpZipLib and walks its entries in order. For each file it
 * creates the folder and copies the bytes. Every entry, folders too, counts toward progress. Both
 * progress and m_finishUnzip are called on that worker thread, not on Unity's main thread.
 */
using System;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Unzips a downloaded pack on a background thread, reporting progress from 0 to 1, then calls
/// m_finishUnzip.
/// </summary>
public static class ZipHelper
{
    public static ZipFinishUnZipDelegate m_finishUnzip;

    public static void DecompressionAsyn(string zipFile, string targetDir, unzipProgressDelegate progress)
    {
        new Thread(() =>
        {
            try
            {
                using (ZipFile zip = new ZipFile(zipFile))
                {
                    // count includes folder entries. For example, 3 files and 1 folder report
                    // 0.25, 0.5, 0.75 and 1. An empty zip reports no progress and still finishes
                    // true.
                    long count = zip.Count, done = 0;
                    foreach (ZipEntry entry in zip)
                    {
                        string target = Path.Combine(targetDir, entry.Name);
                        if (entry.IsFile)
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(target));
                            using (Stream input = zip.GetInputStream(entry))
                            using (FileStream output = File.Create(target))
                            {
                                input.CopyTo(output);
                            }
                        }
                        done++;
                        if (progress != null)
                        {
                            progress((float)done / count);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, from opening the zip or from any entry, ends the loop; files
                // already written stay in targetDir.
                m_finishUnzip(false, e.Message);
                return;
            }
            m_finishUnzip(true, string.Empty);
        }) { IsBackground = true }.Start();
    }
}
