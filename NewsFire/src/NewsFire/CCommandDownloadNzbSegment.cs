/*
 * Downloads one article segment of an NZB file into the cache directory for a queued task, and
 * reports the outcome only through the task's Result and ErrorMessage. Execute first opens a
 * connection, allowing up to four attempts. It then walks the file's newsgroup list in order,
 * selecting each group and requesting the segment body until one request succeeds. Missing-group
 * and missing-article replies move on to the next group, while any other failure disconnects and
 * stops. On success the temporary filename returned by the body command is stored on the segment.
 */
using System;
using ClassLibraryFileSplitter;

namespace NewsFire {
    public class CCommandDownloadNzbSegment : CAbstractCommand
    {
        public CCommandDownloadNzbSegment(CTask oTask, CServer oServer, ClassLibraryNNTP.CNntpFacade oNntp, CThreadNntp oThreadNntp)
            : base(oTask, oServer, oNntp, oThreadNntp)
        {
        }

        override public void Execute()
        {                                                            
            // Retry counter for connecting. After each failure it is tested and then incremented,
            // so failures one to three retry (1, 2 and 3 are not greater than 3) and the fourth
            // failure ends the task with ErrorConnect.
            int iCount = 1;
            bool bIsConnected = false;
            ClassLibraryNNTP.CNntpFacade.CmdStatus eStatus;
            System.Collections.ArrayList arrBuff = new System.Collections.ArrayList();

            // Reconnect if needed

            string strAbsolutePath = "";
            string strFilename = "";

            _oThreadNntp.CurrentSegment = _oTask.NntpSegment;

            while (bIsConnected == false)
            {
                if(!UpConnection())
                {
                    _oThreadNntp.MessageHandler(ClassLibraryNNTP.EnumMessageType.CCallBackNntpMsgConnectFailed,
                        _oNntp.LastErrorMessage, 0, _oNntp.SslConnect);

                    System.Threading.Thread.Sleep(1000);

                    if (iCount++ > 3)
                    {
                        _oTask.Result = CTask.TaskResult.ErrorConnect;
                        _oTask.ErrorMessage = _oNntp.LastErrorMessage;
                        return;
                    }
                    else
                        continue;
                }
                else if (_oNntp.IsConnected)
                {
                    bIsConnected = true;
                    iCount = 1;
                }
            }

            _oTask.NntpSegment.File.TriedToDownload = true;
            // From here on bIsConnected means "segment fetched", so it must start false for the
            // group loop to report a miss correctly.
            bIsConnected = false;

            // Try groups one by one until ok found
            for (int iCmd = 0; iCmd < _oTask.NntpSegment.File.GetNbGroups(); iCmd++)
            {
                string s = _oTask.NntpSegment.File.GetGroup(iCmd);

                if ((eStatus = _oNntp.CmdSelectGroup(s, out arrBuff)) != ClassLibraryNNTP.CNntpFacade.CmdStatus.OK)
                {
                    // A reply starting with 411, the NNTP no-such-group code, only skips this
                    // group. The length check keeps Substring from throwing on a short message.
                    if (_oNntp.LastErrorMessage.Length >= 3 && _oNntp.LastErrorMessage.Substring(0, 3).Equals("411"))
                        continue;
                    else
                    {
                        _oTask.Result = CTask.TaskResult.ErrorException;
                        _oTask.ErrorMessage = _oNntp.LastErrorMessage;
                        _oNntp.Disconnect();
                        return;
                    }
                }

                // Fetches the segment by its id into the configured cache directory. strFilename
                // receives the name that is stored on the segment after success.
                if ((eStatus = _oNntp.CmdBody(_oTask.NntpSegment.SegmentId, NewsFire.Data.CCyveTiaConfigurationDB.getInstance().CacheDir, _oTask.NntpSegment, out strFilename, out strAbsolutePath)) != ClassLibraryNNTP.CNntpFacade.CmdStatus.OK)
                {
                    // An Error status with a 430 or 423 reply (article not found) tries the next
                    // group. Statuses other than OK, Exception or Error drop out of this block and
                    // also move on to the next group.
                    if (eStatus == ClassLibraryNNTP.CNntpFacade.CmdStatus.Exception)
                    {
                        _oTask.Result = CTask.TaskResult.ErrorException;
                        _oTask.ErrorMessage = _oNntp.LastErrorMessage;
                        _oNntp.Disconnect();
                        return;
                    }
                    else if (eStatus == ClassLibraryNNTP.CNntpFacade.CmdStatus.Error)
                        if (_oNntp.LastErrorMessage.Length >= 3 && (_oNntp.LastErrorMessage.Substring(0, 3).Equals("430") || _oNntp.LastErrorMessage.Substring(0, 3).Equals("423")))
                            continue;
                        else
                        {
                            _oTask.Result = CTask.TaskResult.ErrorException;
                            _oTask.ErrorMessage = _oNntp.LastErrorMessage;
                            _oNntp.Disconnect();
                            return;
                        }
                    
                }
                else
                {
                    bIsConnected = true;
                    break;
                }
            }

            // Reached when every group was skipped or the file lists no groups. ErrorMessage then
            // holds the last reply seen, which can come from the connection step.
            if (!bIsConnected)
            {
                _oTask.Result = CTask.TaskResult.ErrorFileNotFoundOnServer;
                _oTask.ErrorMessage = _oNntp.LastErrorMessage;

                System.Threading.Thread.Sleep(100);
            }
            else
            {
                _oTask.Result = CTask.TaskResult.Ok;
                _oTask.NntpSegment.FilenameTmp = strFilename;
            }
        }
    }
}
