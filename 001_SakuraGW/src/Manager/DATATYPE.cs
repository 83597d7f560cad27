/*
 * Tells data given as a File apart from a Row.
 */
namespace Sakura.GW.Manager
{
    public enum DATATYPE { File, Row }
}
