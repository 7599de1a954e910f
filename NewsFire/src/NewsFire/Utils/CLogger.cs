/*
 * Defines two enumerations for tagging log output: one names the source thread and the other the
 * message severity.
 */
namespace NewsFire.Utils
{
    public enum EnumLogger
    {
        LOGGER_THREAD_NNTP,
        LOGGER_THREAD_DECODER,
        LOGGER_THREAD_MANAGE_TASKS,
        LOGGER_THREAD_PAR2UNRAR
        
    }

    public enum EnumTypeLog
    {
        TYPE_LOG_INFO,
        TYPE_LOG_WARNING,
        TYPE_LOG_ERROR,
        TYPE_LOG_EXCEPTION
    }
}
