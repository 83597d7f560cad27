/*
 * Result codes carried in manager response messages; NoError 0 means success and the rest count up
 * from UnknownCommand at 1. GraphWeaverCore sends ProcLimitOver while it is busy.
 */
using Sakura.GW.AbstractLayer;


namespace Sakura.GW.Lib
{
    public enum ErrorID
    {
        NoError = 0,

        UnknownCommand = 1,

        NotSupportCommand,

        UnknownDataType,

        NotSupportDataType,

        UnknownFileType,

        NotSupportFileType,

        OpenFileError ,

        ReadFileError,

        WriteFileError,

        CreateFileError,

        DeleteFileError,

        DataFormatError,

        DataLimitError,

        UnknownGraphType,

        NotSupportGraphType,

        GraphFormatError,

        NotSupportDrawError ,

        DrawFormatError,

        DrawProcLimitError  ,

        DrawInternalError   ,

        ProcAbort,
        ProcLimitOver,

        InternalError,
    }
}
