/*
 * Drives the top-down (MS) and third-person (TP) levels through HostTest's text commands and
 * checks what the player's weapon does. Enter loads a level for one cartridge and binds the weapon
 * component, so every test must call it first. Aim, Shoot and Fire then move the player, click and
 * return the host's "show" output, which carries sounds and speech bubbles. Assertions read the
 * ammo and slot list off the component, and the bullets that are active under "PathLogical".
 * Because W, P and weapon belong to the running test, each helper builds its command strings from
 * whatever Enter last set.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 12-13: the top-down weapon (MS level) and the third-person one (TP level), worked by the player's input.
public class WeaponTests : HostTest
{
    /// <summary>
    /// Every helper that names the component or the player reads these, so calling one before Enter
    /// builds commands with null in them.
    /// </summary>
    string W, P;   // the weapon component's name, the player object's
    /// <summary>
    /// Typed dynamic so tests can read component fields such as currentAmmo, listWeapons and
    /// handWeaponUp without casts.
    /// </summary>
    dynamic weapon;

    /// <summary>
    /// Cartridge and offline mode are set before connecting and creating the local player. The
    /// level name joins the cartridge prefix, e.g. "MS" gives "MSSceneLevelAdventure1_1". The 0.1 s
    /// run lets the level spawn the "Weapon" object before Find looks it up.
    /// </summary>
    void Enter(string cart, string type = null, int ammo = 0)
    {
        W = cart == "TP" ? "PlayerWeaponThirdPersonShooter" : "PlayerWeaponTopDown";
        P = cart == "TP" ? "PlayerThirdPersonShooter(Clone)" : "PlayerTopDown(Clone)";
        Do("set GameManager GameManager.gameModeCartridge " + cart, "set GameManager GameManager.offlineMode true",
            "call MultiplayerConnector MultiplayerConnector.Connect", "call PlayerManager PlayerManager.CreateLocalPlayer None",
            "load " + cart + "SceneLevelAdventure1_1", "run 0.1");
        weapon = HostProgram.Find("Weapon").GetComponent<PlayerWeaponMain>();
        if (type != null) Pick(type, ammo);
    }

    /// <summary>
    /// Calls PickupWeapon on the component named by W with the type, the ammo and two trailing 1s,
    /// then returns the show output.
    /// </summary>
    string Pick(string type, int ammo) { return Do("call Weapon " + W + ".PickupWeapon " + type + " " + ammo + " 1 1", "run 0.1", "show"); }

    // The player still at the start, aiming at (x, y), the cooldown over; then one frame with the button down.
    void Aim(string x, string y) { Do("set " + P + " Transform.position 0,0,0", "set " + P + " Rigidbody2D.velocity 0,0", "mouse " + x + " " + y, "run 1"); }
    /// <summary>
    /// Only 0.01 s runs after the press, so the returned output holds what the shot produced in its
    /// first frame.
    /// </summary>
    string Shoot() { return Do("press Mouse0", "run 0.01", "show"); }
    string Fire(string x, string y) { Aim(x, y); return Shoot(); }

    int Ammo { get { return weapon.currentAmmo; } }
    /// <summary>
    /// Formats the slot list as text, e.g. "[{weaponType 1, ammoAmount 100}]", so a test compares
    /// types and ammo in one string.
    /// </summary>
    string Slots { get { return HostProgram.Format(weapon.listWeapons); } }
    /// <summary>
    /// Counts only active objects whose parent is "PathLogical". Pooled bullets that have been
    /// switched off drop out, which is how a test sees them return to the pool.
    /// </summary>
    static Transform[] Spawned(string prefab)
    {
        return Host.SceneObjects.Where(g => g.activeSelf && g.name.StartsWith(prefab) && g.transform.parent != null
            && g.transform.parent.name == "PathLogical").Select(g => g.transform).ToArray();
    }
    /// <summary>
    /// DeltaAngle maps eulerAngles.z from 0..360 onto -180..180, e.g. 315 becomes -45, so fans sort
    /// around zero.
    /// </summary>
    static float Angle(Transform t) { return Mathf.DeltaAngle(0f, t.eulerAngles.z); }
    Vector2 PlayerVelocity { get { return HostProgram.Find(P).GetComponent<Rigidbody2D>().velocity; } }

    [Theory, InlineData("MS"), InlineData("TP")]
    public void WalkOntoRevolverThenFireItsFan(string cart)
    {
        Enter(cart);
        // Moving to (-4,-4) lands the player on the lying revolver, and the next 0.1 s run lets
        // the touch register.
        string o = Do("set " + P + " Transform.position -4,-4,0", "run 0.1", "show");
        Assert.Contains("SpeechBubble(Clone): REVOLVER", o);
        Assert.Contains("pickupRevolver", o);
        Assert.Equal("[{weaponType 1, ammoAmount 100}]", Slots);

        Fire("6", "0");
        float[] angles = Spawned("MSBulletRevolverLevelOne").Select(Angle).OrderBy(a => a).ToArray();
        Assert.Equal(3, angles.Length);
        // After sorting, the three bullets must lie near -45°, 0° and +45°, each within 8°.
        for (int i = 0; i < 3; i++) Assert.InRange(angles[i], 45f * (i - 1) - 8f, 45f * (i - 1) + 8f);
        // The three-bullet fan costs 3 ammo: 100 becomes 97.
        Assert.Equal(97, Ammo);
        Assert.True(CameraFollowMain.Instance.shakeBullet);
        Do("run 0.05");
        // The shot aimed at +x pushes the player toward -x within 0.05 s.
        Assert.True(PlayerVelocity.x < 0f);
    }

    [Theory, InlineData("MS"), InlineData("TP")]
    public void TouchingAThirdWeaponDropsTheOneInHandAndQSwitchesKeepingAmmo(string cart)
    {
        Enter(cart, "MSPickupWeaponRevolver", 100);
        // The lying revolver made a shotgun: with one held, touching it adds a slot and drops nothing.
        Do("set MSPickupWeaponRevolver PickupWeapon.weaponType MSPickupWeaponShotGun",
            "set MSPickupWeaponRevolver PickupWeapon.currentAmmoAmount 50", "set " + P + " Transform.position -4,-4,0", "run 0.1");
        // With one slot held, touching a second weapon appends it: codes 1 and 7 sit side by side.
        Assert.Equal("[{weaponType 1, ammoAmount 100}, {weaponType 7, ammoAmount 50}]", Slots);
        Fire("6", "0");
        Do("press G", "run 0.1");
        // After G no PickupWeapon object remains, so the shotgun clone found later can only come
        // from the swap.
        Assert.DoesNotContain(Host.SceneObjects, g => g.GetComponent<PickupWeapon>() != null);

        // With both slots full, touching this laser replaces the shotgun in hand. The shotgun is
        // dropped as a pickup near x = 4, keeping the 43 it had left after one 7-pellet shot.
        PhotonNetwork.InstantiateSceneObject("HSPickupWeaponLaserOne", new Vector3(4f, -4f, 0f), Quaternion.identity, 0, null)
            .GetComponent<PickupWeapon>().currentAmmoAmount = 30;
        Do("set " + P + " Transform.position 4,-4,0", "run 0.1");
        Assert.Equal("[{weaponType 1, ammoAmount 100}, {weaponType 21, ammoAmount 30}]", Slots);
        PickupWeapon dropped = HostProgram.Find("MSPickupWeaponShotGun(Clone)").GetComponent<PickupWeapon>();
        Assert.Equal(43, dropped.currentAmmoAmount);
        Assert.InRange(dropped.transform.position.x, 3.5f, 4.5f);
        // Q cycles the slots, and each slot keeps its own ammo: 100 for the revolver, then 30 for
        // the laser.
        Do("press Q", "run 0.1");
        Assert.Equal(WeaponType.MSPickupWeaponRevolver, (WeaponType)weapon.weaponType);
        Assert.Equal(100, Ammo);
        Do("press Q", "run 0.1");
        Assert.Equal(30, Ammo);

        // Back onto the dropped shotgun within its delay: nothing; after it, the touch swaps again.
        Do("set " + P + " Transform.position 0,0,0", "run 0.1", "set " + P + " Transform.position 4,-4,0", "run 0.1");
        Assert.Equal("[{weaponType 1, ammoAmount 100}, {weaponType 21, ammoAmount 30}]", Slots);
        // One second away outlasts the pickup delay, so touching the shotgun again swaps it back
        // with its 43. The dropped laser still holds 30.
        Do("set " + P + " Transform.position 0,0,0", "run 1", "set " + P + " Transform.position 4,-4,0", "run 0.1");
        Assert.Equal("[{weaponType 1, ammoAmount 100}, {weaponType 7, ammoAmount 43}]", Slots);
        Assert.Equal(30, HostProgram.Find("HSPickupWeaponLaserOne(Clone)").GetComponent<PickupWeapon>().currentAmmoAmount);
    }

    [Theory, InlineData("MS"), InlineData("TP")]
    public void AnotherPlayersCopyAddsTheSlotsThatItsPickupRpcsBring(string cart)
    {
        Enter(cart);
        // Owner id 2 marks this copy as another client's. PickupWeapon is then called directly,
        // standing for the pickup RPCs.
        HostProgram.Find("Weapon").GetComponent<PhotonView>().ownerId = 2;   // the copy that another client owns
        weapon.PickupWeapon(1, 100, 0, 0);
        weapon.PickupWeapon(7, 50, 0, 0);
        Assert.Equal("[{weaponType 1, ammoAmount 100}, {weaponType 7, ammoAmount 50}]", Slots);
        // A third weapon replaces the last slot, so code 7 gives way to 21.
        weapon.PickupWeapon(21, 30, 0, 0);
        Assert.Equal("[{weaponType 1, ammoAmount 100}, {weaponType 21, ammoAmount 30}]", Slots);
    }

    [Theory, InlineData("MS"), InlineData("TP")]
    public void BulletsHitEnemyAndObstacleAndGoBackToThePool(string cart)
    {
        Enter(cart, "MSPickupWeaponRevolver", 100);
        EnemyMainTD enemy = HostProgram.Find("Enemy").GetComponent<EnemyMainTD>();
        // Of each fan (spread ±5°) the middle bullet meets the enemy and is despawned; the other two fly on.
        Do("set PickupItemManager PickupItemManager.betterAccuracy true");
        for (int shot = 1; shot <= 4; shot++)
        {
            Fire("6", "0");
            Do("run 0.6");
            Assert.Equal(10 - 2 * shot, enemy.health);
            Assert.Equal(2 * shot, Spawned("MSBulletRevolverLevelOne").Length);
        }
        Fire("6", "0");
        Do("run 0.6");
        // A destroyed Unity object compares equal to null. The fifth hit therefore shows the enemy
        // gone, with 1 added to the score.
        Assert.True(enemy == null);
        Assert.Equal(1, PlayerStatistics.Instance.score);

        Obstacle obstacle = HostProgram.Find("Obstacle").GetComponent<Obstacle>();
        // Aiming straight up at (0,6) sends the middle bullet into the obstacle, leaving it at 8.
        Fire("0", "6");
        Do("run 0.6");
        Assert.Equal(8, obstacle.health);
    }

    [Theory, InlineData("MS"), InlineData("TP")]
    public void ShotgunSendsSevenPelletsOverTimeForSeven(string cart)
    {
        Enter(cart, "MSPickupWeaponShotGun", 50);
        Do("destroy Enemy");   // the pellets fly on
        Fire("6", "0");
        Assert.Equal(43, Ammo);
        // Pellets leave over time, so after the first frame only 1 to 6 exist. After 0.2 s all 7
        // are out, each within 25° of the aim.
        Assert.InRange(Spawned("MSBulletShotGun").Length, 1, 6);
        Do("run 0.2");
        Transform[] pellets = Spawned("MSBulletShotGun");
        Assert.Equal(7, pellets.Length);
        Assert.All(pellets, p => Assert.InRange(Angle(p), -25f, 25f));
    }

    [Theory, InlineData("MS", "HSPickupWeaponLaserOne", "HSBulletLaserOneLINE"), InlineData("TP", "GBPickupWeaponLaserOne", "GBBulletLaserOneLINE")]
    public void LaserHitsTheFirstOfCentreUpperLowerRay(string cart, string laser, string beam)
    {
        Enter(cart, laser, 30);
        EnemyMainTD enemy = HostProgram.Find("Enemy").GetComponent<EnemyMainTD>();
        Obstacle obstacle = HostProgram.Find("Obstacle").GetComponent<Obstacle>();
        Aim("6", "0");
        // The muzzle is read after aiming and before shooting, because the beam starts there.
        Vector3 muzzle = HostProgram.Find("WeaponHead").transform.position;
        Assert.Contains("bulletHSLaserOne", Shoot());
        // The laser hits at once: the enemy loses 2 within the shot's frame. The beam ends at x =
        // 5.5 on the muzzle's height and is switched off within 0.3 s.
        Assert.Equal(8, enemy.health);
        Line line = Spawned(beam).Single().GetComponent<Line>();
        Assert.Equal(new Vector2(muzzle.x, muzzle.y), line.A);
        Assert.Equal(new Vector2(5.5f, muzzle.y), line.B);
        Do("run 0.3");
        Assert.False(line.gameObject.activeSelf);

        // The centre ray passes between them: the upper one meets the obstacle, the lower one the enemy.
        Do("set Enemy Transform.position 6,-0.4,0", "set Enemy Rigidbody2D.velocity 0,0", "set Obstacle Transform.position 3,0.8,0");
        Fire("6", "0");
        Assert.Equal(8, obstacle.health);
        Assert.Equal(8, enemy.health);
        // Though the hit came from the upper ray, the drawn beam stays on the centre line,
        // matching the muzzle height to 3 decimals.
        Assert.Equal(muzzle.y, Spawned(beam).Single().GetComponent<Line>().B.y, 3);
        Do("set Obstacle Transform.position 0,5,0");
        Fire("6", "0");
        // With the obstacle moved out of the way, the lower ray reaches the enemy: 8 becomes 6.
        Assert.Equal(6, enemy.health);

        Assert.DoesNotContain("bulletHSLaserOne", Fire("0", "-6"));
        // The laser shots spend one each: 30 becomes 26 after four, including this downward one.
        Assert.Equal(26, Ammo);
    }

    /// <summary>
    /// Revolver gains 40 per step (100 to 140), or stops at 250 with "MAX AMMO". The machine gun's
    /// 120 step is doubled (100 to 340), and the shotgun stops at 300. The axe keeps 1 and shows no
    /// ammo bubble.
    /// </summary>
    [Theory, InlineData("MS", "MSPickupWeaponRevolver", 100, 1, 140, "+40 AMMO"), InlineData("TP", "MSPickupWeaponRevolver", 210, 1, 250, "MAX AMMO"),
        InlineData("MS", "MSPickupWeaponMachineGunTwo", 100, 2, 340, "+240 AMMO"), InlineData("TP", "MSPickupWeaponShotGun", 250, 1, 300, "MAX AMMO"),
        InlineData("MS", "GBPickupWeaponAxe", 1, 1, 1, null)]
    public void AmmoPickupAddsTheStepUpToTheCap(string cart, string type, int ammo, int multiplier, int expected, string bubble)
    {
        Enter(cart, type, ammo);
        string o = Do("call Weapon " + W + ".OnPickupAmmoIncreaseCurrentAmmo " + multiplier, "run 0.1", "show");
        Assert.Equal(expected, Ammo);
        if (bubble != null) Assert.Contains("SpeechBubble(Clone): " + bubble, o);
        else Assert.DoesNotContain(" AMMO", o);
    }

    [Theory, InlineData("MS"), InlineData("TP")]
    public void NoAmmoAndLowAmmoWarnings(string cart)
    {
        Enter(cart, "MSPickupWeaponRevolver", 2);
        Do("destroy Enemy");   // the bullets fly on
        // With 2 ammo a full fan of 3 still fires, ammo reaches 0 and the no-ammo bubble and sound
        // appear.
        string o = Fire("6", "0");
        Assert.Equal(0, Ammo);
        Assert.Contains("SpeechBubble(Clone): NO AMMO", o);
        Assert.Contains("noAmmo", o);
        Assert.Contains("noAmmo", Fire("6", "0"));
        // The empty second shot plays noAmmo but spawns nothing, so only the first fan's 3 bullets
        // exist.
        Assert.Equal(3, Spawned("MSBulletRevolverLevelOne").Length);

        Pick("MSPickupWeaponRevolver", 28);
        Assert.Contains("SpeechBubble(Clone): LOW AMMO", Fire("6", "0"));
    }

    [Theory, InlineData("MS", false, 97), InlineData("MS", true, 94), InlineData("TP", false, 97), InlineData("TP", true, 94)]
    public void SecondShotWaitsForTheCooldownWhichFasterAttackShortens(string cart, bool fasterAttack, int afterSecond)
    {
        Enter(cart, "MSPickupWeaponRevolver", 100);
        Do("set PickupItemManager PickupItemManager.fasterAttack " + fasterAttack);
        Fire("6", "0");
        // At 0.43 s after the first shot, only fasterAttack lets the second press fire (94 against
        // 97). After a further 0.5 s both cases fire, costing 3 more.
        Do("run 0.43", "press Mouse0", "run 0.01");
        Assert.Equal(afterSecond, Ammo);
        Do("run 0.5", "press Mouse0", "run 0.01");
        Assert.Equal(afterSecond - 3, Ammo);
    }

    [Theory, InlineData("MS"), InlineData("TP")]
    public void InfiniteAmmoSpendsNothing(string cart)
    {
        Enter(cart, "MSPickupWeaponRevolver", 100);
        Do("set ModManager ModManager.IsInfiniteAmmo 1");
        Fire("6", "0");
        Assert.Equal(3, Spawned("MSBulletRevolverLevelOne").Length);
        // Infinite ammo still spawns the full fan of 3 while ammo stays at 100.
        Assert.Equal(100, Ammo);
    }

    [Theory, InlineData("MS", "GBPickupWeaponAxe", "GBBulletAxe"), InlineData("TP", "USPickupWeaponSwordOne", "USBulletAxe")]
    public void MeleeHitsAheadAlternatingTheHandAndLunges(string cart, string type, string hit)
    {
        Enter(cart, type, 1);
        Aim("6", "0");
        Vector3 muzzle = HostProgram.Find("WeaponHead").transform.position;
        Assert.Contains("axeSwosh", Shoot());
        // The hit object appears 0.4 ahead of the muzzle on x.
        Assert.Equal(muzzle.x + 0.4f, Spawned(hit).Single().position.x, 3);
        // handWeaponUp flips on each swing, true then false, while the lunge moves the player
        // toward +x and ammo stays at 1.
        Assert.True((bool)weapon.handWeaponUp);
        Do("run 0.05");
        Assert.True(PlayerVelocity.x > 0f);
        Assert.Equal(1, Ammo);
        Fire("6", "0");
        Assert.False((bool)weapon.handWeaponUp);
    }

    [Theory, InlineData("MS"), InlineData("TP")]
    public void EveryIntCodeIsItsWeaponType(string cart)
    {
        Enter(cart, "MSPickupWeaponRevolver", 5);
        foreach (WeaponType t in Enum.GetValues(typeof(WeaponType)))
        {
            // Each enum value, sent as its int code with 5 ammo, must become the component's
            // weaponType. GetWeaponType must also return the same enum name.
            Do("call Weapon " + W + ".ChangeWeaponTypePunRPC " + (int)t + " 5 0 0");
            Assert.Equal(t, (WeaponType)weapon.weaponType);
            Assert.Equal(t.ToString(), Do("call Weapon " + W + ".GetWeaponType " + (int)t).Trim());
        }
        // Code 6 must name "Disarmed".
        Assert.Equal("Disarmed", Do("call Weapon " + W + ".GetWeaponType 6").Trim());
    }
}
