/*
 * Names the player awards in order from zero; MaxAwardNames equals 10 and counts them.
 */


namespace Zombies.Awards
{
    enum AwardName
    {
        SpaceCash,
        TheTransporter,
        Gunslinger,
        DoaBarrelRoll,
        PimpmyRide,
        KingoftheSeas,
        MultiPass,
        YippyKaiAyMotherfucker,
        Yaargh,
        GetustheTurbo,

        MaxAwardNames
    }
}
