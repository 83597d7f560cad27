/*
 * Separates CSV from every other file type.
 */
namespace Sakura.GW.Manager
{
    public enum FILETYPE { CSV, Other }
}
