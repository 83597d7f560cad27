/*
 * Lists point shapes from Nothing through Circle to Cross.
 */
namespace Sakura.GW.Lib.Graph
{
    public enum POINTSHAPE { Nothing, Circle, Triangle, Quadrangle, Pentangle, Hexagon, Heptagon, Octagon, Stelliform, Cross }
}
