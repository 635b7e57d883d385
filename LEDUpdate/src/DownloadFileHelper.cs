/*
 * Fetches an update description and then an update package over HTTP, keeping every result in
 * static fields that the calls share. GetUpdateDescriptionFile reads a link from a small local
 * text file and downloads the XML it points to. It returns the local XML path and the link's
 * folder. CheckIsLatestVersion takes those two values, fills the ftp* fields and builds
 * downloadLinkPath and downloadFilePath, so it must run after the first call and before those
 * paths are used. Every file name taken from downloaded or read text must pass IsInTargetFolder
 * before it is joined to the download folder. DownloadFile streams a URL to disk with optional
 * resume and progress display, and shares its counters with ShowSpeedAndPercentage.
 */
using System;
using System.Xml;
using System.Text;
using LEDCommon;
using System.IO;
using System.Windows.Forms;
using System.Net;

namespace LEDUpdate
{
    public static class DownloadFileHelper
    {
        /// <summary>
        /// Name of the link file, looked up under PathManager.DownloadLinkPath.
        /// </summary>
        private const string ledecsFilename = "led-ecs.txt";
        /// <summary>
        /// Serves both as the size limit of the link file and as the read buffer size in
        /// DownloadFile.
        /// </summary>
        private const int maxLinkChars = 1024;

        /// <summary>
        /// 下载文件的本地路径
        /// </summary>
        public static string downloadFilePath;
        /// <summary>
        /// 下载文件的链接路径
        /// </summary>
        public static string downloadLinkPath;

        /// <summary>
        /// 软件名称
        /// </summary>
        public static string ftpSoftname;
        /// <summary>
        /// 软件版本
        /// </summary>
        public static string ftpVersion;
        /// <summary>
        /// 发布时间
        /// </summary>
        public static string ftpPublishtime;
        /// <summary>
        /// MD5哈希码
        /// </summary>
        public static string ftpMd5;
        /// <summary>
        /// 描述
        /// </summary>
        public static string ftpDescription;

        /// <summary>
        /// Set only by a successful CheckIsLatestVersion, and reset to null at the start of each
        /// check.
        /// </summary>
        public static string latestVersionDescription; //记录最新版本检查情况

        /// <summary>
        /// Set together with isChecked, only after the description was fully read.
        /// </summary>
        public static DateTime checkedTime; //记录最近检查时间

        /// <summary>
        /// 检查更新标记
        /// </summary>
        public static bool isChecked = false;

        /// <summary>
        /// Shared by every CheckIsLatestVersion call; each Load replaces the previous content.
        /// </summary>
        static XmlDocument doc=new XmlDocument();

        /// <summary>
        /// 下载版本控制文件
        /// </summary>
        /// <param name="ftpPath"></param>
        /// <returns></returns>
        public static string GetUpdateDescriptionFile(out string ftpPath)
        {
            string xmlpath = null;
            // Plain concatenation, so PathManager.DownloadLinkPath is expected to end with a
            // separator.
            string filePath = PathManager.DownloadLinkPath + ledecsFilename;
            ftpPath = null;
            try
            {
                //读取ftp链接
                FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                // A link file of 1024 bytes or more is skipped, leaving both results null with no
                // log entry.
                if (fs.Length < maxLinkChars)
                {
                    byte[] buffer = new byte[(int)fs.Length];
                    fs.Read(buffer, 0, (int)fs.Length);
                    // The whole file content, decoded with the system default code page, is taken
                    // as the link as is.
                    string tempFtpPath = System.Text.Encoding.Default.GetString(buffer);
                    // The text after the last '/' becomes the local file name: "a/b/u.xml" gives
                    // "u.xml", and text with no '/' is used whole.
                    string tempDownName = tempFtpPath.Substring(tempFtpPath.LastIndexOf('/') + 1);
                    // Refuses names such as "..\x" that would resolve outside
                    // PathManager.DownloadTargetPath; the throw is caught below and only logged.
                    if (!IsInTargetFolder(tempDownName))
                    {
                        throw new InvalidDataException(string.Format("Invalid file name:{0}", tempDownName));
                    }
                    string tempDownFile = PathManager.DownloadTargetPath + tempDownName;
                    //开始下载VILPUPDATE.xml文件
                    DownloadFile(tempFtpPath, tempDownFile, 0, null, null);
                    //下载完成
                    ftpPath = tempFtpPath.Substring(0, tempFtpPath.LastIndexOf('/') + 1);
                    // ftpPath, set just above, keeps the link up to and including the last '/'
                    // ("a/b/" in the example), and CheckIsLatestVersion puts it in front of the
                    // package name.
                    xmlpath = tempDownFile;
                    Logger.Log("VILPUPDATE.xml DownloadComplete");
                }
                
            }
            catch (Exception e)
            {
                // Errors from reading the link file or from the name check end here, leaving
                // xmlpath null.
                Logger.Log(e.Message);
            }
            return xmlpath;
        }

