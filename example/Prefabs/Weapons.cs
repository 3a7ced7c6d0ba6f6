// The host's weapon prefabs, spawned by name: bullets (trigger boxes), the two laser beams, the shot impact and a lying pickup for every WeaponType (blank art).
using System;
using UnityEngine;

public static partial class Prefabs
{
    static readonly string[] Bullets = { "MSBulletRevolverLevelOne", "MSBulletMachineGunLevelOne", "GBBulletBazooka",
        "MSBulletBouncingBallLevelOne", "MSBulletMachineGunTwoLevelOne", "MSBulletShotGun", "MSBulletAssaultRiffle",
        "MSBulletGranadeLauncher", "GBBulletRevolverTwo", "GBBulletArrowBow", "GBBulletAxe", "GBBulletDevilFork", "HSBulletRifle",
        "HSBulletRiffleReflect", "HSBulletRevolverReflect", "USBulletAxe", "USBulletMagicWandOne", "USBulletMagicWandRose" };

    public static void RegisterWeapons()
    {
        foreach (string name in Bullets)
        {
            GameObject bullet = Host.Prefab(name);
            bullet.layer = 8;   // as the player's: the lasers pass over it
            bullet.AddComponent<SpriteRenderer>();
            bullet.AddComponent<BoxCollider2D>().isTrigger = true;
            bullet.AddComponent<Rigidbody2D>().gravityScale = 0f;
            bullet.AddComponent<Bullet>();
            if (name == "MSBulletGranadeLauncher") bullet.AddComponent<BulletGranadeLauncher>();
        }
        foreach (string name in new[] { "HSBulletLaserOneLINE", "GBBulletLaserOneLINE" })
        {
            GameObject beam = Host.Prefab(name);
            beam.AddComponent<SpriteRenderer>();
            beam.AddComponent<Line>();
        }
        Host.Prefab("MSShootImpact").AddComponent<SpriteRenderer>();
        foreach (WeaponType type in Enum.GetValues(typeof(WeaponType)))
            if (type != WeaponType.Disarmed) Pickup(Host.Prefab(type.ToString()), type).gameObject.AddComponent<PhotonView>();
    }

    /// <summary>A weapon lying on the ground: a trigger box the player walks into, a body for the drop's push.</summary>
    public static PickupWeapon Pickup(GameObject go, WeaponType type)
    {
        go.layer = 8;   // as the player's: the lasers pass over it
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        go.AddComponent<Rigidbody2D>().gravityScale = 0f;
        PickupWeapon pickup = go.AddComponent<PickupWeapon>();
        pickup.weaponType = type;
        return pickup;
    }
}
