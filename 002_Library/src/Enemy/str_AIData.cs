/*
 * Stores one enemy's AI profile: how far it sees, its aggression, how much damage or time it takes
 * before it fights back or talks, and its faction, plus where it is heading and which way it wants
 * to face. Each SetAs method loads a faction preset but leaves Alive, the destination fields and
 * the wanted direction untouched, so callers must set those separately.
 */
using Library.Galaxy_Stuff;
using Microsoft.Xna.Framework;
using System;
using System.Linq;

namespace Library.Enemy
{
    public struct str_AIData
    {
        //  Floats.
        public float SightRadius;
         //  How far away the Enemy can see the Player.
        public float Aggression;
       //  Same enemies have different interaction based on Aggression. 
       //  Typically set between 0 - 10.
        public float DamageTolerance;
         //  How much damage an enemy will take before it will shoot back.
         //  if -1 they will not shoot back.
        public float DialogTolerance;
         //  How long before the Enemy will try to communicate .
         //  If -1 they will not initiate dialog.

        public e_ShipFaction Alliance;
         //  Enum to check alegances to allow friendlies to protect them from other enemys.
         //  Such as how Pirates will never shoot other pirates.

        public bool Alive;
         //  If the Enemy is dead or not.

        public Vector2 Destination;
         //  Where on the World the enemy is trying to go.
        public Vector2 m_DestinationOffset;
         //  What speed the target will be travelling, used to simulate the projectile trajectory.
        public float m_CurrentWantedDirection;
         //  What angle the Enemy wishes it was pointing.

        public void SetAsUnset()
        {
            // Zeroes every tolerance, so an unset profile sees nothing and gets no -1 opt-out of
            // shooting back or starting dialog.
            SightRadius = 0f;
            Aggression = 0;
            DamageTolerance = 0;
            DialogTolerance = 0;
            Alliance = e_ShipFaction.UNSET;
        }

        public void SetAsEmpire()
        {
            // The Empire, Pirate, Trader and Federation presets share the same numbers (sight 100,
            // aggression 0.5, both tolerances 10); only the alliance differs.
            SightRadius = 100;
            Aggression = 0.5f;
            DamageTolerance = 10;
            DialogTolerance = 10;
            Alliance = e_ShipFaction.EMPIRE;
        }

        public void SetAsPirate()
        {
            SightRadius = 100;
            Aggression = 0.5f;
            DamageTolerance = 10;
            DialogTolerance = 10;
            Alliance = e_ShipFaction.PIRATE;
        }

        public void SetAsTrader()
        {
            SightRadius = 100;
            Aggression = 0.5f;
            DamageTolerance = 10;
            DialogTolerance = 10;
            Alliance = e_ShipFaction.TRADE;
        }

        public void SetAsFederation()
        {
            SightRadius = 100;
            Aggression = 0.5f;
            DamageTolerance = 10;
            DialogTolerance = 10;
            Alliance = e_ShipFaction.FEDERATION;
        }
    }
}
