/*
 * Data storage access: location, limit and element count are set through bool-returning calls,
 * data moves as a DataWrapper through Get and Set, and only Store reports a DataError code.
 */
namespace Sakura.GW.Lib.Data
{
    public enum DataError
    {
        NoError = 0,
        OpenError ,
        ReadError ,
        WriteError ,
        CreateError ,
        DeleteError ,
        FileTypeError ,
        LimitError ,
        FormatError ,
        TimeoutError ,
        InternalError ,
    }

    public interface IDataAccess
    {
        bool    SetLocation(string fileName, string filePath);

        bool    SetLocation(string URI);

        bool    SetLimit(int limit);

        bool SetElementCount(int count);

        bool    Exist();

        DataWrapper     Get();

        bool            Set(DataWrapper data);

        DataError       Store();

        bool    Dispose();

    }
}
