/*
 * Offers three element types: One, Two and Three.
 */
namespace Sakura.GW.Manager
{
    public enum ELEMENTTYPE { One, Two, Three }
}
