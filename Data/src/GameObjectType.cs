/*
 * Enumerates the object kinds a level tile can take; empty is zero, so unset fields default to it.
 */
namespace Data
{
    public enum GameObjectType
    {
        empty,
        impassable,
        ladder,
        climbingwall,
        door,
        activator,
        exit,
        red,
        gluto,
        tally,
        bigenemy,
        smallenemy,
        vitamine,
        oxygen,
        material,
        injury,
        enemystop,
        trigger,
    }
}
