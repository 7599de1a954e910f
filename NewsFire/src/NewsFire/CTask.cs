/*
 * Describes one queued unit of work: its kind, its payload, a display label and the outcome
 * written back by whatever runs it. Each Command method turns a blank task into one kind by
 * setting the type, the payload field that kind uses and the label returned by ToString. Fields
 * belonging to other kinds are left as they were. Result and ErrorMessage are plain settable
 * fields filled in by the executing command. The list of server ids already tried is the only
 * state guarded by a lock.
 */
using System;
using System.Collections;
using ClassLibraryNNTP.NZBParser;

namespace NewsFire
{
    public class CTask
    {
        public enum TaskResult {
            Ok,
            ErrorCmd,
            ErrorConnect,
            ErrorException,
            ErrorFileNotFoundOnServer,
            FailedNothingToDecode,
            FailedCRC,
            OtherError
        }

        public enum TaskType {
            ListGroups,
            DownloadNzbSegment,
            DownloadFile,
            DeleteFilesFromTask,
            DownloadFiles,
            MoveFilesToTop,
            MoveFilesToBottom,
            PlayPauseFiles
        }

        private string _strLibelle;
        private TaskType _taskType;
        /// <summary>
        /// Defaults to Ok, so a task that was never executed reads as successful until a command
        /// sets a failure.
        /// </summary>
        private TaskResult _taskResult = TaskResult.Ok;
        private string _errorMessage;
        private string _strParam1 = "";
        /// <summary>
        /// Set only by CommandListGroup, so tasks of every other kind report server 0.
        /// </summary>
        private int _iServerNntpId = 0;
        private System.Collections.ArrayList _arrParam1 = new System.Collections.ArrayList();
        /// <summary>
        /// Server ids already tried for this task. Every access goes through _oLockServerIdUsed, so
        /// it can be read and changed from different threads.
        /// </summary>
        private System.Collections.ArrayList _arrServerIdUsed = new System.Collections.ArrayList();
        private ClassLibraryNNTP.NZBParser.CNzbFiles _oNzbFiles;
        private ClassLibraryNNTP.NZBParser.CNntpFile _oFile;
        private System.Collections.ArrayList _arrFiles;
        private ClassLibraryNNTP.NZBParser.CNntpSegment _oSegment;
        private string _strRealFilename = "";
        private string _strDownloadDir = "";
        private string _strExtractDir = "";
        private Object _oLockServerIdUsed = new Object();

        public int ServerIdUsedCount
        {
            get { lock (_oLockServerIdUsed) { return _arrServerIdUsed.Count; } }
        }
        
        public string DownloadDir
        {
            get { return _strDownloadDir; }
            set { _strDownloadDir = value; }
        }

        public string ExtractDir
        {
            get { return _strExtractDir; }
            set { _strExtractDir = value; }
        }

        public string RealFileName
        {
            get { return _strRealFilename; }
            set { _strRealFilename = value; }
        }

        public ClassLibraryNNTP.NZBParser.CNzbFiles NzbFiles
        {
            get { return _oNzbFiles; }
            set { _oNzbFiles = value; }
        }

        public ClassLibraryNNTP.NZBParser.CNntpFile NntpFile
        {
            get { return _oFile; }
        }

        public System.Collections.ArrayList NntpFiles
        {
            get { return _arrFiles; }
        }

        public ClassLibraryNNTP.NZBParser.CNntpSegment NntpSegment
        {
            get { return _oSegment; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        public TaskType Type
        {
            get { return _taskType; }
        }

        public TaskResult Result
        {
            get { return _taskResult; }
            set { _taskResult = value; }
        }

        public string Param1
        {
            get { return _strParam1; }
        }

        public int ServerId
        {
            get { return _iServerNntpId; }
        }

        public CTask()
        {
        }

        public override string ToString()
        {
            return _strLibelle;
        }

        public void CommandListGroup(int iServerNntpId)
        {
            _taskType = TaskType.ListGroups;
            _strLibelle = "LIST";
            _iServerNntpId = iServerNntpId;
        }
        public System.Collections.ArrayList GetGroupList()
        {
            return _arrParam1;
        }

        /// <summary>
        /// Stores the caller's list itself rather than a copy. GetGroupList returns that same
        /// instance, so later changes made on either side are shared.
        /// </summary>
        public void SetGroupList(System.Collections.ArrayList arrGroup)
        {
            _arrParam1 = arrGroup;
        }

        public bool IsServerInServerIdUsedList(int iServerId)
        {
            bool bIsFound = false;

            lock (_oLockServerIdUsed)
                bIsFound = _arrServerIdUsed.Contains(iServerId);

            return bIsFound;
        }

        /// <summary>
        /// ArrayList.Add keeps duplicates, so adding the same id twice makes ServerIdUsedCount
        /// count it twice, while IsServerInServerIdUsedList is unaffected.
        /// </summary>
        public void AddServerIdUsed(int iServerId)
        {
            lock (_oLockServerIdUsed)
                _arrServerIdUsed.Add(iServerId);
        }

        /// <summary>
        /// After this call IsServerInServerIdUsedList returns false for every id and
        /// ServerIdUsedCount is 0.
        /// </summary>
        public void ClearServerIdUsed()
        {
            lock (_oLockServerIdUsed)
                _arrServerIdUsed.Clear();
        }

        /// <summary>
        /// The label is the file subject. NntpFile is non-null only after this call.
        /// </summary>
        public void CommandGetFile(ClassLibraryNNTP.NZBParser.CNntpFile oFile)
        {
            _taskType = TaskType.DownloadFile;
            _oFile = oFile;
            _strLibelle = oFile.Subject;
        }

        /// <summary>
        /// The multi-file commands all share _arrFiles and an empty label. Only TaskType tells them
        /// apart, so a consumer has to switch on Type to know what to do with the list.
        /// </summary>
        public void CommandGetFiles(System.Collections.ArrayList arrFiles)
        {
            _taskType = TaskType.DownloadFiles;
            _arrFiles = arrFiles;
            _strLibelle = "";
        }

        public void CommandRemoveArrFile(System.Collections.ArrayList arrFiles)
        {
            _taskType = TaskType.DeleteFilesFromTask;
            _arrFiles = arrFiles;
            _strLibelle = "";
        }

        public void CommandMoveFilesToTop(System.Collections.ArrayList arrFiles)
        {
            _taskType = TaskType.MoveFilesToTop;
            _arrFiles = arrFiles;
            _strLibelle = "";
        }

        public void CommandMoveFilesToBottom(System.Collections.ArrayList arrFiles)
        {
            _taskType = TaskType.MoveFilesToBottom;
            _arrFiles = arrFiles;
            _strLibelle = "";
        }

        public void CommandPlayPauseFiles(System.Collections.ArrayList arrFiles)
        {
            _taskType = TaskType.PlayPauseFiles;
            _arrFiles = arrFiles;
            _strLibelle = "";
        }

        public void CommandGetNzbSegment(ClassLibraryNNTP.NZBParser.CNntpSegment oSegment)
        {
            _taskType = TaskType.DownloadNzbSegment;
            _oSegment = oSegment;
            // The label shows the segment's position. For example, segment 3 of a 10-segment file
            // with subject "x.rar" gives "x.rar (3/10)".
            _strLibelle = oSegment.File.Subject + " (" + oSegment.Number + "/" + oSegment.File.GetNbSegments() + ")";
        }                 
    }
}
