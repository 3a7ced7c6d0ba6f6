/// <summary>
/// The weapon kinds. Each value is the int code of ChangeWeaponTypePunRPC and GetWeaponType, and
/// each name is the Resources prefab of the weapon lying on the ground.
/// </summary>
public enum WeaponType
{
    Disarmed = 0,
    MSPickupWeaponRevolver = 1,
    MSPickupWeaponMachineGun = 2,
    GBPickupWeaponBazooka = 3,
    MSPickupWeaponBouncingBall = 4,
    MSPickupWeaponMachineGunTwo = 5,
    MSPickupWeaponShotGun = 7,
    MSPickupWeaponAssaultRiffle = 8,
    MSPickupWeaponGranadeLauncher = 10,
    GBPickupWeaponRevolverTwo = 13,
    GBPickupWeaponArrowBow = 14,
    GBPickupWeaponAxe = 15,
    GBPickupWeaponDevilFork = 16,
    MSPickupWeaponMaceOne = 17,
    HSPickupWeaponRifle = 18,
    HSPickupWeaponRiffleReflect = 19,
    HSPickupWeaponRevolverReflect = 20,
    HSPickupWeaponLaserOne = 21,
    USPickupWeaponSwordOne = 22,
    GBPickupWeaponLaserOne = 23,
    USPickupWeaponMagicWandOne = 24,
    USPickupWeaponMagicWandRose = 25
}