        /// <summary>
        /// 检查是否程序更新
        /// </summary>
        /// <param name="xmlpath">ftp下载的文件本地路径</param>
        /// <param name="ftpPath">ftp目录链接</param>
        /// <returns>是否成功读取描述文件</returns>
        public static bool CheckIsLatestVersion(string xmlpath, string ftpPath)
        {
            bool returnValue = false;
            // Cleared first so that a failed or skipped check leaves these three null instead of
            // holding the previous result.
            downloadFilePath = null;
            downloadLinkPath = null;
            latestVersionDescription = null;

            try
            {
                // A null path, which GetUpdateDescriptionFile returns on failure, makes the method
                // return false without parsing.
                if (xmlpath != null)
                {
                    doc.Load(xmlpath);
                    //判断是否有更新
                    XmlElement rootNode = doc["Root"];
                    // A missing Root, Update or child element throws NullReferenceException, which
                    // is caught below, so the method returns false.
                    XmlNode updateNode = rootNode["Update"];

                    ftpSoftname = updateNode["Filename"].InnerText;
                    ftpVersion = updateNode["Version"].InnerText;
                    ftpPublishtime = updateNode["Publishtime"].InnerText;
                    ftpMd5 = updateNode["MD5"].InnerText;
                    ftpDescription = updateNode["Description"].InnerText;

                    // The package name comes from the downloaded XML, so it passes the same folder
                    // check before it becomes part of a path.
                    if (!IsInTargetFolder(ftpSoftname))
                    {
                        throw new InvalidDataException(string.Format("Invalid file name:{0}", ftpSoftname));
                    }

                    // Example: ftpPath "a/b/" and Filename "p.zip" give the link "a/b/p.zip" and
                    // the local file DownloadTargetPath + "p.zip".
                    downloadLinkPath = ftpPath + ftpSoftname;
                    downloadFilePath = PathManager.DownloadTargetPath + ftpSoftname;

                    // Reached only when all five elements were read and the name passed the check.
                    isChecked = true;
                    checkedTime = DateTime.Now; //记录最近检查时间

                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(string.Format("DownloadPath:{0}", downloadFilePath));
                    sb.AppendLine(string.Format("NewVersion:{0}", ftpVersion));
                    sb.AppendLine(string.Format("Publishtime:{0}", ftpPublishtime));
                    sb.AppendLine(string.Format("MD5:{0}", ftpMd5));
                    sb.AppendLine(string.Format("Description:{0}", ftpDescription));
                    sb.AppendLine(string.Format("LatestCheckTime:{0}", checkedTime));
                    latestVersionDescription = sb.ToString();

                    returnValue = true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(string.Format("CheckUpdate Exception:{0}", e.Message));
            }
            return returnValue;
        }

        /// <summary>
        /// 判断文件名拼接后是否仍位于下载目录内
        /// </summary>
        private static bool IsInTargetFolder(string fileName)
        {
            // Null or empty names are refused before any path work.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            string basePath = PathManager.DownloadTargetPath ?? string.Empty;
            // Appending "_" makes GetDirectoryName yield the folder that a joined file name lands
            // in: base "C:\dl\" gives "C:\dl", and base "C:\dl" with no separator gives "C:\",
            // matching the join below.
            string baseDir = Path.GetDirectoryName(Path.GetFullPath(basePath + "_"));
            if (baseDir == null)
            {
                // GetDirectoryName returns null only for a root path, and the root then serves as
                // the base.
                baseDir = Path.GetPathRoot(Path.GetFullPath(basePath + "_"));
            }
            // Exactly one trailing separator, so "C:\dl" becomes "C:\dl\" and a sibling such as
            // "C:\dl2\x" fails the prefix test.
            baseDir = baseDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(basePath + fileName);
            // GetFullPath has already resolved ".." segments; the length test refuses a name that
            // resolves to the folder itself, and the case is ignored as Windows paths are.
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) && fullPath.Length > baseDir.Length;
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="URL">ftp文件链接</param>
        /// <param name="filename">本地文件（包括路径）</param>
        /// <param name="start">文件操作开始位移</param>
        /// <param name="progress">进度条控件</param>
        /// <param name="label">进度状态控件</param>
        public static void DownloadFile(string URL, string filename, int start, ProgressBar progress, Label label)
        {
            // start is a resume offset; it is kept only when the local file exists and its length
            // equals start, otherwise the download begins at byte 0.
            int startPos = start;
            try
            {
                if (File.Exists(filename))
                {
                    FileInfo fi = new FileInfo(filename);
                    if (startPos != fi.Length)
                    {
                        startPos = 0;//如果存在文件，但与start不匹配，则重头下载
                    }
                }
                else
                {
                    startPos = 0;
                }

                if (label != null)
                {
                    label.Text = "...";
                }
                HttpWebRequest Myrq = (HttpWebRequest)WebRequest.Create(URL);
                if (startPos > 0)
                {
                    // Asks the server for the bytes from startPos to the end.
                    Myrq.AddRange(startPos);
                }
                HttpWebResponse myrp = (HttpWebResponse)Myrq.GetResponse();
                // A server that ignores the range answers with the whole file, so the offset is
                // dropped and the file is rewritten from the start.
                if (startPos > 0 && myrp.StatusCode != HttpStatusCode.PartialContent)
                {
                    startPos = 0;
                }
                // For a ranged reply ContentLength counts only the remaining bytes, so startPos is
                // added back below.
                long totalBytes = myrp.ContentLength;
                // -1 means the reply gave no length; the method returns before the local file is
                // opened.
                if (totalBytes == -1) //如果文件不存在则退出
                {
                    if (label != null)
                    {
                        label.Text = "FileNotFound";
                    }
                    return;
                }
                if (progress != null)
                {
                    // Example: resuming at 4096 with 6000 bytes left gives Maximum 10096, and
                    // Value continues from 4096.
                    progress.Maximum = (int)(totalBytes + startPos);
                }
                var st = myrp.GetResponseStream();
                Stream so;
                // Create truncates an existing file for a fresh start, while Append continues
                // after the bytes already on disk.
                if (startPos == 0)
                {
                    so = new FileStream(filename, FileMode.Create);
                }
                else
                {
                    so = new FileStream(filename, FileMode.Append);
                }
                long totalDownloadedByte = 0;
                totalDownloadedByte = startPos;
                byte[] by = new byte[maxLinkChars];
                int osize = st.Read(by, 0, by.Length);
                // The counters start at the resume offset and are copied into moment, so the first
                // speed figure counts only bytes read in this call.
                download.totalBytes = (int)(totalBytes + startPos);
                download.totalDownloadedByte = (int)totalDownloadedByte;
                download.dt = DateTime.Now;
                download.totalTime = 0;
                moment = download;
                while (osize > 0)
                {
                    totalDownloadedByte = osize + totalDownloadedByte;
                    download.totalDownloadedByte = (int)totalDownloadedByte;
                    // Lets the message loop run between chunks so the controls repaint while this
                    // loop blocks the caller.
                    Application.DoEvents();
                    so.Write(by, 0, osize);
                    if (progress != null)
                    {
                        progress.Value = (int)totalDownloadedByte;
                    }
                    osize = st.Read(by, 0, by.Length);

                    if (label != null)
                    {
                        // Returns null unless the clock second has changed, so the label is
                        // rewritten about once a second at most.
                        string s = ShowSpeedAndPercentage();
                        if (s != null)
                        {
                            label.Text = s;
                        }
                    }

                    Application.DoEvents();
                }
                so.Close();
                st.Close();
                if (label != null)
                {
                    // totalTime counts the progress lines shown, used here as elapsed seconds.
                    label.Text = string.Format("100%,{0} S", download.totalTime);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception ends the download, and its message is shown when a label was
                // given.
                if (label != null)
                {
                    label.Text = ex.Message;
                }
            }
        }

        //下载记录变量
        private struct DownloadLocation
        {
            /// <summary>
            /// In download, the time of the latest ShowSpeedAndPercentage call; in moment, the time
            /// of the last progress line.
            /// </summary>
            public DateTime dt;
            /// <summary>
            /// Counts include the resume offset.
            /// </summary>
            public int totalDownloadedByte;
            public int totalBytes;
            /// <summary>
            /// Incremented once per progress line.
            /// </summary>
            public int totalTime;
        }
        /// <summary>
        /// download holds the live counters, and moment is a struct copy taken at each progress
        /// line, so their difference is the bytes read since that line.
        /// </summary>
        static DownloadLocation download;
        static DownloadLocation moment;
        /// <summary>
        /// Example: totalBytes 2097152, 1048576 read, and 946176 at the last line give
        /// "50.00%,100KB/s,2.00MB,need 10 S".
        /// </summary>
        public static string ShowSpeedAndPercentage()
        {
            float percent = 0;
            string showPercent = null;
            download.dt = System.DateTime.Now;
            if (download.dt.Second != moment.dt.Second)
            {
                percent = ((float)download.totalDownloadedByte / (float)download.totalBytes) * 100;
                showPercent = showPercent + percent.ToString("f2") + "%";
                showPercent += ",";
                int speed = (download.totalDownloadedByte - moment.totalDownloadedByte);
                showPercent += string.Format("{0}KB/s", speed / 1024);
                showPercent += ",";
                showPercent += string.Format("{0}MB", (download.totalBytes / 1024f / 1024f).ToString("f2"));
                // The time estimate is left out when no bytes arrived, which also keeps the
                // division away from zero.
                if (speed > 0)
                {
                    showPercent += ",";
                    showPercent += string.Format("need {0} S", (download.totalBytes - download.totalDownloadedByte) / speed);
                }
                download.totalTime++;
                // Takes the new snapshot that the next speed figure is measured from.
                moment = download;
            }
            return showPercent;
        }

    }
}
