/*
 * Walks a folder tree to collect files that match comma-separated wildcard patterns, filtered by
 * optional '|'-separated regex include and ignore lists, and records folders that could not be
 * read. DirectoryCount is an optional first pass that only counts subfolders, so that
 * PerformFileSearch's progress bar has a total. PerformFileSearch then rebuilds mDirectoryList and
 * mFileList by recursing through ReadFolder, linking each file record to its folder record. Both
 * passes share mFolderReadExceptions through AddFolderException and can report it in one message
 * box. Small helper types add file size and date text, SHA-256 hex checksums, a name-plus-checksum
 * key and temp file naming.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.IO.Compression;

using System.Windows.Forms;
using System.Security.Cryptography;
using System.Linq;

namespace AlviVex
{
    /// <summary>
    /// Holds the search settings from the constructor and the results of the last DirectoryCount
    /// and PerformFileSearch calls; each result list is replaced with a new one on every call, so a
    /// reference kept from an earlier call still sees the old results.
    /// </summary>
    public class QUASALIAFolderSearch
    {
        /// <summary>
        /// Comma-separated wildcard patterns passed to Directory.GetFiles; an empty entry after
        /// trimming means all files.
        /// </summary>
        string mPattern;
        /// <summary>
        /// '|'-separated case-insensitive regexes tested against the file name without its path; a
        /// match on any of them drops the file. Null or empty turns the ignore list off.
        /// </summary>
        public string mPatternToIgnore;
        public List<QUASALIADirectoryInfo> mDirectoryList;
        public List<QUASALIAFileInfo> mFileList;
        public string mFolder;
        /// <summary>
        /// Set by DirectoryCount to the number of folders below mFolder, not counting mFolder
        /// itself; PerformFileSearch uses it as the progress total.
        /// </summary>
        public int mDirectoryCount;
        bool mSearchSubFolders = true;
        QUASALIAProgressBar mProgressBarUtils;
        public List<string> mFolderReadExceptions;
        public List<string> mDirectories;
        /// <summary>
        /// '|'-separated case-insensitive regexes; when not empty, a file is kept only if its name
        /// matches at least one of them.
        /// </summary>
        public string mRegExMatch = "";

        //Constructor
        public QUASALIAFolderSearch(string folder, string pattern, bool searchSubFolders, QUASALIAProgressBar progressBarUtils = null)
        {
            mDirectoryList = new List<QUASALIADirectoryInfo>();
            mFileList = new List<QUASALIAFileInfo>();
            mFolder = folder;
            mPattern = pattern;
            mSearchSubFolders = searchSubFolders;
            mProgressBarUtils = progressBarUtils;
        }

        //API
        public int DirectoryCount(bool listFolderExceptions)
        {
            // Every call resets the count and both lists, so calling twice does not double the
            // results.
            mDirectoryCount = 0;
            mDirectories = new List<string>();
            mFolderReadExceptions = new List<string>();
            if (Directory.Exists(mFolder))
            {
                try
                {
                    // The progress total is the number of top-level subfolders, and the bar moves
                    // once per finished subtree, so one large subtree advances it only a single
                    // step.
                    string[] sa = Directory.GetDirectories(mFolder);
                    if (mProgressBarUtils != null)
                        mProgressBarUtils.Start("Counting Folders", sa.Count());
                    foreach (string subFolder in sa)
                    {
                        if (mSearchSubFolders == true)
                        {
                            ReadDirectory(subFolder);
                            if (mProgressBarUtils != null)
                            {
                                mProgressBarUtils.Update();
                                // Cancelling stops after the current top-level subtree; the
                                // returned count covers only the folders visited so far.
                                if (mProgressBarUtils.mCancelled == true)
                                    break;
                            }
                        }
                    }
                    if (mProgressBarUtils != null)
                        mProgressBarUtils.End();
                }
                catch
                {
                    // Reached mainly when mFolder's own subfolders cannot be listed, because
                    // ReadDirectory catches its own failures.
                    AddFolderException(mFolder);
                }
            }
            if (listFolderExceptions == true)
                AlertFolderReadExceptions();
            return mDirectoryCount;
        }

        //Recursively read all directories/subdirectories
        void ReadDirectory(string folder)
        {
            if (Directory.Exists(folder))
            {
                // The folder is counted and listed before its children are read, so a folder whose
                // contents cannot be listed is still counted and is also recorded as an exception.
                mDirectoryCount++;
                mDirectories.Add(folder);
                try
                {
                    string[] sa = Directory.GetDirectories(folder);
                    foreach (string subFolder in sa)
                    {
                        if (mProgressBarUtils != null)
                        {
                            if (mProgressBarUtils.mCancelled == true)
                                break;
                        }
                        ReadDirectory(subFolder);
                    }
                }
                catch
                {
                    AddFolderException(folder);
                }
            }
        }

        /// <summary>
        /// Matches only the whole string: a drive letter of either case, a colon and one character
        /// from the class, so "C:\" and "d:/" pass while "C:" and "C:\Data" fail.
        /// </summary>
        public static bool IsRootDirectory(string folder)
        {
            Regex rgx = new Regex(@"^[A-Z]:[\\,/]$", RegexOptions.IgnoreCase);
            if (rgx.IsMatch(folder) == false)
                return false;
            return true;
        }

        /// <summary>
        /// Returns the number of files found, or -1 when mFolder does not exist. ReadFolder steps
        /// the bar once per folder including mFolder, one more step than mDirectoryCount; Update
        /// simply stops moving the bar at its maximum.
        /// </summary>
        public long PerformFileSearch(bool warnFolderExceptions)
        {
            mDirectoryList = new List<QUASALIADirectoryInfo>();
            mFileList = new List<QUASALIAFileInfo>();
            mFolderReadExceptions = new List<string>();
            if (mProgressBarUtils != null)
                mProgressBarUtils.Start("Scanning Files", mDirectoryCount);
            if (Directory.Exists(mFolder))
            {
                ReadFolder(mFolder);
                if (mProgressBarUtils != null)
                    mProgressBarUtils.End();
            }
            else
            {
                // -1 signals a missing root folder. In this case no folder exceptions are alerted.
                if (mProgressBarUtils != null)
                    mProgressBarUtils.End();
                return -1;
            }
            if (warnFolderExceptions == true)
                AlertFolderReadExceptions();
            // A cancelled search still returns the count of files collected before it stopped.
            return mFileList.Count();
        }

        /// <summary>
        /// The message depends on the count: none shows nothing, one names the folder, two to nine
        /// list each on its own line, ten or more give only the count, for example 12 gives "Unable
        /// to access 12 folders!". The warning box is modal, so the call blocks until it is closed.
        /// </summary>
        void AlertFolderReadExceptions()
        {
            string errMsg = "";
            if (mFolderReadExceptions.Count == 0)
            {
                errMsg = "";
            }
            else if (mFolderReadExceptions.Count == 1)
            {
                errMsg = "Unable to access the folder: " + mFolderReadExceptions[0];
            }
            else if (mFolderReadExceptions.Count < 10)
            {
                errMsg = string.Format("Unable to access {0} folders: ",mFolderReadExceptions.Count);
                foreach (string s in mFolderReadExceptions)
                {
                    errMsg += "\n" + s;
                }
            }
            else if (mFolderReadExceptions.Count >= 10)
            {
                errMsg = string.Format("Unable to access {0} folders!",mFolderReadExceptions.Count);
            }
            if (errMsg.Equals("") == false)
            {
                System.Windows.Forms.MessageBox.Show(errMsg, "AEC BIM Tools", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        string GetChecksum(string file)
        {
            try
            {
                using (FileStream stream = File.OpenRead(file))
                {
                    SHA256Managed sha = new SHA256Managed();
                    byte[] checksum = sha.ComputeHash(stream);
                    return BitConverter.ToString(checksum).Replace("-", String.Empty);
                }
            }
            catch
            {
                return "Error";
            }
        }

        //Recursively read all the files in the current folder and its sub folders.
        void ReadFolder(string folder)
        {
            if (Directory.Exists(folder))
            {
                // Called once per folder visited, matching the per-folder total prepared by
                // DirectoryCount.
                if (mProgressBarUtils != null)
                    mProgressBarUtils.Update();
                QUASALIADirectoryInfo di = new QUASALIADirectoryInfo(folder);
                // Builds the path relative to the search root: mFolder "C:\Proj" and folder
                // "C:\Proj\A\B" give "\A\B", then "A\B"; for mFolder itself the result is empty.
                // Every folder reached here is mFolder or came from GetDirectories below it, so it
                // always starts with mFolder.
                string currentSubFolder = folder.Substring(mFolder.Length);
                if (currentSubFolder != null && currentSubFolder.Length > 0 && currentSubFolder[0] == '\\')  //remove the leading backslash;
                    currentSubFolder = currentSubFolder.Substring(1);
                di.mSubFolder = currentSubFolder;
                // The folder record is added before any files are read, so folders with no matches
                // or unreadable contents still appear in mDirectoryList.
                mDirectoryList.Add(di);
                // The patterns are split on commas and trimmed, so "*.rvt, *.txt" searches for
                // "*.txt". An empty entry means every file. A file that an earlier pattern has
                // already added is skipped.
                foreach (string pattern in mPattern.Split(',').Select(p => p.Trim()))
                {
                    try
                    {
                        string[] sa = pattern.Equals("") == true ? Directory.GetFiles(folder) : Directory.GetFiles(folder, pattern);
                        foreach (string fnFullName in sa)
                        {
                            string fnShortName = Path.GetFileName(fnFullName);
                            // Another pattern can return the same file in this folder; checking
                            // the folder's own list keeps each file once in both mFiles and
                            // mFileList. The check scans the list for every file.
                            if (di.mFiles.Exists(f => f.mFileName.Equals(fnShortName)))
                                continue;
                            bool useFile = true;
                            // For example, a mRegExMatch of "\.rvt$|\.rfa$" keeps "a.RVT", because
                            // matching ignores case, and drops "a.txt". Each regex is built again
                            // for every file.
                            if (mRegExMatch.Equals("") == false)
                            {
                                useFile = false;
                                foreach(string match in mRegExMatch.Split('|'))
                                {
                                    Regex rgxMatch = new Regex(match, RegexOptions.IgnoreCase);
                                    if (rgxMatch.IsMatch(fnShortName) == true)
                                    {
                                        useFile = true;
                                        break;
                                    }
                                }
                            }
                            if (useFile == true)
                            {

                                // The ignore list runs after the include filter, so a name
                                // matching both lists is dropped.
                                if (mPatternToIgnore != null && (mPatternToIgnore.Equals("") == false))
                                {
                                    //Matching any of these patterns means that the file is to be ignored
                                    string[] ignorePatterns = mPatternToIgnore.Split('|');
                                    bool ignoreThisFile = false;
                                    foreach (string p in ignorePatterns)
                                    {
                                        Regex rgx = new Regex(p, RegexOptions.IgnoreCase);
                                        if (rgx.IsMatch(fnShortName) == true)
                                        {
                                            ignoreThisFile = true;
                                            break;
                                        }
                                    }
                                    if (ignoreThisFile == true)
                                        continue;
                                }
                                FileInfo fi = new System.IO.FileInfo(fnFullName);
                                // The record points back to di, so each file carries its folder
                                // and its relative subfolder.
                                QUASALIAFileInfo abtfi = new QUASALIAFileInfo(fnShortName, di, fi);
                                di.AddFile(abtfi);
                                mFileList.Add(abtfi);
                            }
                        }
                    }
                    catch
                    {
                        // A failure for one pattern records the folder and moves on to the next
                        // pattern; files already added by earlier patterns stay.
                        AddFolderException(folder);
                    }
                }
                if (mSearchSubFolders == true)
                {
                    try
                    {
                        string[] sa = Directory.GetDirectories(folder);
                        foreach (string subFolder in sa)
                        {
                            // Cancel is checked only between subfolders, so the current folder's
                            // files are always finished; once it is set, every level of the
                            // recursion unwinds without reading more folders.
                            if (mProgressBarUtils != null && mProgressBarUtils.mCancelled == true)
                                break;
                            ReadFolder(subFolder);
                        }
                    }
                    catch
                    {
                        // When subfolders cannot be listed, this folder's files are kept but
                        // nothing beneath it is searched.
                        AddFolderException(folder);
                    }
                }
            }
        }
        /// <summary>
        /// Keeps each path once, so a folder that fails on several patterns and on its subfolder
        /// listing is reported only once.
        /// </summary>
        void AddFolderException(string folder)
        {
            if (mFolderReadExceptions == null)
                mFolderReadExceptions = new List<string>();
            if (mFolderReadExceptions.Contains(folder) == false)
                mFolderReadExceptions.Add(folder);
        }
    }
    /// <summary>
    /// One found file: its name without a path, the record of the folder it was found in, and a
    /// FileInfo built from its full path.
    /// </summary>
    public class QUASALIAFileInfo
    {
        public string mFileName;
        public QUASALIADirectoryInfo mDirectoryInfo;
        public FileInfo mFileInfo;
        public string mStatus = "";

        //Constructor
        public QUASALIAFileInfo(string filename, QUASALIADirectoryInfo dirInfo, FileInfo fi)
        {
            mFileName = filename;
            mDirectoryInfo = dirInfo;
            mFileInfo = fi;
        }

        /// <summary>
        /// Shows the last write time in local time, using the current culture's short date and
        /// short time patterns.
        /// </summary>
        public string DateString()
        {
            return string.Format("{0} {1}",mFileInfo.LastWriteTime.ToShortDateString(), mFileInfo.LastWriteTime.ToShortTimeString());
        }
        /// <summary>
        /// The unit index is the floor of the size's log base 1024: 1536 bytes gives place 1 and
        /// 1536 / 1024 = 1.5, so "1.5KB"; 1048575 bytes gives place 1 and 1023.999 rounds to
        /// "1024KB". Zero returns early because the log of 0 is negative infinity. Number text
        /// follows the current culture.
        /// </summary>
        public string SizeString()
        {
            long bytes = mFileInfo.Length;
            string[] Suffix = { "B", "KB", "MB", "GB", "TB", "PB", "EB" };
            if (bytes == 0)
                return "0" + Suffix[0];
            long bytesAbsVal = Math.Abs(bytes);
            int place = Convert.ToInt32(Math.Floor(Math.Log(bytesAbsVal, 1024)));
            double num = Math.Round(bytesAbsVal / Math.Pow(1024, place), 1);
            return (Math.Sign(bytes) * num).ToString() + Suffix[place];
        }
    }
    /// <summary>
    /// One visited folder: its full path, its path relative to the search root, and the files in it
    /// that passed the filters.
    /// </summary>
    public class QUASALIADirectoryInfo
    {
        public string mDirectoryName;
        public string mSubFolder;
        public List<QUASALIAFileInfo> mFiles;

        //Constructor
        public QUASALIADirectoryInfo(string name)
        {
            mDirectoryName = name;
            mFiles = new List<QUASALIAFileInfo>();
        }
        public void AddFile(QUASALIAFileInfo fi)
        {
            mFiles.Add(fi);
        }
    }

    class FindFileInfo
    {
        /// <summary>
        /// -1 and the empty strings mark values that the two-argument constructor leaves unset.
        /// </summary>
        public long mIndex = -1;
        public string mSubFolderName = "";
        public string mName = "";
        public string mFullFileName = "";
        public string mPath = "";
        public string mChkSum = "";

        public DateTime mDateTime;
        public long mSize;
        public bool mIsDuplicate;
        public FindFileInfo(string filename, string chksum)
        {
            mName = filename;
            mChkSum = chksum;
        }
        /// <summary>
        /// Splits the full name, so "C:\P\a.rvt" gives mName "a.rvt" and mPath "C:\P".
        /// </summary>
        public FindFileInfo(long idx, string subFolderName,string filename, DateTime dt, long fileSize, string chksum)
        {
            mIndex = idx;
            mSubFolderName = subFolderName;
            mName = Path.GetFileName(filename);
            mPath = Path.GetDirectoryName(filename);
            mFullFileName = filename;
            mDateTime = dt;
            mSize = fileSize;
            mChkSum = chksum;
        }
        /// <summary>
        /// Recomputes the checksum from mFullFileName; on failure it stores "" and returns false,
        /// so mChkSum is not left null after this call.
        /// </summary>
        public bool GetChkSum()
        {
            mChkSum = GetChkSum(mFullFileName);
            if(mChkSum == null)
            {
                mChkSum = "";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns the SHA-256 of the file's contents as 64 uppercase hex characters (BitConverter
        /// yields "AB-12-…" and the dashes are removed), or null when any exception occurs, such as
        /// a missing file or a refused open.
        /// </summary>
        public static string GetChkSum(string fullfilename)
        {
            string chksum = null;
            try
            {
                using (FileStream stream = File.OpenRead(fullfilename))
                {
                    SHA256Managed sha = new SHA256Managed();

                    byte[] checksum = sha.ComputeHash(stream);
                    string chk = BitConverter.ToString(checksum).Replace("-", String.Empty);
                    chksum = chk;
                }
            }
            catch (Exception)
            {
            }
            return chksum;
        }
    }
    class RejectedFileChksum
    {
        public string mName = "";
        public string mChkSum = "";
        public RejectedFileChksum(string name, string chksum)
        {
            mName = name;
            mChkSum = chksum;
        }
        public string FilePlusChksum()
        {
            return FilePlusChksum(mName, mChkSum);
        }
        /// <summary>
        /// Builds the key "NAME|CHKSUM" with both parts uppercased so comparisons ignore case, for
        /// example ("a.rvt", "ab12") gives "A.RVT|AB12"; null when either part is null or empty.
        /// </summary>
        public static string FilePlusChksum(string name, string chksum)
        {
            if (string.IsNullOrEmpty(name) == false && string.IsNullOrEmpty(chksum) == false)
            {
                return name.ToUpper() + "|" + chksum.ToUpper();
            }
            return null;
        }
    }
    public class QUASALIATempFile
    {
        //Create a temp file name in the temp folder
        public static string GetTempFileName(string extension)
        {
            // Returns null when the temp folder cannot be made.
            string tempFolder = QUASALIATempFile.CreateTempFolder();
            if(tempFolder != null)
            {
                // The extension is given without a dot: "txt" gives ".txt", while ".txt" would
                // give "..txt".
                string ext = string.Format(".{0}", extension);
                string destName = Path.Combine(tempFolder, string.Format("QUASALIATemp{0}", ext));
                int count = 0;
                // Picks the first free name: QUASALIATemp.ext, then QUASALIATemp0.ext, QUASALIATemp1.ext and so
                // on. The file is not created here, so another caller can take the same name
                // before it is written.
                while (File.Exists(destName) == true)
                {
                    destName = Path.Combine(tempFolder, string.Format("QUASALIATemp{0}{1}",count, ext));
                    count++;
                }
                return destName;
            }
            else
            {
                return null;
            }
        }

        //Create the temp folder if it doesn't exist -- return null on failure
        public static string CreateTempFolder()
        {
            // Any exception, such as lacking the right to create the folder, returns null.
            try
            {
                string tempFolder = Path.GetTempPath();
                // Path.GetTempPath ends in a separator, so FileInfo.Directory is the temp folder
                // itself. Parent then moves one level up, and the "alvivex" folder is created
                // beside the temp folder, not inside it.
                FileInfo fi = new FileInfo(tempFolder);
                tempFolder = Path.Combine(fi.Directory.Parent.FullName, "alvivex");
                if (Directory.Exists(tempFolder) == false)
                {
                    Directory.CreateDirectory(tempFolder);
                }
                // Checking again after CreateDirectory makes null the result whenever the folder
                // still does not exist.
                if (Directory.Exists(tempFolder) == true)
                    return tempFolder;
                return null;
            }
            catch(Exception)
            {
                return null;
            }
        }
   }
}
