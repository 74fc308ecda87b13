/*
 * Runs a fixed-size pool of AI ships during gameplay: each frame it picks destinations for live
 * ships, fires their turrets and retires the ones that die. StartUp (or RemoveEnemys, if the array
 * is still null) fills the pool with placeholder slots. SpawnEnemy revives the first slot whose
 * IsAlive is false. Update runs PirateMind for each live slot, which chooses to chase, flee,
 * wander or shoot, and then copies attack state into the ship's data struct. Ships refer to their
 * targets through raw pointers to str_ShipData, and a zero Vector2 stands for "no destination" or
 * "target gone". All callers share one instance through GET.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Library.Enemy;
using Library.Ships;
using Library;
using Library.Constants;
using Library.Helper;
using Library.Galaxy_Stuff;
using Project_Universe_XNA.SolarSystems;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Enemy;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.Physicss;

namespace Project_Universe_XNA.Enemies
{
    /// <summary>
    /// Singleton; the private constructor and the static Instance field mean every caller works on
    /// the same pool.
    /// </summary>
    class g_EnemyManager
    {
        /// <summary>
        /// Scales the offset given to SeekTarget. For example, an offset of (2,0) moves the
        /// destination by (50,0).
        /// </summary>
        private const int LeadAmountFlying = 25;

        /// <summary>
        /// Slots are never removed. A dead slot stays in place until SpawnEnemy revives it. Update
        /// stores each slot's index in the ship's MyShipIndex.
        /// </summary>
        public BaseEnemy[] EnemiesArray;

        System.Random Random;

        /// <summary>
        /// Returns the instance built by the static readonly field at the end of the class.
        /// </summary>
        public static g_EnemyManager GET
        {
            get { return Instance; }
        }


        private g_EnemyManager()
        {

        }

        /// <summary>
        /// Must run before Update, Render or SpawnEnemy, because they index EnemiesArray without a
        /// null check. Every slot starts from the same nulled ship data and default AI data.
        /// </summary>
        public void StartUp()
        {
            EnemiesArray = new BaseEnemy[GameConstants.MaxEnemies];
            Random = new Random();

            str_ShipData TempShip = new str_ShipData();
            TempShip.SetNull();
            str_AIData TempData = new str_AIData();

            for (int i = 0; i < GameConstants.MaxEnemies; i++)
            {
                EnemiesArray[i] = new BaseEnemy(Vector2.Zero,0,"UNSET_ENEMY", TempShip, TempData);
            }
        }

        /// <summary>
        /// Does nothing outside the GAME state. For each live slot, it clears stale targets, runs
        /// PirateMind, publishes the ship's index and attack info, updates the enemy, and kills it
        /// if that update left it dead.
        /// </summary>
        public unsafe void Update(GameTime in_GameTime)
        {
            if (g_GameStateManager.GET.Get_GameState != e_GameStates.GAME)
            {
                return;
            }

            for (int i = 0; i < EnemiesArray.Length; i++)
            {

                if (EnemiesArray[i].IsAlive)
                {

                    // A zero destination means the ship has no goal, so any target it holds is
                    // dropped. A goal exactly at the origin therefore reads the same as having no
                    // goal.
                    if (EnemiesArray[i].AIData.Destination == Vector2.Zero)
                    {
                        EnemiesArray[i].Ship.AttackingTargetShip = null;
                    }
                    else
                    {
                        if (EnemiesArray[i].Ship.AttackingTargetShip != null)
                        {
                            // A target whose Position is zero counts as gone. The check must come
                            // before PirateMind dereferences the pointer again.
                            if (EnemiesArray[i].Ship.AttackingTargetShip->Position == Vector2.Zero)
                            {
                                EnemiesArray[i].Ship.AttackingTargetShip = null;
                            }
                        }
                    }

                    PirateMind(ref EnemiesArray[i], in_GameTime);

                    // Written every frame so another ship holding a pointer to this Data can read
                    // the index back, as on the AttackingShipIndex line below.
                    EnemiesArray[i].Ship.Data.MyShipIndex = i;

                    EnemiesArray[i].Ship.Data.IsAttacking = EnemiesArray[i].Ship.AmIAttacking;

                    if (EnemiesArray[i].Ship.AmIAttacking)
                    {
                        if (EnemiesArray[i].Ship.AttackingTargetShip != null)
                        {
                            // Index and IsPlayer are refreshed only while attacking with a
                            // non-null target. Otherwise the previous values remain in Data.
                            EnemiesArray[i].Ship.Data.AttackingShipIndex = EnemiesArray[i].Ship.AttackingTargetShip->MyShipIndex;
                            EnemiesArray[i].Ship.Data.IsAttackingPlayer = EnemiesArray[i].Ship.AttackingTargetShip->IsPlayer;
                        }
                    }

                    EnemiesArray[i].Update(in_GameTime);

                    // The enemy's own Update may have set IsAlive to false. KillEnemy then
                    // finishes the death with Kill(false).
                    if (!EnemiesArray[i].IsAlive)
                    {
                        KillEnemy(ref EnemiesArray[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Draws all live ships inside one LineList batch. Each ship also gets a white line to its
        /// destination and a circle of radius 20 there. Begin and End must stay paired around the
        /// loop.
        /// </summary>
        public void Render()
        {
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME)
            {
                g_Camera.GET.PrimitiveBatch.Begin(PrimitiveType.LineList);

                for (int i = 0; i < EnemiesArray.Length; i++)
                {
                    if (EnemiesArray[i].IsAlive)
                    {
                        EnemiesArray[i].Ship.Render();
                        g_Camera.GET.CamDrawLine(EnemiesArray[i].AIData.Destination, EnemiesArray[i].GetShipPosition(), Color.White);

                        g_Camera.GET.CamDrawCircle(EnemiesArray[i].AIData.Destination, 20);
                    }

                }
                g_Camera.GET.PrimitiveBatch.End();
            }
        }

        /// <summary>
        /// Shields are drawn in a separate pass outside the line batch, and only for live ships.
        /// </summary>
        public void RenderShields()
        {
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME)
            {
                for (int i = 0; i < EnemiesArray.Length; i++)
                {
                    if (EnemiesArray[i].IsAlive)
                    {
                        EnemiesArray[i].Ship.RenderShields();
                    }

                }
            }
        }

        /// <summary>
        /// Scans every slot, dead ones included, and stops at the first ship reporting that it is
        /// attacking the player.
        /// </summary>
        public bool IsAnyoneAttackingThePlayer()
        {
            for (int i = 0; i < EnemiesArray.Length; i++)
            {
                if (EnemiesArray[i].Ship.GetAmIAttackingThePlayer())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the ship's goal and gunfire for one frame. The data struct is pinned so its address
        /// can be compared with the attacker pointer. A ship recorded as attacking itself wanders
        /// and clears both pointers. The comparison is only meaningful while the field is fixed in
        /// memory.
        /// </summary>
        public unsafe void PirateMind(ref BaseEnemy in_AI, GameTime in_GameTime)
        {
            fixed (str_ShipData* CurrentShip = &in_AI.Ship.Data)
            {
                if (CurrentShip == in_AI.Ship.GetAttackingShip)
                {
                    WanderAroundPlanets(ref in_AI);
                    in_AI.Ship.GetAttackingShip = null;
                    in_AI.Ship.AttackingTargetShip = null;
                }
            }

            // Turns on whoever attacked this ship. The flag is cleared so the same hit is answered
            // only once.
            if (in_AI.Ship.AmIUnderAttack)
            {
                in_AI.AttackThisEntity(in_AI.Ship.GetAttackingShip);
                in_AI.Ship.AmIUnderAttack = false; //shouldnt have to do this here
            }

            if (in_AI.Ship.AttackingTargetShip != null)
            {
                // The target is treated as alive unless its hull has fallen to -0.01 or below,
                // which leaves room for float rounding around zero.
                if (in_AI.Ship.AttackingTargetShip->Hull > -0.01f)
                {
                    // Hull share below which the ship stops closing in. Pirate is 0.0, Federation
                    // 0.3 and Trade 0.7. Any other faction, EMPIRE included, keeps 0.4. For
                    // example, a Trade ship with 0.6 of its hull left takes the else branch.
                    float TempTillFlee = 0.4f;

                    switch (in_AI.GetFaction)
                    {
                        case e_ShipFaction.PIRATE:
                            {
                                TempTillFlee = 0.0f;
                            }
                            break;
                        case e_ShipFaction.FEDERATION:
                            {
                                TempTillFlee = 0.3f;
                            }
                            break;
                        case e_ShipFaction.TRADE:
                            {
                                TempTillFlee = 0.7f;
                            }
                            break;
                        default:
                            break;
                    }

                    if (GetPercentHullLeft(ref in_AI.Ship.Data) >= TempTillFlee)
                    {
                        Vector2 TargetPosition = in_AI.Ship.AttackingTargetShip->Position;
                        Vector2 MyPosition = in_AI.Ship.Body.Position;

                        // The target vanished between checks, so the ship drops it and returns.
                        // This skips the disable and shooting steps for this frame.
                        if (TargetPosition == Vector2.Zero)
                        {
                            in_AI.Ship.AttackingTargetShip = null; //crash fix, sometimes our target is null when we are still attacking
                            return;
                        }

                        // Every ship type except SHUTTLE aims at the target's position plus a
                        // GetOffset vector along this angle. Its length is a share of weapons
                        // range (0.2 for fighters up to 0.45 for dreadnaughts), some types also
                        // add or subtract a multiple of the target's CurrentOffset, and SeekTarget
                        // adds the last argument times 25. For example, a fighter with range 500
                        // whose target has CurrentOffset (1,0) gets a 100-unit offset, a -(5,0)
                        // shift and a further -(25,0) from SeekTarget. Shuttles leave the system
                        // instead.
                        float TempAngle = g_Math.GET.AngleRadianReleventTo(MyPosition, TargetPosition);

                        switch (in_AI.Ship.Data.ShipType)
                        {
                            case e_ShipType.SHUTTLE:
                                {
                                    FleeSystem(ref in_AI);

                                }
                                break;
                            case e_ShipType.FIGHTER:
                                {
                                    SeekTarget(ref in_AI, TargetPosition +
                                        g_Math.GET.GetOffset(TempAngle, in_AI.AdverageWeaponsrange * 0.2f) +
                                        -(in_AI.Ship.AttackingTargetShip->CurrentOffset * 5f),
                                        -(in_AI.Ship.AttackingTargetShip->CurrentOffset * (1f)));
                                }
                                break;
                            case e_ShipType.GUNSHIP:
                                {
                                    SeekTarget(ref in_AI, TargetPosition +
                                        g_Math.GET.GetOffset(TempAngle, in_AI.AdverageWeaponsrange * 0.25f) +
                                        -(in_AI.Ship.AttackingTargetShip->CurrentOffset * 3f),
                                        -(in_AI.Ship.AttackingTargetShip->CurrentOffset * (0.5f)));
                                }
                                break;
                            case e_ShipType.FRIGATE:
                                {
                                    SeekTarget(ref in_AI, TargetPosition +
                                        g_Math.GET.GetOffset(TempAngle, in_AI.AdverageWeaponsrange * 0.30f),
                                        in_AI.Ship.AttackingTargetShip->CurrentOffset);
                                }
                                break;
                            case e_ShipType.CRUISER:
                                {
                                    SeekTarget(ref in_AI, TargetPosition +
                                        g_Math.GET.GetOffset(TempAngle, in_AI.AdverageWeaponsrange * 0.35f),
                                        in_AI.Ship.AttackingTargetShip->CurrentOffset);
                                }
                                break;
                            case e_ShipType.DESTROYER:
                                {
                                    SeekTarget(ref in_AI, TargetPosition +
                                        g_Math.GET.GetOffset(TempAngle, in_AI.AdverageWeaponsrange * 0.40f) +
                                        in_AI.Ship.AttackingTargetShip->CurrentOffset * 5,
                                        in_AI.Ship.AttackingTargetShip->CurrentOffset);
                                }
                                break;
                            case e_ShipType.DREADNAUGHT:
                                {
                                    SeekTarget(ref in_AI, TargetPosition +
                                        g_Math.GET.GetOffset(TempAngle, in_AI.AdverageWeaponsrange * 0.45f) +
                                        in_AI.Ship.AttackingTargetShip->CurrentOffset * 5,
                                        in_AI.Ship.AttackingTargetShip->CurrentOffset);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {

                        // Hull above both TimeToRun and TimeToDisable means the ship veers
                        // sideways from the target. Between the two, it leaves the system. With
                        // TimeToRun 0.5 and TimeToDisable 0.1, hull 0.6 veers, hull 0.3 leaves,
                        // and hull 0.05 does neither. A value exactly equal to a threshold also
                        // matches neither branch.
                        if (GetPercentHullLeft(ref in_AI.Ship.Data) > in_AI.TimeToRun && GetPercentHullLeft(ref in_AI.Ship.Data) > in_AI.TimeToDisable)
                        {
                            FleePoint(ref in_AI, in_AI.Ship.AttackingTargetShip->Position);
                        }
                        else if (GetPercentHullLeft(ref in_AI.Ship.Data) < in_AI.TimeToRun && GetPercentHullLeft(ref in_AI.Ship.Data) > in_AI.TimeToDisable)
                        {
                            FleeSystem(ref in_AI);
                        }
                    }

                    // Runs whichever branch was taken above, so a ship below TimeToDisable is
                    // disabled even while it is still chasing.
                    if (GetPercentHullLeft(ref in_AI.Ship.Data) < in_AI.TimeToDisable)
                    {
                        in_AI.Ship.IsShipDisabled = true;
                    }

                    // Fires when the target is inside AdverageWeaponsrange. A ship with HasMissle
                    // fires at any distance, and fleeing ships fire too.
                    if (g_Math.GET.GetActualDistance(in_AI.Ship.AttackingTargetShip->Position, in_AI.Ship.Data.Position) < in_AI.AdverageWeaponsrange || in_AI.HasMissle)
                    {
                        TurretShootPosition(ref in_AI, in_AI.Ship.AttackingTargetShip->Position, in_AI.Ship.AttackingTargetShip->CurrentOffset, in_GameTime);
                    }

                }
            }
            else
            {
                // With no target, the ship wanders while WanderTime is positive and heads out of
                // the system once it is not.
                if (in_AI.WanderTime > 0)
                {
                    WanderAroundPlanets(ref in_AI);
                }
                else
                {
                    FleeSystem(ref in_AI);
                }
            }
        }

        public void SeekPoint(ref BaseEnemy in_Enemy, Vector2 in_GoalPosition)
        {
            SeekTarget(ref in_Enemy, in_GoalPosition, Vector2.Zero);
        }

        public void SeekTarget(ref BaseEnemy in_Enemy, Vector2 in_GoalPosition, Vector2 in_Offset)
        {
            // The destination is the goal plus offset × LeadAmountFlying. For example, goal
            // (100,0) with offset (0,2) gives (100,50).
            in_Enemy.AIData.Destination = in_GoalPosition + (in_Offset * LeadAmountFlying);
        }

        public void FleePoint(ref BaseEnemy in_Enemy, Vector2 in_FleePosition)
        {
            // The ship does not run straight away. It takes the angle AngleRadianReleventTo gives
            // from the ship to the flee point, turns it a quarter turn, wraps it, and sets a goal
            // 1000 units along it from the ship.
            float angle = g_Math.GET.AngleRadianReleventTo(in_Enemy.GetShipPosition(), in_FleePosition);
            angle += MathHelper.PiOver2;
            g_Math.GET.WrapAngleRadians(ref angle);

            Vector2 TargetDestination = g_Math.GET.GetOffset(angle, 1000f);
            TargetDestination = TargetDestination + in_Enemy.GetShipPosition();
            in_Enemy.AIData.Destination = TargetDestination;
        }

        /// <summary>
        /// Returns 99999 when no system qualifies. Otherwise it returns the index with the smallest
        /// distance that differs from CurrentID and passes DoesSystemLink.
        /// </summary>
        private int GetClosestSystemThatLinks(Vector2 Pos, int CurrentID)
        {
            int Closest = 99999;
            float ClosestDistance = 9999999;
            for (int i = 0; i < GameConstants.c_MaxSolarSystems; i++)
            {
                if (g_GalaxyManager.GET.SolarSystem != null)
                {
                    Vector2 SystemPosition = new Vector2(g_GalaxyManager.GET.SolarSystem.SystemPositionX,
                                                  g_GalaxyManager.GET.SolarSystem.SystemPositionY);
                    if (g_Math.GET.GetActualDistance(Pos, SystemPosition) < ClosestDistance && CurrentID != i
                        && DoesSystemLink(i, CurrentID))
                    {
                        ClosestDistance = g_Math.GET.GetActualDistance(Pos, SystemPosition);
                        Closest = i;
                    }
                }
            }
            return Closest;
        }

        /// <summary>
        /// Scans every one of the c_MaxConnectingSystems entries of the galaxy manager's
        /// SolarSystem.LinkingSystems and returns true if any entry equals Str2.
        /// </summary>
        private bool DoesSystemLink(int ID1, int ID2)
        {
            string Str1 = g_GalaxyManager.GET.SolarSystem.SolarSystemName;
            string Str2 = g_GalaxyManager.GET.SolarSystem.SolarSystemName;

            bool DoesItLink = false;

            for (int i = 0; i < GameConstants.c_MaxConnectingSystems; i++)
            {
                if (g_GalaxyManager.GET.SolarSystem.LinkingSystems[i] == Str2)
                {
                    DoesItLink = true;
                }
            }
            return DoesItLink;
        }

        /// <summary>
        /// Past 20000 units from the origin, the ship's body and geometry are removed from the
        /// physics simulator before Kill(false). Otherwise the ship heads for its own position
        /// scaled by 10, which lies further out on the same ray from the origin; for example,
        /// (1000,500) gives (10000,5000). A ship exactly at the origin gets a zero goal, which
        /// Update reads as no destination.
        /// </summary>
        public void FleeSystem(ref BaseEnemy in_Enemy)
        {
            if (in_Enemy.Ship.Body.Position.Length() > 20000)
            {
                g_Physics.GET.PhysicsSimulator.Remove(in_Enemy.Ship.Body);
                g_Physics.GET.PhysicsSimulator.Remove(in_Enemy.Ship.Geom);
                in_Enemy.Ship.Kill(false);
            }
            else
            {
                SeekPoint(ref in_Enemy, in_Enemy.Ship.Body.Position * 10f);
            }
        }

        /// <summary>
        /// Overload for a stationary target: it passes a zero offset so the turret gets no lead.
        /// </summary>
        public void TurretShootPosition(ref BaseEnemy in_Enemy, Vector2 in_TargetPosition, GameTime in_GameTime)
        {
            TurretShootPosition(ref in_Enemy, in_TargetPosition, Vector2.Zero, in_GameTime);
        }

        public void TurretShootPosition(ref BaseEnemy in_Enemy, Vector2 in_TargetPosition, Vector2 in_TargetsOffset, GameTime in_GameTime)
        {
            in_Enemy.Ship.Weapons.CueTurret(in_TargetPosition, in_TargetsOffset);
        }

        public void ResetUnit(e_ShipFaction in_FactionWanted, e_ShipType in_ShipTypeWanted)
        {
        }

        protected void KillEnemy(ref BaseEnemy Enemy)
        {
            Enemy.Kill(false);
        }

        /// <summary>
        /// Revives the first slot whose IsAlive is false, with AI presets for the faction; other
        /// factions keep a default str_AIData. Returns false, and spawns nothing, when every slot
        /// is alive.
        /// </summary>
        public bool SpawnEnemy(e_ShipFaction FactionWanted, e_ShipType ShipTypeWanted, Vector2 in_SpawnPosition)
        {
            for (int i = 0; i < EnemiesArray.Length; i++)
            {
                if (!EnemiesArray[i].IsAlive)
                {
                    str_AIData TemporaryAIData = new str_AIData();
                    switch (FactionWanted)
                    {
                        case e_ShipFaction.EMPIRE:
                            {
                                TemporaryAIData.SetAsEmpire();
                            }
                            break;
                        case e_ShipFaction.PIRATE:
                            {
                                TemporaryAIData.SetAsPirate();
                            }
                            break;
                        case e_ShipFaction.TRADE:
                            {
                                TemporaryAIData.SetAsTrader();
                            }
                            break;
                        case e_ShipFaction.FEDERATION:
                            {
                                TemporaryAIData.SetAsFederation();
                            }
                            break;
                        default:
                            break;
                    }


                    EnemiesArray[i].ChangeMe("AresetShip", FactionWanted, ShipTypeWanted, TemporaryAIData, in_SpawnPosition);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts live slots by scanning the whole array on each call.
        /// </summary>
        public int TotalGameEnemys()
        {
            int TempTotal = 0;
            for (int i = 0; i < EnemiesArray.Length; i++)
            {
                if (EnemiesArray[i].IsAlive)
                {
                    TempTotal++;
                }
            }
            return TempTotal;
        }

        public void KillEnemys()
        {
            RemoveEnemys();
        }

        /// <summary>
        /// Builds the pool first if StartUp never ran, so it is safe to call on a fresh instance.
        /// It then calls Kill(false) on every slot, including ones already dead.
        /// </summary>
        public void RemoveEnemys()
        {
            if (EnemiesArray == null)
            {
                EnemiesArray = new BaseEnemy[GameConstants.MaxEnemies];
                Random = new Random();

                str_ShipData TempShip = new str_ShipData();
                TempShip.SetNull();
                str_AIData TempData = new str_AIData();

                for (int i = 0; i < GameConstants.MaxEnemies; i++)
                {
                    EnemiesArray[i] = new BaseEnemy(Vector2.Zero, 0, "UNSET_ENEMY", TempShip, TempData);
                }
            }

            for (int i = 0; i < EnemiesArray.Length; i++)
            {
                KillEnemy(ref EnemiesArray[i]);
            }

        }

        /// <summary>
        /// Spawns a random ship type 2000 units from the origin at a random angle. Next(0, 6)
        /// yields the enum values 0 through 5. Four faction and type pairs are barred: Federation
        /// shuttle, Trade fighter, and Pirate cruiser or destroyer. A barred roll recurses and
        /// picks a new position and type, adding a stack frame per retry. The bool from SpawnEnemy
        /// is discarded, so a full pool spawns nothing without notice.
        /// </summary>
        public void SpawnWarpInEnemy(e_ShipFaction FactionWanted)
        {
            Vector2 StartPos = g_Math.GET.GetOffset(g_Math.GET.GetRandomAngleRadians(), 2000);

            e_ShipType TempShipWanted = (e_ShipType)g_Math.GET.GameRandom.Next(0, 6);

            if (TempShipWanted == e_ShipType.SHUTTLE && FactionWanted == e_ShipFaction.FEDERATION)
            {
                SpawnWarpInEnemy(FactionWanted);
                return;
            }

            if (TempShipWanted == e_ShipType.FIGHTER && FactionWanted == e_ShipFaction.TRADE)
            {
                SpawnWarpInEnemy(FactionWanted);
                return;
            }

            if (TempShipWanted == e_ShipType.CRUISER && FactionWanted == e_ShipFaction.PIRATE)
            {
                SpawnWarpInEnemy(FactionWanted);
                return;
            }

            if (TempShipWanted == e_ShipType.DESTROYER && FactionWanted == e_ShipFaction.PIRATE)
            {
                SpawnWarpInEnemy(FactionWanted);
                return;
            }

            GET.SpawnEnemy(FactionWanted, TempShipWanted, StartPos);
        }

        /// <summary>
        /// Returns 1 only when in_Ship's ShipType has a strictly larger enum value, and 0 for equal
        /// or lower values, as a float.
        /// </summary>
        public float IsClassHigher(ref str_ShipData in_Ship, ref str_ShipData in_CurrentEnemy)
        {
            return ((int)in_Ship.ShipType) > (int)in_CurrentEnemy.ShipType ? 1 : 0;
        }

        public float GetPercentShieldsLeft(ref str_ShipData in_Ship)
        {
            return g_Math.GET.PercentMultiplierCapped(in_Ship.ShieldMax, in_Ship.Shields);
        }

        /// <summary>
        /// PirateMind compares this value directly with its flee thresholds (0.0–0.7), TimeToRun
        /// and TimeToDisable.
        /// </summary>
        public float GetPercentHullLeft(ref str_ShipData in_Ship)
        {
            return g_Math.GET.PercentMultiplierCapped(in_Ship.HullMax, in_Ship.Hull);
        }

        /// <summary>
        /// A new random planet goal is picked only once the ship is within 700 units of its current
        /// destination, so calling this every frame keeps the goal fixed until it is reached.
        /// </summary>
        public void WanderInSystem(ref BaseEnemy in_AI)
        {
            if (g_Math.GET.GetActualDistance(in_AI.AIData.Destination, in_AI.GetShipPosition()) < 700)
            {
                in_AI.AIData.Destination = g_GalaxyManager.GET.GetRandomPlanetPos();
            }
        }

        /// <summary>
        /// Same as WanderInSystem, but with a tighter 150-unit arrival radius. The goal is a random
        /// planet plus a random vector of size 500 from GetRandomVector, so ships spread around
        /// planets instead of stacking on them.
        /// </summary>
        public void WanderInSystem2(ref BaseEnemy in_AI)
        {
            if (g_Math.GET.GetActualDistance(in_AI.AIData.Destination, in_AI.GetShipPosition()) < 150)
            {
                in_AI.AIData.Destination = g_GalaxyManager.GET.GetRandomPlanetPos() + g_Math.GET.GetRandomVector(500);
            }
        }

        /// <summary>
        /// Used by PirateMind. It picks a new random planet once the ship is within 300 units of
        /// its destination.
        /// </summary>
        public void WanderAroundPlanets(ref BaseEnemy in_AI)
        {
            if (g_Math.GET.GetActualDistance(in_AI.AIData.Destination, in_AI.GetShipPosition()) < 300)
            {
                in_AI.AIData.Destination = g_GalaxyManager.GET.GetRandomPlanetPos();
            }
        }

        /// <summary>
        /// Created once, the first time the class is used, and handed out by GET.
        /// </summary>
        private static readonly g_EnemyManager Instance = new g_EnemyManager();

    }
}
