/*
 * Names every sound in the game, with one enum for each group: explosions, menu, music, other,
 * quickmod, ship and weapon. Each enum numbers its sounds from zero and ends with MAX_SOUNDS, so
 * MAX_SOUNDS always equals the number of sounds before it and can size a per-group table. Adding a
 * sound before MAX_SOUNDS raises that count.
 */
#region Using Directives

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

#endregion

namespace Project_Universe_XNA.Audios
{
    public enum e_SoundsExplosion
    {
        Explosion01,
        Explosion02,
        Explosion03,
        Explosion04,
        Explosion05,
        MAX_SOUNDS
    }

    public enum e_SoundsMenu
    {
        MenuBar,
        MenuCancel,
        MenuDown,
        MenuFail,
        MenuLand,
        MenuOpen,
        MenuSelect,
        MenuShipLanding,
        MenuShipyardRandom,
        MenuShops,
        MenuUp,
        MAX_SOUNDS
    }

    public enum e_SoundsMusic
    {
        Battlemusic,
        Space,
        Victory,
        MAX_SOUNDS
    }

    /// <summary>
    /// This group has no sounds yet, so its MAX_SOUNDS is 0 and a table sized by it is empty.
    /// </summary>
    public enum e_SoundsOther
    {
        MAX_SOUNDS
    }

    public enum e_SoundsQuickmod
    {
        QuickmodHandScanner,
        MAX_SOUNDS
    }

    public enum e_SoundsShip
    {
        AlarmWarning,
		AlarmWarning2,
        EscapingAtmosphere,
        HyperSpaceLarge,
        HyperSpaceMedium,
        HyperSpaceSmall,
        Rumble1,
        Rumble2,
        Rumble3,
        Reactor1,
        HitLarge,
        HitSmall,
        HitRail,
        HitLaser,
        MAX_SOUNDS
    }

    public enum e_SoundsWeapon
    {
        LaserLarge,
        LaserMedium,
        LaserSmall,
        LaserPulseLarge,
        LaserPulseSmall,
        MachineGunSmall,
        MachineGunMed,
        MachineGunLarge,
        Missle1,
        Missle2,
        Missle3,
        RailgunLarge,
        RailgunSmall,
        RavenRocket,
        MAX_SOUNDS
    }
}
