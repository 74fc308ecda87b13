/*
 * Defines value types that describe single particles and particle effects, with methods that fill
 * them with preset settings for smoke, sparks, fire and a small explosion. Because they are
 * structs, a preset has to be applied to the stored instance, such as an array element or a field,
 * and not to a copy, or the change is lost.
 */
using Library.Galaxy_Stuff;
using Library.Helper;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.ProjectDelta;

namespace Project_Universe_XNA.Weapons
{
public struct str_ParticleData
{
public e_ParticleType type;
public float lifeSpan;
public float maxLifeSpan;
public float speed;
public float angle;
public Vector2 hostOffset;
public float randomness;
public float size;

/// <summary>
/// Marks the particle dead and zeroes its remaining life and speed.
/// </summary>
public void Kill()
{
type = e_ParticleType.DEAD;
maxLifeSpan = 100f;
lifeSpan = 0f;
speed = 0f;
}

public void SetSmoke()
{
type = e_ParticleType.SMOKE;
maxLifeSpan = lifeSpan = 1f;
speed = 250f;
}

public void SetSmokeSlow()
{
type = e_ParticleType.SMOKE;
maxLifeSpan = lifeSpan = 1f;
speed = 100f;
}

public void SetSparks()
{
type = e_ParticleType.SPARK;
// Each spark draws its own random lifespan between 0 and 1.2, so sparks created together end at
// different times.
maxLifeSpan = lifeSpan = g_Math.GET.GetRandomFloat(0f, 1.2f);
speed = 35f;
}

public void SetSparksSlow()
{
type = e_ParticleType.SPARK;
maxLifeSpan = lifeSpan = 0.2f;
speed = 120f;
}

public void SetFire()
{
type = e_ParticleType.FIRE;
maxLifeSpan = lifeSpan = g_Math.GET.GetRandomFloat(0f, 1.5f);
speed = 65f;
}
}

public struct str_ParticleEffect
{
public e_ParticleEffectType type;
public float lifeSpan;
public float speed;
public float angle;
public Vector2 hostOffset;
public float randomness;
public float size;

/// <summary>
/// Sets every field from the arguments in one call.
/// </summary>
public void SetCustom(e_ParticleEffectType in_Type, float in_Lifespan, float in_Speed,
float in_Angle, Vector2 in_HostOffset, float in_Randomness, float in_Size)
{
type = in_Type;
lifeSpan = in_Lifespan;
speed = in_Speed;
angle = in_Angle;
hostOffset = in_HostOffset;
randomness = in_Randomness;
size = in_Size;
}

/// <summary>
/// Small explosion preset: fixed lifespan, speed, randomness and size, with the caller's angle and
/// host offset.
/// </summary>
public void SetExplodeSmall(float in_Angle, Vector2 in_HostOffset)
{
type = e_ParticleEffectType.EXPLOSIONSMALL;
lifeSpan = 3f;
speed = 3f;
angle = in_Angle;
hostOffset = in_HostOffset;
randomness = 1f;
size = 1f;
}
}
}
