namespace ClassLibraryNNTP
{
    /// <summary>
    /// Kind of the message a connection sends to its CNntpFacade.MessageHandler before each command.
    /// </summary>
    public enum EnumMessageType
    {
        MESSAGE_CONNECT,
        // The connection could not be established (the threads report it with the facade's last error).
        CannotConnect,
        CCallBackNntpMsgConnectFailed = CannotConnect,
        MESSAGE_AUTH,
        MESSAGE_BODY,
        MESSAGE_CAPABILITIES,
        MESSAGE_DATE,
        MESSAGE_GROUP,
        MESSAGE_HEAD,
        MESSAGE_HELP,
        MESSAGE_LAST,
        MESSAGE_LIST,
        MESSAGE_NEWGROUPS,
        MESSAGE_NEWNEWS,
        MESSAGE_NEXT,
        MESSAGE_OVER,
        MESSAGE_POST,
        MESSAGE_QUIT,
        MESSAGE_STAT,
        MESSAGE_XOVER
    }

    /// <summary>
    /// Server answer to a posted article: 240 (OK), 441 (KO) or anything else (UNKNOWN).
    /// </summary>
    public enum EnumPostSegmentResponse
    {
        OK,
        KO,
        UNKNOWN
    }
}
