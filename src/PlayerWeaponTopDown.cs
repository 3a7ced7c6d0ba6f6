/*
 * Runs a player's held weapon in a top-down Unity scene networked with Photon PUN. It keeps an
 * inventory of up to two weapons, equips a weapon by its integer code, fires bullets or laser
 * lines, tracks ammo and cooldown, and animates the weapon sprite. Pickup, swap and release
 * requests go through wrapper methods: offline they call the matching [PunRPC] method directly,
 * and online the owning client sends it to all clients, buffered via the server.
 * ChangeWeaponTypePunRPC is where every path ends; it applies a code's stats, offsets, sprites and
 * cues. Attack sets shootCooldown and spawns projectiles through InstantiateBullet, or through
 * raycasts and InstantiateBulletLaserImage for lasers, while Update counts the cooldown down on
 * the owner and keeps the pose, flip, draw order and muzzle flash in step. The CurrentAmmo
 * property keeps currentAmmo and the current listWeapons slot equal, so listWeapons must hold an
 * entry at currentWeaponIndex before any ammo is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerWeaponTopDown : PlayerWeaponMain {

    /// <summary>
    /// One slot of the two-weapon inventory. weaponType holds the integer code understood by
    /// GetWeaponType and ChangeWeaponTypePunRPC, and ammoAmount the rounds the weapon had when it
    /// was last equipped. Because this is a struct, a copy read from listWeapons must be written
    /// back for a change to stick.
    /// </summary>
    public struct Weapon
    {
        public int weaponType;
        public int ammoAmount;

        public Weapon(int wType, int aAmount) {
            weaponType = wType;
            ammoAmount = aAmount;
        }
    }

    /// <summary>
    /// Inventory of at most two slots. PickupWeapon adds the first two, later pickups overwrite the
    /// current slot, and ReleaseWeapon acts only when both slots are filled.
    /// </summary>
    public List<Weapon> listWeapons = new List<Weapon>();
    /// <summary>
    /// Index of the equipped slot, 0 or 1. It chooses the listWeapons entry that CurrentAmmo writes
    /// to, and ChangeWeaponPunRPC toggles it.
    /// </summary>
    public int currentWeaponIndex;
    public string weaponName;
    /// <summary>
    /// Rounds of the equipped weapon. Photon serialization writes this field directly on remote
    /// copies, while local code goes through CurrentAmmo so the inventory slot stays in step.
    /// </summary>
    public int currentAmmo;
    /// <summary>
    /// Setting the property also mirrors the value into listWeapons[currentWeaponIndex]. With no
    /// entry at that index, the List indexer throws ArgumentOutOfRangeException, so
    /// ChangeWeaponTypePunRPC may run only after a slot exists.
    /// </summary>
    public int CurrentAmmo
    {
        get { return currentAmmo; }
        set {
            currentAmmo = value;
            // The indexer returns a copy of the struct, so the copy is changed and stored back.
            // Assigning listWeapons[i].ammoAmount directly would not compile, because the
            // indexer's result is a value, not a variable.
            Weapon tempWeapon = listWeapons[currentWeaponIndex];
            tempWeapon.ammoAmount = value;
            listWeapons[currentWeaponIndex] = tempWeapon;
        }
    }
    /// <summary>
    /// Reads the stored ammo of a given slot, 0 or 1, without switching to it. The parameter hides
    /// the field of the same name, and an index at or past Count throws.
    /// </summary>
    public int GetAmmoAmount(int currentWeaponIndex)
    {
        return listWeapons[currentWeaponIndex].ammoAmount;
    }

    /// <summary>
    /// Muzzle point. Every bullet and laser raycast starts at its world position, and
    /// ChangeWeaponTypePunRPC places it at 1.26 along the barrel, or 0.9 for the two lasers.
    /// </summary>
    public Transform weaponHead;
    /// <summary>
    /// Sprite of the equipped weapon. Its sprite is swapped per code, and Update moves its
    /// sortingOrder around the player's.
    /// </summary>
    public SpriteRenderer weaponSprite;
    /// <summary>
    /// Flash shown for 0.05 s after each bullet from a non-cold weapon and for 0.12 s after a laser
    /// line. Update hides it when elapsedTimeMuzzleFlash runs out.
    /// </summary>
    public SpriteRenderer muzzleFlash;
    /// <summary>
    /// Object holding the weapon sprite. Update rotates and moves it for the melee swing pose or
    /// the left-facing flip.
    /// </summary>
    public GameObject weaponSpriteGO;
    /// <summary>
    /// Aim line object. Start shows it for 0.1 s. ChangeWeaponTypePunRPC turns it on only for code
    /// 18 and off for every other handled code, and Update rotates it with the sprite while it is
    /// active.
    /// </summary>
    public GameObject playerWeaponLineRenderer;

    /// <summary>
    /// Found on a parent in Start. It supplies the aim angle, draw order, vehicle state and
    /// knockback, and is handed to every spawned bullet as its owner.
    /// </summary>
    private PlayerControllerTopDown playerControllerTopDown;

    /// <summary>
    /// Seconds until the next Attack may fire. Attack sets it from shootingRate, and Update lowers
    /// it each frame on the owning client only, so CanAttack opens once it reaches 0 or below.
    /// </summary>
    private float shootCooldown = 0f;

    /// <summary>
    /// Countdown in seconds for hiding muzzleFlash. InstantiateBullet resets it to 0.05 and
    /// InstantiateBulletLaserImage to 0.12.
    /// </summary>
    private float elapsedTimeMuzzleFlash = 0.05f;

    /// <summary>
    /// Set per weapon by ChangeWeaponTypePunRPC; true for the axe, devil fork, sword and both magic
    /// wands. It switches Update to the alternating swing pose, stops InstantiateBullet from
    /// showing the muzzle flash, and makes Attack call KnockBackReverse with 800 instead of
    /// KnockBack with 500.
    /// </summary>
    public bool isColdWeapon;
    public bool isAutomatic;
    public bool isRechargeable;
    /// <summary>
    /// Base cooldown in seconds between attacks, replaced per weapon by ChangeWeaponTypePunRPC.
    /// With the fasterAttack item, Attack subtracts 0.1 to 0.4 from it; for example, the bazooka's
    /// 1.4 becomes 1.0.
    /// </summary>
    public float shootingRate = 0.4f;
    public bool isAtacking;

    /// <summary>
    /// Chooses which of the two melee poses Update shows. InstantiateBullet flips it on every axe,
    /// devil fork, sword or wand projectile, so consecutive swings alternate between up and down.
    /// </summary>
    public bool handWeaponUp;
    /// <summary>
    /// Aim angle in degrees read by LoopDelayInstantiateBullet and the laser helpers. Attack uses
    /// its own parameter of the same name, and Update rotates the weapon from the player
    /// controller's angle instead.
    /// </summary>
    public float angleToShoot;

    /// <summary>
    /// Half-width in degrees of the random spread added to each shot's angle. Attack sets it per
    /// weapon and per betterAccuracy, for example 8 or 5. The melee and wand cases leave whatever
    /// value the last shot set.
    /// </summary>
    private float inacuracy = 8f;

    /// <summary>
    /// Layer mask for the laser raycasts. It includes every layer except 8, 10, 11, 12, 14, 15, 16
    /// and 19, so colliders on those layers are passed through.
    /// </summary>
    private int mask = ~((1 << 8) | (1 << 10) | (1 << 11) | (1 << 12) | (1 << 14) | (1 << 15) | (1 << 16) | (1 << 19));

    /// <summary>
    /// Hit results of the three parallel laser rays. They are kept as fields and overwritten on
    /// each laser shot, and also by RayCastCoroutine.
    /// </summary>
    private RaycastHit2D raycastHit2DZero = new RaycastHit2D();
    private RaycastHit2D raycastHit2DOne = new RaycastHit2D();
    private RaycastHit2D raycastHit2DTwo = new RaycastHit2D();

    // Use this for initialization
    void Start () {
        // The player controller sits on a parent object. Update, Attack and InstantiateBullet all
        // dereference it, so the weapon must live under a PlayerControllerTopDown.
        playerControllerTopDown = GetComponentInParent<PlayerControllerTopDown>();

        if (playerWeaponLineRenderer != null)
        {
            // The aim line is shown at spawn, and SetActiveLineRenderer hides it 0.1 s later.
            playerWeaponLineRenderer.SetActive(true);
        }

        // Invoke finds its target by the name string, so that string must match the method name
        // exactly.
        Invoke("SetActiveLineRenderer", 0.1f);
    }
	
    /// <summary>
    /// Despite its name, this method only deactivates the aim line; it is the Invoke target from
    /// Start.
    /// </summary>
    public void SetActiveLineRenderer()
    {
        if (playerWeaponLineRenderer != null)
        {
            playerWeaponLineRenderer.SetActive(false);
        }
    }

	// Update is called once per frame
	void Update () {

        // Counts down every frame on every client, so the flash shown for a remote player's shot
        // also goes out after its set time.
        elapsedTimeMuzzleFlash -= Time.deltaTime;
        if(elapsedTimeMuzzleFlash <= 0f)
        {
            muzzleFlash.enabled = false;
        }

        // The axe is always drawn 10 orders below the player. For other weapons, the rotation test
        // below chooses between 10 below and 10 above; within one sorting layer, a higher
        // sortingOrder draws on top.
        if(weaponType == WeaponType.GBPickupWeaponAxe)
        {
            weaponSprite.sortingOrder = playerControllerTopDown.sortingOrderPlayer - 10;
        }
        else 
        {
            if (transform.rotation.z >= 0 && transform.rotation.z <= 180)
            {
                weaponSprite.sortingOrder = playerControllerTopDown.sortingOrderPlayer - 10;
            }
            else
            {
                weaponSprite.sortingOrder = playerControllerTopDown.sortingOrderPlayer + 10;
            }
        }

        // Melee pose. handWeaponUp alternates between two fixed sprite poses, both at Z 119
        // degrees; the down pose also turns 180 degrees about X and sits at y −0.2 instead of
        // +0.2.
        if (isColdWeapon)
        {
            if (handWeaponUp)
            {
                weaponSpriteGO.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 119));
                weaponSpriteGO.transform.localPosition = new Vector2(-0.1f, 0.2f);
            }
            else
            {
                weaponSpriteGO.transform.localRotation = Quaternion.Euler(new Vector3(-180, 0, 119));
                weaponSpriteGO.transform.localPosition = new Vector2(-0.1f, -0.2f);
            }
        }
        else
        {
            // localEulerAngles.z lies in 0..360, so the open range (90, 270) means the weapon
            // points left, and the sprite is then flipped 180 degrees about X so it is not drawn
            // upside down. For example, aiming at 135 degrees flips it; 45 or 300 does not.
            if(transform.localEulerAngles.z > 90 && transform.localEulerAngles.z < 270)
            {
                weaponSpriteGO.transform.localRotation = Quaternion.Euler(new Vector3(180, 0, 0));
                // The aim line gets the same flip, but only while its object is active.
                if (playerWeaponLineRenderer.GetActive())
                {
                    playerWeaponLineRenderer.transform.localRotation = Quaternion.Euler(new Vector3(180, 0, 0));
                }
            }
            else
            {
                // Facing right restores the unflipped rotation, so turning back undoes the flip on
                // the next frame.
                weaponSpriteGO.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                if (playerWeaponLineRenderer.GetActive())
                {
                    playerWeaponLineRenderer.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                }
            }
        }

        // Everything above runs on every copy of the player; aiming and the cooldown below are
        // left to the owning client.
        if (!photonView.isMine)
        {
            return;
        }

        // Aim comes from the player controller every frame, which overrides any other rotation set
        // on this transform.
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, playerControllerTopDown.angleToShoot));

        // The cooldown may end slightly below zero; CanAttack treats any value at or below 0 as
        // ready.
        if (shootCooldown > 0)
        {
            shootCooldown -= Time.deltaTime;
        }
    }

    /// <summary>
    /// True once shootCooldown has counted down; Attack checks it before firing.
    /// </summary>
    public bool CanAttack
    {
        get { return shootCooldown <= 0f; }
    }

    /// <summary>
    /// Fires numTotalShoots bullets one after another, waiting delay seconds after each; the
    /// shotgun and the three-shot bursts use it. The int inacuracy parameter hides the field, so
    /// Random.Range uses its int overload and returns −inacuracy up to inacuracy−1; for example, 25
    /// gives −25..24 degrees. Angles come from the angleToShoot field, and the weapon head position
    /// is read again for each shot.
    /// </summary>
    IEnumerator LoopDelayInstantiateBullet(int weaponType, string bulletName, float delay,int inacuracy, int numTotalShoots)
    {
        if (PhotonNetwork.offlineMode)
        {
            for(int i = 0; i < numTotalShoots; i++)
            {
                // Offline, each bullet is spawned locally right away.
                InstantiateBullet(weaponType, bulletName, angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                yield return new WaitForSeconds(delay);
            }
        }
        else
        {
            for (int i = 0; i < numTotalShoots; i++)
            {
                // Online, each bullet is a separate RPC to all clients, so every client spawns its
                // own copy. The random offset is drawn once here and sent as an argument, so all
                // copies share the same angle.
                photonView.RPC("InstantiateBullet", PhotonTargets.All, weaponType, bulletName, angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                yield return new WaitForSeconds(delay);
            }
        }
    }

    /// <summary>
    /// Drops the equipped weapon as a pickup, but only while both slots are filled; with one weapon
    /// or none, the call does nothing.
    /// </summary>
    public void ReleaseWeapon(Vector3 positionToRelease, float angle)
    {
        if(listWeapons.Count == 2)
        {
            if (PhotonNetwork.offlineMode)
            {
                // Offline, the drop happens right away on this client.
                ReleaseWeaponRpc();
            }
            else
            {
                if (photonView.isMine)
                {
                    // Only the owner sends the RPC, and it is buffered so that clients joining
                    // later also replay the drop.
                    photonView.RPC("ReleaseWeaponRpc", PhotonTargets.AllBufferedViaServer);
                }
            }
        }
    }

    [PunRPC]
    public void ReleaseWeaponRpc()
    {
        GameObject pickupWeaponGO = null;

        if(weaponType != WeaponType.Disarmed)
        {
            // PUN instantiates by prefab name, so each WeaponType name must match a prefab.
            // Disarmed spawns nothing, which leaves pickupWeaponGO null and skips the rest.
            pickupWeaponGO = PhotonNetwork.InstantiateSceneObject(weaponType.ToString(), transform.position, Quaternion.identity, 0, null);
        }

        // A null result from the instantiate call is skipped the same way as Disarmed.
        if (pickupWeaponGO != null)
        {
            PickupWeapon pickupWeapon = pickupWeaponGO.GetComponent<PickupWeapon>();
            if (pickupWeapon != null)
            {
                // The pickup receives the weapon's remaining rounds and its type.
                pickupWeapon.currentAmmoAmount = currentAmmo;
                pickupWeapon.weaponType = weaponType;
                pickupWeapon.KnockBackReversi(pickupWeaponGO, 0f, 0);
            }
        }
    }

    /// <summary>
    /// Adds a weapon to the inventory and equips it. The first pickup fills slot 0; the second
    /// fills slot 1 and makes it current. A third pickup, with Count at 2, adds nothing here, and
    /// the RPC receiver then overwrites the current slot. For example, holding [revolver, bazooka]
    /// with index 1, picking up a shotgun yields [revolver, shotgun].
    /// </summary>
    public void PickupWeapon(WeaponType weaponType, int ammoAmount, int playSound, int showSpeechBubble)
    {
        if(listWeapons.Count <= 2)
        {

            if(listWeapons.Count == 0)
            {
                currentWeaponIndex = 0;
                listWeapons.Add(new Weapon((int)weaponType, ammoAmount));
            }
            else if(listWeapons.Count == 1)
            {
                currentWeaponIndex = 1;
                listWeapons.Add(new Weapon((int)weaponType, ammoAmount));
            }

            // Offline, the int overload is the RPC receiver and runs locally; the int cast selects
            // it over this WeaponType overload. The enum's numeric values must equal the codes in
            // ChangeWeaponTypePunRPC's switch.
            if (PhotonNetwork.offlineMode)
            {
                PickupWeapon((int)weaponType, ammoAmount, playSound, showSpeechBubble);
            }
            else
            {
                if (photonView.isMine)
                {
                    // The list additions above happen only on the caller. Other clients make
                    // them in the buffered RPC's receiver.
                    photonView.RPC("PickupWeapon", PhotonTargets.AllBufferedViaServer, (int)weaponType, ammoAmount, playSound, showSpeechBubble);
                }
            }
        }
    }

    /// <summary>
    /// Swaps to the other inventory slot, using the same routing as the other wrappers: a direct
    /// call offline, a buffered RPC from the owner online.
    /// </summary>
    public void ChangeWeapon()
    {
        if (PhotonNetwork.offlineMode)
        {
            ChangeWeaponPunRPC();
        }
        else
        {
            if (photonView.isMine)
            {
                photonView.RPC("ChangeWeaponPunRPC", PhotonTargets.AllBufferedViaServer);
            }
        }
    }

    [PunRPC]
    public void ChangeWeaponPunRPC()
    {
        // With one weapon or none there is nothing to swap to, so the call does nothing.
        if(listWeapons.Count > 1)
        {
            // Toggles between the two slots. The slot being left already holds its ammo, because
            // the CurrentAmmo setter writes through to listWeapons on every change.
            if (currentWeaponIndex == 0)
            {
                currentWeaponIndex = 1;
            }
            else
            {
                currentWeaponIndex = 0;
            }

            Weapon tempWeapon = listWeapons[currentWeaponIndex];
            // playSound 1 and showSpeechBubble 0: a swap plays the pickup sound but shows no name
            // bubble. Every client runs this RPC, but only the owner's photonView is its own, so the
            // nested ChangeWeaponType RPC is sent only by the owner.
            ChangeWeaponType(tempWeapon.weaponType, tempWeapon.ammoAmount, 1, 0);
        }
    }

    /// <summary>
    /// Re-equips by integer code, as the swap does. The owner broadcasts the change buffered, so
    /// clients joining later end up with the same weapon.
    /// </summary>
    public void ChangeWeaponType(int weaponType, int ammoAmount, int playSound, int showSpeechBubble)
    {
        if (PhotonNetwork.offlineMode)
        {
            ChangeWeaponTypePunRPC(weaponType, ammoAmount, playSound, showSpeechBubble);
        }
        else
        {
            if (photonView.isMine)
            {
                photonView.RPC("ChangeWeaponTypePunRPC", PhotonTargets.AllBufferedViaServer, weaponType, ammoAmount, playSound, showSpeechBubble);
            }
        }
    }

    /// <summary>
    /// Same routing for callers that hold the enum. The cast sends its numeric value, which must be
    /// a code ChangeWeaponTypePunRPC handles; otherwise the call leaves the weapon as it was.
    /// </summary>
    public void ChangeWeaponType(WeaponType weaponType, int ammoAmount, int playSound, int showSpeechBubble)
    {
        if (PhotonNetwork.offlineMode)
        {
            ChangeWeaponTypePunRPC((int)weaponType, ammoAmount, playSound, showSpeechBubble);
        }
        else
        {
            if (photonView.isMine)
            {
                photonView.RPC("ChangeWeaponTypePunRPC", PhotonTargets.AllBufferedViaServer, (int)weaponType, ammoAmount, playSound, showSpeechBubble);
            }
        }
    }

    /// <summary>
    /// Spends rounds and never lets the count go below 0; for example, with 2 rounds, a shotgun
    /// blast of 7 leaves 0, not −5. The write goes through CurrentAmmo, so the inventory slot
    /// follows.
    /// </summary>
    public void DecreaseCurrentAmmo(int ammoAmmount){
        // When the mod manager's IsInfiniteAmmo is anything other than 0, nothing is spent at all.
        if(ModManager.Instance.IsInfiniteAmmo == 0){
            if (CurrentAmmo - ammoAmmount < 0)
            {
                CurrentAmmo = 0;
            }
            else
            {
                CurrentAmmo = CurrentAmmo - ammoAmmount;
            }
        }
    }

    /// <summary>
    /// PUN calls this on components observed by the photon view; it only forwards to
    /// SerializeState.
    /// </summary>
    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
       SerializeState(stream, info);
    }

    private void SerializeState(PhotonStream stream, PhotonMessageInfo info)
    {
       // The owner writes the ammo count, and every other client reads it back from the same
       // position in the stream.
       if (stream.isWriting)
       {
           stream.SendNext(currentAmmo);
       }
       else
       {
           // ReceiveNext returns an object, which is unboxed here to int. The field is assigned
           // directly rather than through CurrentAmmo, so a remote copy's listWeapons entry keeps
           // its earlier value.
           currentAmmo = (int)stream.ReceiveNext();
       }
    }


    /// <summary>
    /// Maps the integer code used over RPC to the enum. Codes with no case (6, 9, 11, 12, above
    /// 25, negatives) fall back to Disarmed. The cases must match those
    /// in ChangeWeaponTypePunRPC.
    /// </summary>
    public WeaponType GetWeaponType(int weaponType)
    {
        WeaponType tempWeaponType = WeaponType.Disarmed;
        switch (weaponType)
        {
            case 0:
                tempWeaponType = WeaponType.Disarmed;
                break;
            case 1:
                tempWeaponType = WeaponType.MSPickupWeaponRevolver;
                break;
            case 2:
                tempWeaponType = WeaponType.MSPickupWeaponMachineGun;
                break;
            case 3:
                tempWeaponType = WeaponType.GBPickupWeaponBazooka;
                break;
            case 4:
                tempWeaponType = WeaponType.MSPickupWeaponBouncingBall;
                break;
            case 5:
                tempWeaponType = WeaponType.MSPickupWeaponMachineGunTwo;
                break;
            case 7:
                tempWeaponType = WeaponType.MSPickupWeaponShotGun;
                break;
            case 8:
                tempWeaponType = WeaponType.MSPickupWeaponAssaultRiffle;
                break;
            case 10:
                tempWeaponType = WeaponType.MSPickupWeaponGranadeLauncher;
                break;
            case 13:
                tempWeaponType = WeaponType.GBPickupWeaponRevolverTwo;
                break;
            case 14:
                tempWeaponType = WeaponType.GBPickupWeaponArrowBow;
                break;
            case 15:
                tempWeaponType = WeaponType.GBPickupWeaponAxe;
                break;
            case 16:
                tempWeaponType = WeaponType.GBPickupWeaponDevilFork;
                break;
            case 17:
                tempWeaponType = WeaponType.MSPickupWeaponMaceOne;
                break;
            case 18:
                tempWeaponType = WeaponType.HSPickupWeaponRifle;
                break;
            case 19:
                tempWeaponType = WeaponType.HSPickupWeaponRiffleReflect;
                break;
            case 20:
                tempWeaponType = WeaponType.HSPickupWeaponRevolverReflect;
                break;
            case 21:
                tempWeaponType = WeaponType.HSPickupWeaponLaserOne;
                break;
            case 22:
                tempWeaponType = WeaponType.USPickupWeaponSwordOne;
                break;
            case 24:
                tempWeaponType = WeaponType.USPickupWeaponMagicWandOne;
                break;
            case 23:
                tempWeaponType = WeaponType.GBPickupWeaponLaserOne;
                break;
            case 25:
                tempWeaponType = WeaponType.USPickupWeaponMagicWandRose;
                break;
        }

        return tempWeaponType;
    }

    /// <summary>
    /// Equips a weapon without touching listWeapons. The owner broadcasts ChangeWeaponTypePunRPC
    /// online, or calls it directly offline. When showSpeechBubble is 1, the method then plays a
    /// pickup sound and shows the name bubble on this client only, whatever playSound is.
    /// </summary>
    public void PickupWeaponNoRPC(WeaponType weaponType, int ammoAmount, int playSound, int showSpeechBubble)
    {

        Debug.Log("PickupWeapon");
        if (PhotonNetwork.offlineMode)
        {
            ChangeWeaponTypePunRPC((int)weaponType, ammoAmount, playSound, showSpeechBubble);
        }
        else
        {
            // A non-owner online does nothing in this block but still reaches the cue below.
            if (photonView.isMine)
            {
                photonView.RPC("ChangeWeaponTypePunRPC", PhotonTargets.AllBufferedViaServer, (int)weaponType, ammoAmount, playSound, showSpeechBubble);
            }
        }

        // This switch has no case for Disarmed, so disarming shows no cue here.
        if(showSpeechBubble == 1){
            switch (weaponType)
            {
                case WeaponType.MSPickupWeaponRevolver:
                    AudioManager.Instance.PickupRevolver();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("REVOLVER", transform.position, true);
                    break;
                case WeaponType.MSPickupWeaponMachineGun:
                    AudioManager.Instance.PickupMachineGun();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MACHINE GUN", transform.position, true);
                    break;
                case WeaponType.GBPickupWeaponBazooka:
                    AudioManager.Instance.PickupBazooka();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("BAZOOKA", transform.position, true);
                    break;
                case WeaponType.MSPickupWeaponBouncingBall:
                    AudioManager.Instance.PickupBazooka();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("DEATH DISCO", transform.position, true);
                    break;
                case WeaponType.MSPickupWeaponMachineGunTwo:
                    AudioManager.Instance.PickupMachineGun();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MACHINE GUN", transform.position, true);
                    break;
                case WeaponType.MSPickupWeaponShotGun:
                    AudioManager.Instance.PickupMachineGun();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("SHOT GUN", transform.position, true);
                    break;
                case WeaponType.MSPickupWeaponAssaultRiffle:
                    AudioManager.Instance.PickupMachineGun();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("ASSAULT RIFFLE", transform.position, true);
                    break;
                case WeaponType.MSPickupWeaponGranadeLauncher:
                    AudioManager.Instance.PickupMachineGun();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("GRANADE LAUNCHER", transform.position, true);
                    break;
                case WeaponType.GBPickupWeaponRevolverTwo:
                    AudioManager.Instance.PickupRevolver();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("REVOLVER", transform.position, true);
                    break;
                case WeaponType.GBPickupWeaponArrowBow:
                    AudioManager.Instance.PickupRevolver();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("ARROW BOW", transform.position, true);
                    break;
                case WeaponType.GBPickupWeaponAxe:
                    AudioManager.Instance.PickupAxe();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("AXE", transform.position, true);
                    break;
                case WeaponType.GBPickupWeaponDevilFork:
                    AudioManager.Instance.PickupAxe();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("DEVIL FORK", transform.position, true);
                    break;
                case WeaponType.MSPickupWeaponMaceOne:
                    AudioManager.Instance.PickupAxe();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MACE", transform.position, true);
                    break;
                case WeaponType.HSPickupWeaponRifle:
                    AudioManager.Instance.PickupRevolver();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("RIFFLE", transform.position, true);
                    break;
                case WeaponType.HSPickupWeaponRiffleReflect:
                    AudioManager.Instance.PickupRevolver();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("RIFFLE REFLECT", transform.position, true);
                    break;
                case WeaponType.HSPickupWeaponRevolverReflect:
                    AudioManager.Instance.PickupRevolver();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("REVOLVER REFLECT", transform.position, true);
                    break;
                case WeaponType.HSPickupWeaponLaserOne:
                    AudioManager.Instance.PickupRevolver();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("LASER", transform.position, true);
                    break;
                case WeaponType.USPickupWeaponSwordOne:
                    AudioManager.Instance.PickupAxe();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("IRON SWORD", transform.position, true);
                    break;
                case WeaponType.USPickupWeaponMagicWandOne:
                    AudioManager.Instance.AxeSwosh();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAGIC WAND", transform.position, true);
                    break;
                case WeaponType.GBPickupWeaponLaserOne:
                    AudioManager.Instance.PickupRevolver();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("LASER", transform.position, true);
                    break;
                case WeaponType.USPickupWeaponMagicWandRose:
                    AudioManager.Instance.AxeSwosh();
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("CAT MAGIC WAND", transform.position, true);
                    break;
            }
        }
    }

    /// <summary>
    /// Receiver of the PickupWeapon RPC. It overwrites the entry at this client's
    /// currentWeaponIndex; other clients first add the slot that the owner added.
    /// </summary>
    [PunRPC]
    public void PickupWeapon(int weaponType, int ammoAmount, int playSound, int showSpeechBubble){
        // On a remote client, the slot the owner added in PickupWeapon does not exist yet, so it
        // is appended and made current; for example, a second pickup lands at index 1. The owner
        // has already added the slot and skips this step.
        if (!photonView.isMine && listWeapons.Count < 2)
        {
            currentWeaponIndex = listWeapons.Count;
            listWeapons.Add(new Weapon(weaponType, ammoAmount));
        }
        // Overwrites the current slot. For the owner this repeats the values just added; with both
        // slots full, it replaces the equipped weapon.
        Weapon tempWeapon = listWeapons[currentWeaponIndex];
        tempWeapon.weaponType = weaponType;
        tempWeapon.ammoAmount = ammoAmount;
        listWeapons[currentWeaponIndex] = tempWeapon;

        // Equips directly rather than through a second RPC, because this method already runs on
        // every client.
        ChangeWeaponTypePunRPC(weaponType, ammoAmount, playSound, showSpeechBubble);
    }

    /// <summary>
    /// Refills the equipped weapon's ammo from an ammo pickup. Each type adds a fixed amount times
    /// pickupAmmoMultiplayer, up to a cap, and shows either the added amount or MAX AMMO. The axe,
    /// mace and sword cases do nothing, and Disarmed or any type without a case falls through
    /// unchanged.
    /// </summary>
    public void OnPickupAmmoIncreaseCurrentAmmo(int pickupAmmoMultiplayer)
    {
        switch (weaponType)
        {
            case WeaponType.MSPickupWeaponRevolver:
                  // Reaching the cap exactly also counts as full. With multiplier 1, 200 + 40 =
                  // 240 stays under 250 and shows +40 AMMO, while 230 + 40 = 270 clamps to 250 and
                  // shows MAX AMMO.
                  if (CurrentAmmo + (40 * pickupAmmoMultiplayer) >= 250)
                  {
                      CurrentAmmo = 250;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (40 * pickupAmmoMultiplayer);
                      // The bubble shows the amount added by this call, not the new total.
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (40 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            case WeaponType.GBPickupWeaponBazooka:
                  // The bazooka caps at 150, at 40 per pickup. With multiplier 2 and 80 rounds, 80
                  // + 80 ≥ 150, so the count becomes 150 and MAX AMMO shows.
                  if (CurrentAmmo + (40 * pickupAmmoMultiplayer) >= 150)
                  {
                      CurrentAmmo = 150;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (40 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (40 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            case WeaponType.MSPickupWeaponBouncingBall:
                  if (CurrentAmmo + (40 * pickupAmmoMultiplayer) >= 250)
                  {
                      CurrentAmmo = 250;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (40 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (40 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            case WeaponType.MSPickupWeaponMachineGun:
                  if (CurrentAmmo + (40  * pickupAmmoMultiplayer) >= 150)
                  {
                      CurrentAmmo = 150;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (40 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (40 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            case WeaponType.MSPickupWeaponMachineGunTwo:
                  // The second machine gun gets the largest refill, 120 per pickup, up to 400.
                  if (CurrentAmmo + (120 * pickupAmmoMultiplayer) >= 400)
                  {
                      CurrentAmmo = 400;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (120 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (120 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            case WeaponType.MSPickupWeaponShotGun:
                  // Shotgun refills are 75 per pickup, up to 300; one blast costs 7 rounds.
                  if (CurrentAmmo + (75 * pickupAmmoMultiplayer) >= 300)
                  {
                      CurrentAmmo = 300;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (75 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (75 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            case WeaponType.MSPickupWeaponAssaultRiffle:
                  // The assault rifle refills 40 per pickup but caps higher, at 300.
                  if (CurrentAmmo + (40 * pickupAmmoMultiplayer) >= 300)
                  {
                      CurrentAmmo = 300;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (40 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (40 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            case WeaponType.MSPickupWeaponGranadeLauncher:
                  // The grenade launcher shares the bazooka's cap of 150.
                  if (CurrentAmmo + (40 * pickupAmmoMultiplayer) >= 150)
                  {
                      CurrentAmmo = 150;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (40 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (40 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            case WeaponType.GBPickupWeaponRevolverTwo:
                  if (CurrentAmmo + (40 * pickupAmmoMultiplayer) >= 250)
                  {
                      CurrentAmmo = 250;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (40 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (40 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            case WeaponType.GBPickupWeaponArrowBow:
                  if (CurrentAmmo + (40 * pickupAmmoMultiplayer) >= 250)
                  {
                      CurrentAmmo = 250;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (40 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (40 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            // Melee weapons gain nothing from ammo pickups, and no bubble is shown.
            case WeaponType.GBPickupWeaponAxe:
                 break;
            case WeaponType.GBPickupWeaponDevilFork:
                  if (CurrentAmmo + (40 * pickupAmmoMultiplayer) >= 250)
                  {
                      CurrentAmmo = 250;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (40 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (40 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            case WeaponType.MSPickupWeaponMaceOne:
                 break;
            case WeaponType.HSPickupWeaponRifle:
                  if (CurrentAmmo + (40 * pickupAmmoMultiplayer) >= 250)
                  {
                      CurrentAmmo = 250;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (40 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (40 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            case WeaponType.HSPickupWeaponRiffleReflect:
                  if (CurrentAmmo + (40 * pickupAmmoMultiplayer) >= 250)
                  {
                      CurrentAmmo = 250;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (40 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (40 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            case WeaponType.HSPickupWeaponRevolverReflect:
                  if (CurrentAmmo + (40 * pickupAmmoMultiplayer) >= 250)
                  {
                      CurrentAmmo = 250;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (40 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (40 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            case WeaponType.HSPickupWeaponLaserOne:
                  if (CurrentAmmo + (40 * pickupAmmoMultiplayer) >= 250)
                  {
                      CurrentAmmo = 250;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (40 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (40 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            case WeaponType.GBPickupWeaponLaserOne:
                  if (CurrentAmmo + (40 * pickupAmmoMultiplayer) >= 250)
                  {
                      CurrentAmmo = 250;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (40 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (40 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            case WeaponType.USPickupWeaponSwordOne:
                 break;
            case WeaponType.USPickupWeaponMagicWandOne:
                  // Wands refill at half the usual rate, 20 per pickup, up to 250.
                  if (CurrentAmmo + (20 * pickupAmmoMultiplayer) >= 250)
                  {
                      CurrentAmmo = 250;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (20 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (20 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
            case WeaponType.USPickupWeaponMagicWandRose:
                  if (CurrentAmmo + (20 * pickupAmmoMultiplayer) >= 250)
                  {
                      CurrentAmmo = 250;
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAX AMMO", transform.position, true);
                  }
                  else
                  {
                      CurrentAmmo += (20 * pickupAmmoMultiplayer);
                      SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("+" + (20 * pickupAmmoMultiplayer) + " AMMO", transform.position, true);
                  }
                 break;
        }
    }


    /// <summary>
    /// Fires the equipped weapon toward angleToShoot in degrees, if the cooldown has run out, there
    /// is ammo and the player is not driving. Each case sets the spread from betterAccuracy and the
    /// cooldown from fasterAttack, spawns its projectiles locally or by RPC, shakes the camera and
    /// spends ammo. The ammo warnings at the end run on every call, even when nothing was fired.
    /// </summary>
    public void Attack(float angleToShoot)
    {
        if (CanAttack)
        {
            // Any positive count allows a shot, even when the weapon spends more per shot. With 1
            // round, the revolver still fires its three bullets and DecreaseCurrentAmmo clamps the
            // count to 0.
            if (CurrentAmmo > 0 && !playerControllerTopDown.isDrivingVehicle)
            {
                switch (weaponType)
                {
                    // Fan of three bullets centred on −45, 0 and +45 degrees from the aim; costs 3
                    // rounds per shot.
                    case WeaponType.MSPickupWeaponRevolver:

                        if (PickupItemManager.Instance.betterAccuracy){
                            inacuracy = 5f;
                        }else {
                            inacuracy = 8f;
                        }

                        if(PickupItemManager.Instance.fasterAttack){
                            // fasterAttack shortens the revolver's 0.5 s cooldown to 0.4 s.
                            shootCooldown = shootingRate - 0.1f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        // Offline, all three bullets spawn here. Online, the RPC goes to all
                        // clients including this one, so no separate local spawn is needed.
                        if (PhotonNetwork.offlineMode)
                        {
                            InstantiateBullet((int)weaponType, "MSBulletRevolverLevelOne", angleToShoot + Random.Range(-inacuracy, inacuracy) - 45f, weaponHead.position.x, weaponHead.position.y);
                            InstantiateBullet((int)weaponType, "MSBulletRevolverLevelOne", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                            InstantiateBullet((int)weaponType, "MSBulletRevolverLevelOne", angleToShoot + Random.Range(-inacuracy, inacuracy) + 45f, weaponHead.position.x, weaponHead.position.y);
                        }
                        else
                        {
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "MSBulletRevolverLevelOne", angleToShoot - 45f, weaponHead.position.x, weaponHead.position.y);
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "MSBulletRevolverLevelOne", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "MSBulletRevolverLevelOne", angleToShoot + 45f, weaponHead.position.x, weaponHead.position.y);
                        }

                        CameraFollowMain.Instance.ShakeCameraBullet(CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
                        // The cost is charged after the bullets have been sent.
                        DecreaseCurrentAmmo(3);
                        break;
                    // Single bullet for 1 round; the 1.0 s rate drops to 0.7 s with fasterAttack.
                    case WeaponType.MSPickupWeaponMachineGun:

                        if (PickupItemManager.Instance.betterAccuracy){
                            inacuracy = 5f;
                        }else {
                            inacuracy = 8f;
                        }

                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.3f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        if (PhotonNetwork.offlineMode)
                        {
                            InstantiateBullet((int)weaponType, "MSBulletMachineGunLevelOne", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                        }
                        else
                        {
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "MSBulletMachineGunLevelOne", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                        }

                        CameraFollowMain.Instance.ShakeCameraBullet(CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
                        DecreaseCurrentAmmo(1);
                        break;
                    case WeaponType.GBPickupWeaponBazooka:

                        if (PickupItemManager.Instance.betterAccuracy){
                            inacuracy = 5f;
                        }else {
                            inacuracy = 8f;
                        }

                        if(PickupItemManager.Instance.fasterAttack){
                            // The bazooka's 1.4 s cooldown becomes 1.0 s with fasterAttack, and
                            // the shot uses the stronger bazooka camera shake.
                            shootCooldown = shootingRate - 0.4f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        if (PhotonNetwork.offlineMode)
                        {
                            InstantiateBullet((int)weaponType, "GBBulletBazooka", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                        }
                        else
                        {
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletBazooka", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                        }

                        CameraFollowMain.Instance.ShakeCameraBullet(CameraFollowMain.ShakeAmountType.ShakeAmountBulletBazooka);
                        DecreaseCurrentAmmo(1);
                        break;
                    case WeaponType.MSPickupWeaponBouncingBall:

                        if (PickupItemManager.Instance.betterAccuracy){
                            inacuracy = 5f;
                        }else {
                            inacuracy = 8f;
                        }

                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.3f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        if (PhotonNetwork.offlineMode)
                        {
                            InstantiateBullet((int)weaponType, "MSBulletBouncingBallLevelOne", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                        }
                        else
                        {
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "MSBulletBouncingBallLevelOne", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                        }

                        CameraFollowMain.Instance.ShakeCameraBullet(CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
                        DecreaseCurrentAmmo(1);
                        break;
                    // The second machine gun has the widest single-bullet spread, 12 degrees, or 9
                    // with betterAccuracy.
                    case WeaponType.MSPickupWeaponMachineGunTwo:

                        if (PickupItemManager.Instance.betterAccuracy){
                            inacuracy = 9f;
                        }else {
                            inacuracy = 12f;
                        }

                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.2f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        if (PhotonNetwork.offlineMode)
                        {
                            InstantiateBullet((int)weaponType, "MSBulletMachineGunTwoLevelOne", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                        }
                        else
                        {
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "MSBulletMachineGunTwoLevelOne", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                        }

                        CameraFollowMain.Instance.ShakeCameraBullet(CameraFollowMain.ShakeAmountType.ShakeAmountBulletMachineGun);
                        DecreaseCurrentAmmo(1);
                        break;
                    // The 3 or 6 set here does not spread the pellets; the coroutine below
                    // receives its own spread of 25.
                    case WeaponType.MSPickupWeaponShotGun:

                        if (PickupItemManager.Instance.betterAccuracy){
                            inacuracy = 3f;
                        }else {
                            inacuracy = 6f;
                        }

                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.3f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        // Seven pellets 0.01 s apart, each within −25..24 degrees of the
                        // angleToShoot field. All 7 rounds are charged now, before the later
                        // pellets have spawned.
                        StartCoroutine(LoopDelayInstantiateBullet((int)weaponType, "MSBulletShotGun", 0.01f, 25, 7));

                        CameraFollowMain.Instance.ShakeCameraBullet(CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
                        DecreaseCurrentAmmo(7);
                        break;
                    case WeaponType.MSPickupWeaponAssaultRiffle:

                        if (PickupItemManager.Instance.betterAccuracy){
                            inacuracy = 5f;
                        }else {
                            inacuracy = 8f;
                        }

                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.3f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        // Burst of three bullets 0.08 s apart, with a spread of −8..7 degrees. The
                        // 0.8 s rate becomes 0.5 s with fasterAttack.
                        StartCoroutine(LoopDelayInstantiateBullet((int)weaponType, "MSBulletAssaultRiffle", 0.08f, 8, 3));

                        CameraFollowMain.Instance.ShakeCameraBullet(CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
                        DecreaseCurrentAmmo(3);
                        break;
                    // The grenade launcher is the most precise weapon, 4 degrees or 1 with
                    // betterAccuracy, at a 1.2 s rate.
                    case WeaponType.MSPickupWeaponGranadeLauncher:

                        if (PickupItemManager.Instance.betterAccuracy){
                            inacuracy = 1f;
                        }else {
                            inacuracy = 4f;
                        }

                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.4f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        if (PhotonNetwork.offlineMode)
                        {
                            InstantiateBullet((int)weaponType, "MSBulletGranadeLauncher", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                        }
                        else
                        {
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "MSBulletGranadeLauncher", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                        }

                        CameraFollowMain.Instance.ShakeCameraBullet(CameraFollowMain.ShakeAmountType.ShakeAmountBulletBazooka);
                        DecreaseCurrentAmmo(1);
                        break;
                    // The second revolver fires a single bullet, unlike the three-bullet revolver
                    // above.
                    case WeaponType.GBPickupWeaponRevolverTwo:

                        if (PickupItemManager.Instance.betterAccuracy){
                            inacuracy = 5f;
                        }else {
                            inacuracy = 8f;
                        }

                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.2f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        if (PhotonNetwork.offlineMode)
                        {
                            InstantiateBullet((int)weaponType, "GBBulletRevolverTwo", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                        }
                        else
                        {
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletRevolverTwo", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                        }

                        CameraFollowMain.Instance.ShakeCameraBullet(CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
                        DecreaseCurrentAmmo(1);
                        break;
                    // Three arrows at −5, 0 and +5 degrees from one shifted start point; costs 3
                    // rounds.
                    case WeaponType.GBPickupWeaponArrowBow:

                        if (PickupItemManager.Instance.betterAccuracy){
                            inacuracy = 5f;
                        }else {
                            inacuracy = 8f;
                        }

                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.3f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        float arrowBowPositionX = 0f;

                        // True for aims from −90 to 90 degrees inclusive, that is, facing right;
                        // the arrows then start 0.4 to the left of the head, and otherwise 0.4 to
                        // the right. For example, 30 degrees gives head.x − 0.4 and 150 degrees
                        // gives head.x + 0.4.
                        if((angleToShoot >= 0f && angleToShoot <= 90f) || (angleToShoot >= -90f && angleToShoot <= 0f))
                        {
                            arrowBowPositionX = weaponHead.position.x - 0.4f;
                        }
                        else
                        {
                            arrowBowPositionX = weaponHead.position.x + 0.4f;
                        }

                        if (PhotonNetwork.offlineMode)
                        {
                            InstantiateBullet((int)weaponType, "GBBulletArrowBow", angleToShoot + Random.Range(-inacuracy, inacuracy) - 5f, arrowBowPositionX, weaponHead.position.y);
                            InstantiateBullet((int)weaponType, "GBBulletArrowBow", angleToShoot + Random.Range(-inacuracy, inacuracy), arrowBowPositionX, weaponHead.position.y);
                            InstantiateBullet((int)weaponType, "GBBulletArrowBow", angleToShoot + Random.Range(-inacuracy, inacuracy) + 5, arrowBowPositionX, weaponHead.position.y);
                        }
                        else
                        {
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletArrowBow", angleToShoot + Random.Range(-inacuracy, inacuracy) - 5, arrowBowPositionX, weaponHead.position.y);
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletArrowBow", angleToShoot + Random.Range(-inacuracy, inacuracy), arrowBowPositionX, weaponHead.position.y);
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletArrowBow", angleToShoot + Random.Range(-inacuracy, inacuracy) + 5, arrowBowPositionX, weaponHead.position.y);
                        }

                        CameraFollowMain.Instance.ShakeCameraBullet(CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
                        DecreaseCurrentAmmo(3);
                        break;
                    // Axe swing: spawns a GBBulletAxe projectile beside the player. It spends no
                    // ammo and has no camera shake, but still needs a positive ammo count to
                    // swing.
                    case WeaponType.GBPickupWeaponAxe:
                        
                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.2f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        float axePositionX = 0f;
                        
                        // The opposite shift to the bow: facing right, from −90 to 90 degrees,
                        // puts the swing 0.4 to the right of the head; otherwise it goes 0.4 to
                        // the left.
                        if((angleToShoot >= 0f && angleToShoot <= 90f) || (angleToShoot >= -90f && angleToShoot <= 0f))
                        {
                            axePositionX = weaponHead.position.x + 0.4f;
                        }
                        else
                        {
                            axePositionX = weaponHead.position.x - 0.4f;
                        }

                        if (PhotonNetwork.offlineMode)
                        {
                            InstantiateBullet((int)weaponType, "GBBulletAxe", angleToShoot + Random.Range(-inacuracy, inacuracy), axePositionX, weaponHead.position.y);
                        }
                        else
                        {
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletAxe", angleToShoot + Random.Range(-inacuracy, inacuracy), axePositionX, weaponHead.position.y);
                        }

                        break;
                    // Five prongs at −45, −22, 0, +22 and +45 degrees for 5 rounds. As a cold
                    // weapon, it shows no muzzle flash and the player gets the reverse knockback.
                    case WeaponType.GBPickupWeaponDevilFork:

                        if (PickupItemManager.Instance.betterAccuracy){
                            inacuracy = 5f;
                        }else {
                            inacuracy = 8f;
                        }

                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.3f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        if (PhotonNetwork.offlineMode)
                        {
                            InstantiateBullet((int)weaponType, "GBBulletDevilFork", angleToShoot + Random.Range(-inacuracy, inacuracy) - 45f, weaponHead.position.x, weaponHead.position.y);
                            InstantiateBullet((int)weaponType, "GBBulletDevilFork", angleToShoot + Random.Range(-inacuracy, inacuracy) - 22f, weaponHead.position.x, weaponHead.position.y);
                            InstantiateBullet((int)weaponType, "GBBulletDevilFork", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                            InstantiateBullet((int)weaponType, "GBBulletDevilFork", angleToShoot + Random.Range(-inacuracy, inacuracy) + 22f, weaponHead.position.x, weaponHead.position.y);
                            InstantiateBullet((int)weaponType, "GBBulletDevilFork", angleToShoot + Random.Range(-inacuracy, inacuracy) + 45f, weaponHead.position.x, weaponHead.position.y);
                        }
                        else
                        {
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletDevilFork", angleToShoot + Random.Range(-inacuracy, inacuracy) - 45, weaponHead.position.x, weaponHead.position.y);
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletDevilFork", angleToShoot + Random.Range(-inacuracy, inacuracy) - 22f, weaponHead.position.x, weaponHead.position.y);
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletDevilFork", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletDevilFork", angleToShoot + Random.Range(-inacuracy, inacuracy) + 22f, weaponHead.position.x, weaponHead.position.y);
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletDevilFork", angleToShoot + Random.Range(-inacuracy, inacuracy) + 45, weaponHead.position.x, weaponHead.position.y);
                        }

                        CameraFollowMain.Instance.ShakeCameraBullet(CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
                        DecreaseCurrentAmmo(5);
                        break;
                    // The mace reuses the axe's projectile prefab and side shift.
                    case WeaponType.MSPickupWeaponMaceOne:

                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.2f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        // Switch sections share one scope, so axePositionX declared in the axe
                        // case is visible here and only needs assigning.
                        axePositionX = 0f;

                        if((angleToShoot >= 0f && angleToShoot <= 90f) || (angleToShoot >= -90f && angleToShoot <= 0f))
                        {
                            axePositionX = weaponHead.position.x + 0.4f;
                        }
                        else
                        {
                            axePositionX = weaponHead.position.x - 0.4f;
                        }

                        if (PhotonNetwork.offlineMode)
                        {
                            InstantiateBullet((int)weaponType, "GBBulletAxe", angleToShoot + Random.Range(-inacuracy, inacuracy), axePositionX, weaponHead.position.y);
                        }
                        else
                        {
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletAxe", angleToShoot + Random.Range(-inacuracy, inacuracy), axePositionX, weaponHead.position.y);
                        }

                        break;
                    // Single rifle bullet for 1 round, at a 0.5 s rate, or 0.4 s with
                    // fasterAttack.
                    case WeaponType.HSPickupWeaponRifle:

                        if (PickupItemManager.Instance.betterAccuracy){
                            inacuracy = 5f;
                        }else {
                            inacuracy = 8f;
                        }

                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.1f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        if (PhotonNetwork.offlineMode)
                        {
                            InstantiateBullet((int)weaponType, "HSBulletRifle", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                        }
                        else
                        {
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "HSBulletRifle", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                        }

                        CameraFollowMain.Instance.ShakeCameraBullet(CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
                        DecreaseCurrentAmmo(1);
                        break;
                    // Hitscan laser: no bullet object travels. Damage is dealt from raycasts on
                    // this client, and only the drawn line is shared with other clients.
                    case WeaponType.HSPickupWeaponLaserOne:

                        if (PickupItemManager.Instance.betterAccuracy){
                            inacuracy = 5f;
                        }else {
                            inacuracy = 8f;
                        }

                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.1f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        // Three parallel rays along the weapon's facing, one at the head height
                        // and one 0.2 above and below it. Each reaches up to 200 units and ignores
                        // the masked layers.
                        raycastHit2DZero = Physics2D.Raycast(new Vector2(weaponHead.position.x, weaponHead.position.y), transform.right, 200f, mask);
                        raycastHit2DOne = Physics2D.Raycast(new Vector2(weaponHead.position.x, weaponHead.position.y + 0.2f), transform.right, 200f, mask);
                        raycastHit2DTwo = Physics2D.Raycast(new Vector2(weaponHead.position.x, weaponHead.position.y - 0.2f), transform.right, 200f, mask);

                        // The first ray to hit wins, in the order centre, upper, lower. If none
                        // hits, nothing is damaged or drawn, yet the shake and the ammo cost still
                        // apply. The posY argument shifts the line's end point: −0.2 for the upper
                        // ray, +0.2 for the lower.
                        if(raycastHit2DZero){
                            RayCastAndInstantiateBullet(raycastHit2DZero, 0f, "HSBulletLaserOneLINE");
                        }else if(raycastHit2DOne){
                            RayCastAndInstantiateBullet(raycastHit2DOne, -0.2f, "HSBulletLaserOneLINE");
                        }else if(raycastHit2DTwo){
                            RayCastAndInstantiateBullet(raycastHit2DTwo, 0.2f, "HSBulletLaserOneLINE");
                        }

                        CameraFollowMain.Instance.ShakeCameraBullet(CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
                        DecreaseCurrentAmmo(1);
                        break;
                    // Sword swing, placed like the axe but with the USBulletAxe prefab; no ammo is
                    // spent.
                    case WeaponType.USPickupWeaponSwordOne:

                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.2f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        float swordPositionX = 0f;

                        if((angleToShoot >= 0f && angleToShoot <= 90f) || (angleToShoot >= -90f && angleToShoot <= 0f))
                        {
                            swordPositionX = weaponHead.position.x + 0.4f;
                        }
                        else
                        {
                            swordPositionX = weaponHead.position.x - 0.4f;
                        }

                        if (PhotonNetwork.offlineMode)
                        {
                            InstantiateBullet((int)weaponType, "USBulletAxe", angleToShoot + Random.Range(-inacuracy, inacuracy), swordPositionX, weaponHead.position.y);
                        }
                        else
                        {
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "USBulletAxe", angleToShoot + Random.Range(-inacuracy, inacuracy), swordPositionX, weaponHead.position.y);
                        }

                        break;
                    // The same three-ray laser as above, with the GB line prefab.
                    case WeaponType.GBPickupWeaponLaserOne:

                        if (PickupItemManager.Instance.betterAccuracy){
                            inacuracy = 5f;
                        }else {
                            inacuracy = 8f;
                        }

                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.1f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        raycastHit2DZero = Physics2D.Raycast(new Vector2(weaponHead.position.x, weaponHead.position.y), transform.right, 200f, mask);
                        raycastHit2DOne = Physics2D.Raycast(new Vector2(weaponHead.position.x, weaponHead.position.y + 0.2f), transform.right, 200f, mask);
                        raycastHit2DTwo = Physics2D.Raycast(new Vector2(weaponHead.position.x, weaponHead.position.y - 0.2f), transform.right, 200f, mask);

                        if(raycastHit2DZero){
                            RayCastAndInstantiateBullet(raycastHit2DZero, 0f, "GBBulletLaserOneLINE");
                        }else if(raycastHit2DOne){
                            RayCastAndInstantiateBullet(raycastHit2DOne, -0.2f, "GBBulletLaserOneLINE");
                        }else if(raycastHit2DTwo){
                            RayCastAndInstantiateBullet(raycastHit2DTwo, 0.2f, "GBBulletLaserOneLINE");
                        }

                        CameraFollowMain.Instance.ShakeCameraBullet(CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
                        DecreaseCurrentAmmo(1);
                        break;
                    // Three bolts at −22, 0 and +22 degrees for 5 rounds. The wand is a cold
                    // weapon, so there is no muzzle flash and the reverse knockback applies.
                    case WeaponType.USPickupWeaponMagicWandOne:

                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.2f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        if (PhotonNetwork.offlineMode)
                        {
                            InstantiateBullet((int)weaponType, "USBulletMagicWandOne", angleToShoot + Random.Range(-inacuracy, inacuracy) - 22f, weaponHead.position.x, weaponHead.position.y);
                            InstantiateBullet((int)weaponType, "USBulletMagicWandOne", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                            InstantiateBullet((int)weaponType, "USBulletMagicWandOne", angleToShoot + Random.Range(-inacuracy, inacuracy) + 22, weaponHead.position.x, weaponHead.position.y);
                        }
                        else
                        {
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "USBulletMagicWandOne", angleToShoot + Random.Range(-inacuracy, inacuracy) - 22f, weaponHead.position.x, weaponHead.position.y);
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "USBulletMagicWandOne", angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y);
                            photonView.RPC("InstantiateBullet", PhotonTargets.All, (int)weaponType, "USBulletMagicWandOne", angleToShoot + Random.Range(-inacuracy, inacuracy) + 22, weaponHead.position.x, weaponHead.position.y);
                        }

                        CameraFollowMain.Instance.ShakeCameraBullet(CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
                        DecreaseCurrentAmmo(5);
                        break;
                    // Burst of three bolts 0.08 s apart with −8..7 degrees of spread, for 3
                    // rounds.
                    case WeaponType.USPickupWeaponMagicWandRose:

                        if(PickupItemManager.Instance.fasterAttack){
                            shootCooldown = shootingRate - 0.2f;
                        }else{
                            shootCooldown = shootingRate;
                        }

                        StartCoroutine(LoopDelayInstantiateBullet((int)weaponType, "USBulletMagicWandRose", 0.08f, 8, 3));

                        CameraFollowMain.Instance.ShakeCameraBullet(CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
                        DecreaseCurrentAmmo(3);
                        break;
                }
                        // Recoil follows every attack that passed the checks above. Cold weapons
                        // call KnockBackReverse with 800, and others call KnockBack with 500, both
                        // along the aim angle.
                        if(isColdWeapon){
                            playerControllerTopDown.KnockBackReverse(angleToShoot, 800);
                        }else{
                            playerControllerTopDown.KnockBack(angleToShoot, 500);
                        }
            }
            
    }

        // Checked after the shot has been paid for, so the shot that empties the weapon already
        // plays the no-ammo cue; any later Attack call with 0 rounds repeats it.
        if (CurrentAmmo == 0)
        {
            AudioManager.Instance.NoAmmo();
            SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("NO AMMO", playerControllerTopDown.transform.position, true);
        }

        // With 1 to 25 rounds, every call shows LOW AMMO; at 20 rounds, each attempt to fire
        // repeats it.
        if (CurrentAmmo > 0 && CurrentAmmo <= 25)
        {
            SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("LOW AMMO", playerControllerTopDown.transform.position, true);
        }
    }

    /// <summary>
    /// Applies a weapon code on this client: the flags, shootingRate, ammo, the offsets of weapon,
    /// sprite and head, the sprites, the optional cues and the aim line. It is where every pickup,
    /// swap and disarm path ends. It runs on all clients through buffered RPCs and sets
    /// CurrentAmmo, so a listWeapons slot must exist at currentWeaponIndex. Codes with no case (6,
    /// 9, 11, 12, anything above 25, negatives) change nothing and leave the old weapon equipped.
    /// </summary>
    [PunRPC]
    public void ChangeWeaponTypePunRPC(int weaponType, int ammoAmount, int playSound, int showSpeechBubble)
    {
        switch (weaponType)
        {
            // Disarming resets ammo and positions but leaves isColdWeapon, isAutomatic,
            // isRechargeable and the muzzle flash offset as the previous weapon set them.
            case 0:
                this.weaponType = WeaponType.Disarmed;
                CurrentAmmo = 0;
                transform.localPosition = new Vector2(0f, 0f);
                weaponSprite.transform.localPosition = new Vector2(0f, 0f);
                // 1.26 units along the local x axis is the muzzle distance for most weapons; only
                // the two lasers use 0.9.
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteDisarmed;
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteDisarmed;
                // The cooldown base goes back to the field's starting value of 0.4.
                shootingRate = 0.4f;

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }
                break;
            case 1:
                // Each case sets the three flags together. Of them, isColdWeapon steers Update's
                // pose, InstantiateBullet's flash and Attack's knockback.
                isRechargeable = true;
                isColdWeapon = false;
                isAutomatic = false;
                shootingRate = 0.5f;

                this.weaponType = WeaponType.MSPickupWeaponRevolver;
                // Ammo arrives with the code, so a swap restores the slot's stored count and a
                // pickup sets the pickup's amount.
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.1f, 0f);
                // The whole weapon is lifted 0.2 above the player's pivot, and Update rotates it
                // about that point.
                transform.localPosition = new Vector2(0f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteRevolver;
                muzzleFlash.transform.localPosition = new Vector2(1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteRevolverMuzzleFlash;

                // The cue flags arrive as ints and are compared with 1; 0 or any other value skips
                // the cue. The cues run on every client that receives the RPC.
                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("REVOLVER", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupRevolver();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 2:
                isRechargeable = true;
                isColdWeapon = false;
                isAutomatic = true;
                // Machine gun: automatic, with a 1.0 s base rate.
                shootingRate = 1f;

                this.weaponType = WeaponType.MSPickupWeaponMachineGun;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.5f, 0f);
                transform.localPosition = new Vector2(0f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteMachineGun;
                muzzleFlash.transform.localPosition = new Vector2(0.8f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteMachineGunMuzzleFlash;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MACHINE GUN", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupMachineGun();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 3:
                isRechargeable = true;
                isColdWeapon = false;
                isAutomatic = false;
                // The slowest fire rate of any weapon, 1.4 s. This weapon is also set slightly
                // forward, at (0.1, 0.22).
                shootingRate = 1.4f;

                this.weaponType = WeaponType.GBPickupWeaponBazooka;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.3f, 0f);
                transform.localPosition = new Vector2(0.1f, 0.22f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteBazooka;
                muzzleFlash.transform.localPosition = new Vector2(1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteBazookaMuzzleFlash;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("BAZOOKA", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupBazooka();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 4:
                isRechargeable = true;
                isColdWeapon = false;
                isAutomatic = false;
                shootingRate = 0.7f;

                this.weaponType = WeaponType.MSPickupWeaponBouncingBall;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.5f, 0f);
                transform.localPosition = new Vector2(0f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteBouncingBall;
                muzzleFlash.transform.localPosition = new Vector2(1.2f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteBouncingBallMuzzleFlash;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("BOUNCING DISC", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupBazooka();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 5:
                isRechargeable = true;
                isColdWeapon = false;
                isAutomatic = true;
                // The second machine gun keeps the 0.4 s default rate, the fastest of the
                // automatic weapons.
                shootingRate = 0.4f;

                this.weaponType = WeaponType.MSPickupWeaponMachineGunTwo;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.1f, 0f);
                transform.localPosition = new Vector2(0f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteMachineGunTwo;
                muzzleFlash.transform.localPosition = new Vector2(1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteMachineGunTwoMuzzleFlash;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MACHINE GUN", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupMachineGun();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 7:
                isRechargeable = true;
                isColdWeapon = false;
                isAutomatic = true;
                // The shotgun is flagged automatic, with a 1.0 s base rate.
                shootingRate = 1f;

                this.weaponType = WeaponType.MSPickupWeaponShotGun;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.1f, 0f);
                transform.localPosition = new Vector2(0f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteShotGun;
                muzzleFlash.transform.localPosition = new Vector2(1.1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteShotGunMuzzleFlash;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("SHOT GUN", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupMachineGun();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 8:
                isRechargeable = true;
                isColdWeapon = false;
                isAutomatic = false;
                shootingRate = 0.8f;

                this.weaponType = WeaponType.MSPickupWeaponAssaultRiffle;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.1f, 0f);
                transform.localPosition = new Vector2(0f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteAssaultRiffle;
                muzzleFlash.transform.localPosition = new Vector2(1.1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteAssaultRiffleMuzzleFlash;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("ASSAULT RIFFLE", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupMachineGun();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 10:
                isRechargeable = true;
                isColdWeapon = false;
                isAutomatic = false;
                // Grenade launcher: 1.2 s rate, and the revolver pickup sound.
                shootingRate = 1.2f;

                this.weaponType = WeaponType.MSPickupWeaponGranadeLauncher;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.1f, 0f);
                transform.localPosition = new Vector2(0f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteGranadeLauncher;
                muzzleFlash.transform.localPosition = new Vector2(1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteGranadeLauncherMuzzleFlash;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("GRANADE LAUNCHER", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupRevolver();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 13:
                isRechargeable = true;
                isColdWeapon = false;
                isAutomatic = false;
                shootingRate = 0.5f;

                this.weaponType = WeaponType.GBPickupWeaponRevolverTwo;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.1f, 0f);
                transform.localPosition = new Vector2(0f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteRevolverTwo;
                muzzleFlash.transform.localPosition = new Vector2(1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteRevolverTwoMuzzleFlash;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("REVOLVER", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupRevolver();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 14:
                isRechargeable = true;
                isColdWeapon = false;
                isAutomatic = false;
                shootingRate = 1f;

                this.weaponType = WeaponType.GBPickupWeaponArrowBow;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.1f, 0f);
                transform.localPosition = new Vector2(0f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteArrowBow;
                muzzleFlash.transform.localPosition = new Vector2(1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteArrowBowMuzzleFlash;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("ARROW BOW", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupRevolver();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 15:
                // Axe: a cold weapon that is not rechargeable. muzzleFlash gets the disarmed
                // sprite, since cold weapons never enable it.
                isRechargeable = false;
                isColdWeapon = true;
                isAutomatic = false;
                shootingRate = 0.8f;

                this.weaponType = WeaponType.GBPickupWeaponAxe;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.1f, 0f);
                transform.localPosition = new Vector2(0f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteAxe;
                muzzleFlash.transform.localPosition = new Vector2(1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteDisarmed;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("AXE", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupAxe();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 16:
                isRechargeable = false;
                isColdWeapon = true;
                isAutomatic = false;
                shootingRate = 1f;

                this.weaponType = WeaponType.GBPickupWeaponDevilFork;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.1f, 0f);
                transform.localPosition = new Vector2(0f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteDevilFork;
                muzzleFlash.transform.localPosition = new Vector2(1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteDisarmed;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("DEVIL FORK", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupAxe();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 17:
                // Unlike the axe, the mace is not flagged cold. Update therefore uses the aim flip
                // instead of the swing pose, shots show the muzzle flash, and Attack uses
                // KnockBack with 500.
                isRechargeable = false;
                isColdWeapon = false;
                isAutomatic = false;
                shootingRate = 0.8f;

                this.weaponType = WeaponType.MSPickupWeaponMaceOne;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.1f, 0f);
                transform.localPosition = new Vector2(0f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteMaceOne;
                muzzleFlash.transform.localPosition = new Vector2(1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteDisarmed;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MACE", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupAxe();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 18:
                isRechargeable = true;
                isColdWeapon = false;
                isAutomatic = false;
                shootingRate = 0.5f;

                this.weaponType = WeaponType.HSPickupWeaponRifle;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.1f, 0f);
                // The rifle sits higher than the other weapons, at y 0.3.
                transform.localPosition = new Vector2(0f, 0.3f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteHSRifle;
                muzzleFlash.transform.localPosition = new Vector2(1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteHSRifleMuzzleFlash;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("RIFFLE", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupRevolver();
                }

                if (playerWeaponLineRenderer != null)
                {
                    // The rifle is the only weapon that turns the aim line on; every other case
                    // turns it off.
                    playerWeaponLineRenderer.SetActive(true);
                }
                break;
            case 19:
                isRechargeable = true;
                isColdWeapon = false;
                isAutomatic = false;
                shootingRate = 0.5f;

                this.weaponType = WeaponType.HSPickupWeaponRiffleReflect;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.2f, 0f);
                // The reflect rifle is nudged 0.005 to the side, and its sprite is set back by 0.2
                // instead of 0.1.
                transform.localPosition = new Vector2(0.005f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteHSRiffleReflect;
                muzzleFlash.transform.localPosition = new Vector2(1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteHSRiffleReflectMuzzleFlash;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("RIFFLE REFLECT", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupRevolver();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 20:
                isRechargeable = true;
                isColdWeapon = false;
                isAutomatic = false;
                shootingRate = 0.5f;

                this.weaponType = WeaponType.HSPickupWeaponRevolverReflect;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.1f, 0f);
                transform.localPosition = new Vector2(0f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteHSRevolverReflect;
                muzzleFlash.transform.localPosition = new Vector2(1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteHSRevolverReflectMuzzleFlash;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("REVOLVER REFLECT", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupRevolver();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 21:
                isRechargeable = true;
                isColdWeapon = false;
                isAutomatic = false;
                shootingRate = 0.5f;

                this.weaponType = WeaponType.HSPickupWeaponLaserOne;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(0f, 0f);
                transform.localPosition = new Vector2(-0.1f, 0.2f);
                // The laser's head sits at 0.9 instead of 1.26, so the rays and the line start
                // closer to the player.
                weaponHead.localPosition = new Vector2(0.9f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteHSLaserOne;
                muzzleFlash.transform.localPosition = new Vector2(1.1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteHSLaserOneMuzzleFlash;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("LASER", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupRevolver();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 22:
                isRechargeable = false;
                isColdWeapon = true;
                isAutomatic = false;
                shootingRate = 0.8f;

                this.weaponType = WeaponType.USPickupWeaponSwordOne;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.1f, 0f);
                transform.localPosition = new Vector2(0f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteUSSwordOne;
                muzzleFlash.transform.localPosition = new Vector2(1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteDisarmed;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("IRON SWORD", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupAxe();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 24:
                isRechargeable = true;
                // Wands count as cold weapons for pose, flash and knockback, yet they spend ammo
                // in Attack and refill from ammo pickups.
                isColdWeapon = true;
                isAutomatic = false;
                shootingRate = 0.8f;

                this.weaponType = WeaponType.USPickupWeaponMagicWandOne;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.1f, 0f);
                transform.localPosition = new Vector2(0f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteUSMagicWandOne;
                muzzleFlash.transform.localPosition = new Vector2(1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteDisarmed;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("MAGIC WAND", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.AxeSwosh();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            // Code 23 is handled after 24, but the order of switch cases has no effect on
            // matching.
            case 23:
                isRechargeable = true;
                isColdWeapon = false;
                isAutomatic = false;
                shootingRate = 0.5f;

                this.weaponType = WeaponType.GBPickupWeaponLaserOne;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(0f, 0f);
                transform.localPosition = new Vector2(-0.1f, 0.2f);
                weaponHead.localPosition = new Vector2(0.9f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteGBLaserOne;
                muzzleFlash.transform.localPosition = new Vector2(1.1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteGBLaserOneMuzzleFlash;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("LASER", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.PickupMachineGun();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
            case 25:
                isRechargeable = true;
                isColdWeapon = true;
                isAutomatic = false;
                shootingRate = 0.8f;

                this.weaponType = WeaponType.USPickupWeaponMagicWandRose;
                CurrentAmmo = ammoAmount;
                weaponSprite.transform.localPosition = new Vector2(-0.1f, 0f);
                transform.localPosition = new Vector2(0f, 0.2f);
                weaponHead.localPosition = new Vector2(1.26f, 0f);
                weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteUSMagicWandRose;
                muzzleFlash.transform.localPosition = new Vector2(1f, 0f);
                muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteDisarmed;

                if(showSpeechBubble == 1){
                    SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer("CAT MAGIC WAND", transform.position, true);
                }
                if(playSound == 1){
                    AudioManager.Instance.AxeSwosh();
                }

                if (playerWeaponLineRenderer != null)
                {
                    playerWeaponLineRenderer.SetActive(false);
                }

                break;
        }
    }

    /// <summary>
    /// Spawns one projectile on this client from the shared pool. Offline, Attack calls it
    /// directly; online, every client runs it from the RPC and spawns its own bullet. The angle and
    /// start point are supplied by the sender, so all copies fly the same path.
    /// </summary>
    [PunRPC]
    public void InstantiateBullet(int weaponType, string bulletName, float angleToShoot, float weaponHeadPositionX, float weaponHeadPositionY)
    {
        Bullet bullet = null;

        // Cold weapons never show a flash; others restart the 0.05 s flash timer that Update runs
        // down.
        if (!isColdWeapon)
        {
            muzzleFlash.enabled = true;
            elapsedTimeMuzzleFlash = 0.05f;
        }

        // The prefab is loaded from Resources by name on every shot and spawned from the pool
        // named PathLogical at the given point, rotated by the shot angle about Z. A name with no
        // matching prefab gives null, and the .transform access then throws.
        Transform bulletTransform = PathologicalGames.PoolManager.Pools["PathLogical"].Spawn(((GameObject)Resources.Load(bulletName)).transform, new Vector2(weaponHeadPositionX, weaponHeadPositionY), Quaternion.Euler(0f, 0f, angleToShoot));
        GameObject bulletGO = bulletTransform.gameObject;

        // Picks a sound by projectile name; names with no case here play nothing.
        switch(bulletName)
        {
            case "MSBulletRevolverLevelOne":
            AudioManager.Instance.BulletRevolver();
            break;
            case "MSBulletMachineGunLevelOne":
            AudioManager.Instance.BulletMachineGun();
            break;
            case "GBBulletBazooka":
            AudioManager.Instance.BulletBazooka();
            AudioManager.Instance.BulletBazookaMoving();
            break;
            case "MSBulletBouncingBallLevelOne":
            AudioManager.Instance.BulletBouncingBall();
            break;
            case "MSBulletMachineGunTwoLevelOne":
            AudioManager.Instance.BulletMachineGunTwo();
            break;
            case "MSBulletShotGun":
            AudioManager.Instance.BulletMachineGunTwo();
            break;
            case "MSBulletAssaultRiffle":
            AudioManager.Instance.BulletMachineGunTwo();
            break;
            case "MSBulletGranadeLauncher":
            AudioManager.Instance.BulletGranadeLauncher();
            break;
            case "GBBulletRevolverTwo":
            AudioManager.Instance.BulletRevolver();
            break;
            case "GBBulletArrowBow":
            AudioManager.Instance.BulletArrowBow();
            break;
            case "GBBulletAxe":
            AudioManager.Instance.AxeSwosh();
            // Melee and wand projectiles toggle handWeaponUp, so Update swaps the swing pose on
            // each swing.
            handWeaponUp = !handWeaponUp;
            break;
            case "GBBulletDevilFork":
            AudioManager.Instance.AxeSwosh();
            handWeaponUp = !handWeaponUp;
            break;
            case "HSBulletRifle":
            AudioManager.Instance.BulletRevolver();
            break;
            case "HSBulletRiffleReflect":
            AudioManager.Instance.BulletRevolver();
            break;
            case "HSBulletRevolverReflect":
            AudioManager.Instance.BulletRevolver();
            break;
            case "USBulletAxe":
            AudioManager.Instance.AxeSwosh();
            handWeaponUp = !handWeaponUp;
            break;
            case "USBulletMagicWandOne":
            AudioManager.Instance.AxeSwosh();
            handWeaponUp = !handWeaponUp;
            break;
            case "USBulletMagicWandRose":
            AudioManager.Instance.AxeSwosh();
            handWeaponUp = !handWeaponUp;
            break;
        }

        // Every prefab spawned here must carry a Bullet component. The code is turned back into
        // the enum through GetWeaponType, so a code it does not know marks the bullet Disarmed.
        bullet = bulletTransform.gameObject.GetComponent<Bullet>();
        bullet.weaponType = GetWeaponType(weaponType);
        // Marks the bullet as a player shot, as opposed to an enemy's.
        bullet.isEnemyShot = false;
        bullet.playerController = playerControllerTopDown;
        // Velocity is set last, after owner and type, from the same angle the spawn rotation used.
        bullet.SetVelocity(angleToShoot);

        // Grenades also get the player controller on their own component.
        BulletGranadeLauncher bulletGranadeLauncher = bulletGO.GetComponent<BulletGranadeLauncher>();
        if(bulletGranadeLauncher != null)
        {
            bulletGranadeLauncher.playerController = playerControllerTopDown;
        }
    }

    /// <summary>
    /// Draws the laser beam from the muzzle to the hit point on this client.
    /// RayCastAndInstantiateBullet calls it directly offline, or on all clients through the RPC
    /// online.
    /// </summary>
    [PunRPC]
    public void InstantiateBulletLaserImage(int weaponType, string bulletName, float angleToShoot, float weaponHeadPositionX, float weaponHeadPositionY, float endPositionX, float endPositionY)
    {
        // The laser flash lasts 0.12 s, longer than a bullet's 0.05 s, and shows for both laser
        // weapons regardless of isColdWeapon.
        muzzleFlash.enabled = true;
        elapsedTimeMuzzleFlash = 0.12f;

        // The line object is spawned at the midpoint of its start and end points; for example, (0,
        // 0) and (10, 2) place it at (5, 1).
        Vector2 position = CenterOfVectors(new Vector2[] { new Vector2(weaponHeadPositionX, weaponHeadPositionY), new Vector2(endPositionX, endPositionY) });
        switch(bulletName)
        {
           case "HSBulletLaserOneLINE":
           AudioManager.Instance.BulletHSLaserOne();
           break;
           case "GBBulletLaserOneLINE":
           AudioManager.Instance.BulletHSLaserOne();
           break; 
        }

        // The line prefab comes from the same pool as the bullets, loaded by its name.
        GameObject bulletGO = PathologicalGames.PoolManager.Pools["PathLogical"].Spawn(((GameObject)Resources.Load(bulletName)).transform, position, Quaternion.identity).gameObject;
        bulletGO.transform.position = position;

        Line line = bulletGO.GetComponent<Line>();
        line.SetTintColor(Color.white);
        line.SetColor(Color.white);
        // A and B receive the world endpoints, not offsets from the midpoint where the object was
        // placed; Draw is called only after the colour, endpoints and 0.5 thickness are set.
        line.A = new Vector2(weaponHeadPositionX, weaponHeadPositionY);
        line.B = new Vector2(endPositionX, endPositionY);
        line.Thickness = 0.5f;
        line.Draw();
        line.DecreaseAlpha();
    }

    /// <summary>
    /// Returns the arithmetic mean of the points; null or empty input returns (0, 0) instead of
    /// dividing by zero. For example, (0, 0), (4, 2) and (2, 4) sum to (6, 6) and give (2, 2).
    /// </summary>
    public Vector2 CenterOfVectors(Vector2[] vectors)
    {
        Vector2 sum = Vector2.zero;
        if (vectors == null || vectors.Length == 0)
        {
            return sum;
        }

        foreach (Vector2 vec in vectors)
        {
            sum += vec;
        }
        // Dividing a Vector2 by the int count divides each component.
        return sum / vectors.Length;
    }

    /// <summary>
    /// Applies one laser hit and shows it. It damages what the ray struck according to its tag,
    /// spawns an impact effect at the hit point, then draws the beam locally or on all clients.
    /// Damage and impact happen only on the client that called Attack; other clients receive just
    /// the line.
    /// </summary>
    private void RayCastAndInstantiateBullet(RaycastHit2D raycastHit2D, float posY, string bulletName)
    {
        // For EnemyLive, EnemyLiveBoss and Obstacle tags, the component is looked up on the hit
        // object itself; for the collider tags, on its parents. Each hit deals 2. Any other tag
        // takes no damage but still gets the impact and the line.
        if (raycastHit2D.collider.gameObject.tag.Equals("EnemyLive") || raycastHit2D.collider.gameObject.tag.Equals("EnemyLiveBoss"))
        {
            EnemyMainTD enemy = raycastHit2D.collider.gameObject.GetComponent<EnemyMainTD>();
            // Enemies also receive the angleToShoot field as the hit direction.
            enemy.Hit(2, angleToShoot);
        }
        else if (raycastHit2D.collider.gameObject.tag.Equals("EnemyCollider"))
        {
            EnemyMainTD enemy = raycastHit2D.collider.gameObject.GetComponentInParent<EnemyMainTD>();
            enemy.Hit(2, angleToShoot);
        }
        else if (raycastHit2D.collider.gameObject.tag.Equals("Obstacle"))
        {
            Obstacle obstacle = raycastHit2D.collider.gameObject.GetComponent<Obstacle>();
            obstacle.Hit(2);
        }
        else if (raycastHit2D.collider.gameObject.tag.Equals("ObstacleCollider"))
        {
            Obstacle obstacle = raycastHit2D.collider.gameObject.GetComponentInParent<Obstacle>();
            obstacle.Hit(2);
        }

        // The impact effect is spawned by name from the same pool, at the exact hit point.
        PathologicalGames.PoolManager.Pools["PathLogical"].Spawn(((GameObject)Resources.Load("MSShootImpact")).transform, raycastHit2D.point, Quaternion.identity);
        if (PhotonNetwork.offlineMode)
        {
            // The end point is the hit point shifted in y by posY, so a hit by an offset ray is
            // drawn back at the height of the centre ray.
            InstantiateBulletLaserImage((int)weaponType, bulletName, angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y, raycastHit2D.point.x, raycastHit2D.point.y + posY);
        }
        else
        {
            // The jittered angle and both endpoints are computed here once and sent, so every
            // client draws the same line.
            photonView.RPC("InstantiateBulletLaserImage", PhotonTargets.All, (int)weaponType, bulletName, angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.position.x, weaponHead.position.y, raycastHit2D.point.x, raycastHit2D.point.y + posY);
        }
    }

    /// <summary>
    /// Casts one ray from startPos along the weapon's facing, then applies 2 damage to whatever it
    /// hit eight times, 0.1 s apart: 16 in all over about 0.8 s. The ray is not cast again, so the
    /// same target takes every tick.
    /// </summary>
    IEnumerator RayCastCoroutine(Vector2 startPos)
    {
        // The result goes into the shared raycastHit2DZero field, which a laser shot during the
        // loop would overwrite.
        raycastHit2DZero = Physics2D.Raycast(startPos, transform.right, 200f, mask);
        for(int i = 0; i < 8; i++)
        {
            // The same tag rules as RayCastAndInstantiateBullet, but no impact effect or line is
            // spawned.
            if (raycastHit2DZero.collider.gameObject.tag.Equals("EnemyLive") || raycastHit2DZero.collider.gameObject.tag.Equals("EnemyLiveBoss"))
            {
                EnemyMainTD enemy = raycastHit2DZero.collider.gameObject.GetComponent<EnemyMainTD>();
                enemy.Hit(2, angleToShoot);
            }
            else if (raycastHit2DZero.collider.gameObject.tag.Equals("EnemyCollider"))
            {
                EnemyMainTD enemy = raycastHit2DZero.collider.gameObject.GetComponentInParent<EnemyMainTD>();
                enemy.Hit(2, angleToShoot);
            }
            else if (raycastHit2DZero.collider.gameObject.tag.Equals("Obstacle"))
            {
                Obstacle obstacle = raycastHit2DZero.collider.gameObject.GetComponent<Obstacle>();
                obstacle.Hit(2);
            }
            else if (raycastHit2DZero.collider.gameObject.tag.Equals("ObstacleCollider"))
            {
                Obstacle obstacle = raycastHit2DZero.collider.gameObject.GetComponentInParent<Obstacle>();
                obstacle.Hit(2);
            }
            // Waits 0.1 s after each tick, including the last.
            yield return new WaitForSeconds(0.1f);
        }
    }
}
