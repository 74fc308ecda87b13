/*
 * Names ship factions; UNSET is zero and MaxShipNames, 12, counts the members before it.
 */
using System;

namespace Library.Galaxy_Stuff
{
    [System.Serializable]
    public enum e_ShipFaction
    {
        UNSET,
        FEDERATION,
        PIRATE,
        TRADE,
        EMPIRE,
        ROBOTS,
        GEA,
        PLAYER,
        PLAYERESCORTS,
        ALIEN,
        REBELS,
        BASE,
        MaxShipNames
    }
}
