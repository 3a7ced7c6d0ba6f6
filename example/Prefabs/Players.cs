// The host's player prefabs: "PlayerTopDown" and "PlayerThirdPersonShooter" (blank art, the components their scripts need).
using UnityEngine;

public static partial class Prefabs
{
    public static void RegisterPlayers()
    {
        PlayerControllerTopDown topDown = Player<PlayerControllerTopDown>("PlayerTopDown");
        topDown.playerCrosshairGO = topDown.playerCrosshair;
        PlayerWeaponTopDown w1 = Host.PrefabChild(topDown.gameObject, "Weapon").AddComponent<PlayerWeaponTopDown>();
        WeaponParts(w1.gameObject, out w1.weaponHead, out w1.weaponSprite, out w1.muzzleFlash, out w1.playerWeaponLineRenderer);
        w1.weaponSpriteGO = w1.weaponSprite.gameObject;

        PlayerControllerThirdPersonShooter tps = Player<PlayerControllerThirdPersonShooter>("PlayerThirdPersonShooter");
        PlayerWeaponThirdPersonShooter w2 = Host.PrefabChild(tps.gameObject, "Weapon").AddComponent<PlayerWeaponThirdPersonShooter>();
        WeaponParts(w2.gameObject, out w2.weaponHead, out w2.weaponSprite, out w2.muzzleFlash, out w2.playerWeaponLineRenderer);
        w2.weaponSpriteGO = w2.weaponSprite.gameObject;
    }

    // The player root: tag Player, PhotonView, a body without gravity (damped), a box, the controller and a crosshair.
    static T Player<T>(string name) where T : PlayerController
    {
        GameObject player = Host.Prefab(name);
        player.tag = "Player";
        player.layer = 8;   // a layer the lasers' raycast mask leaves out, so a beam never stops at its shooter
        player.AddComponent<PhotonView>();
        Rigidbody2D body = player.AddComponent<Rigidbody2D>();
        body.gravityScale = 0f;
        body.drag = 10f;   // a shot's knock back stops after about a unit
        player.AddComponent<BoxCollider2D>();
        T controller = player.AddComponent<T>();
        controller.playerCrosshair = Host.PrefabChild(player, "PlayerCrosshair");
        controller.playerCrosshair.tag = "PlayerCrosshair";
        return controller;
    }

    // The weapon's own PhotonView (its RPCs and isMine) and its children: the muzzle point, the weapon sprite, the muzzle flash and the (inactive) aim line.
    static void WeaponParts(GameObject weapon, out Transform head, out SpriteRenderer sprite, out SpriteRenderer flash, out GameObject line)
    {
        weapon.AddComponent<PhotonView>();
        head = Host.PrefabChild(weapon, "WeaponHead").transform;
        head.localPosition = new Vector3(0.5f, 0f, 0f);
        sprite = Host.PrefabChild(weapon, "WeaponSprite").AddComponent<SpriteRenderer>();
        flash = Host.PrefabChild(weapon, "MuzzleFlash").AddComponent<SpriteRenderer>();
        line = Host.PrefabChild(weapon, "LineRenderer");
        line.SetActive(false);
    }
}
