/*
 * Names legality ratings: none, a single faction, or all.
 */
using System;

namespace Library.Galaxy_Stuff
{
    [System.Serializable]
   public enum e_IllegalRatings
    {
       ALL_LEGAL,
       FEDERATION_ILLEGAL,
       Empire_ILLEGAL,
       PIRATE_ILLEGAL,
       GEA_ILLEGAL,
       MACHINES_ILLEGAL,
       ALL_ILLEGAL,
       /// <summary>
       /// Equals 7, the count of ratings above it.
       /// </summary>
       MAX_ILLEGAL_RATINGS
    }
}
