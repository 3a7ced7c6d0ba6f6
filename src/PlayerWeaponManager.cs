/*
 * Holds the sprites a held weapon and its muzzle flash show, as fields set in the inspector and
 * reached through a static Instance that the first component to wake claims. Most weapons have a
 * pair of fields, one for the weapon and one for its flash. weaponSpriteAxe,
 * weaponSpriteDevilFork, weaponSpriteDisarmed, weaponSpriteMaceOne, both wand fields and
 * weaponSpriteUSSwordOne have no flash field.
 */
using UnityEngine;

/// <summary>
/// The sprites a held weapon and its muzzle flash show, one a weapon kind.
/// </summary>
public class PlayerWeaponManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first PlayerWeaponManager to run Awake; a later one leaves it unchanged.
    /// </summary>
    public static PlayerWeaponManager Instance;

    /// <summary>
    /// Each sprite field reads as null until it is assigned in the inspector.
    /// </summary>
    public Sprite weaponSpriteArrowBow;
    public Sprite weaponSpriteArrowBowMuzzleFlash;
    public Sprite weaponSpriteAssaultRiffle;
    public Sprite weaponSpriteAssaultRiffleMuzzleFlash;
    public Sprite weaponSpriteAxe;
    public Sprite weaponSpriteBazooka;
    public Sprite weaponSpriteBazookaMuzzleFlash;
    public Sprite weaponSpriteBouncingBall;
    public Sprite weaponSpriteBouncingBallMuzzleFlash;
    public Sprite weaponSpriteDevilFork;
    public Sprite weaponSpriteDisarmed;
    public Sprite weaponSpriteGBLaserOne;
    public Sprite weaponSpriteGBLaserOneMuzzleFlash;
    public Sprite weaponSpriteGranadeLauncher;
    public Sprite weaponSpriteGranadeLauncherMuzzleFlash;
    public Sprite weaponSpriteHSLaserOne;
    public Sprite weaponSpriteHSLaserOneMuzzleFlash;
    public Sprite weaponSpriteHSRevolverReflect;
    public Sprite weaponSpriteHSRevolverReflectMuzzleFlash;
    public Sprite weaponSpriteHSRiffleReflect;
    public Sprite weaponSpriteHSRiffleReflectMuzzleFlash;
    public Sprite weaponSpriteHSRifle;
    public Sprite weaponSpriteHSRifleMuzzleFlash;
    public Sprite weaponSpriteMaceOne;
    public Sprite weaponSpriteMachineGun;
    public Sprite weaponSpriteMachineGunMuzzleFlash;
    public Sprite weaponSpriteMachineGunTwo;
    public Sprite weaponSpriteMachineGunTwoMuzzleFlash;
    public Sprite weaponSpriteRevolver;
    public Sprite weaponSpriteRevolverMuzzleFlash;
    public Sprite weaponSpriteRevolverTwo;
    public Sprite weaponSpriteRevolverTwoMuzzleFlash;
    public Sprite weaponSpriteShotGun;
    public Sprite weaponSpriteShotGunMuzzleFlash;
    public Sprite weaponSpriteUSMagicWandOne;
    public Sprite weaponSpriteUSMagicWandRose;
    public Sprite weaponSpriteUSSwordOne;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
}
