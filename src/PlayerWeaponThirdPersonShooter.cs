/*
 * Runs one player's held weapon in a networked Unity game. It keeps up to two weapon slots with
 * their ammo, sets sprites, offsets and fire rate when the weapon type changes, and turns an
 * attack into pooled projectiles, laser raycasts or melee swings. Most state changes go through a
 * pair of methods: a public entry either calls the PunRPC body directly in offline mode, or, on
 * the owning client only, sends it as a Photon RPC so every client applies the same change. Attack
 * sets a cooldown that Update counts down on the owner, and spends ammo through CurrentAmmo, which
 * keeps the currentAmmo field and the active slot in listWeapons in step. Projectiles and laser
 * lines are spawned on every client through InstantiateBullet and InstantiateBulletLaserImage,
 * while laser damage is applied in RayCastAndInstantiateBullet on the client running Attack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class PlayerWeaponThirdPersonShooter : PlayerWeaponMain {
	/// <summary>
	/// Index of the active slot in listWeapons; the shown code only ever sets it to 0 or 1. The
	/// CurrentAmmo setter writes into this slot, so it must point at an existing entry before ammo
	/// is changed.
	/// </summary>
	public int currentWeaponIndex;
	public string weaponName;

	public int currentAmmo;

	/// <summary>
	/// Holds at most two slots, filled in order by PickupWeapon. ChangeWeaponPunRPC switches
	/// between them, and ReleaseWeapon acts only when both are filled. Each entry stores its weapon
	/// type as the int code used by ChangeWeaponTypePunRPC and GetWeaponType.
	/// </summary>
	public List<Weapon> listWeapons = new List<Weapon>();

	/// <summary>
	/// Muzzle point: every projectile and laser ray starts at its world position.
	/// ChangeWeaponTypePunRPC moves it per weapon: 1.26 along local x for most types, 0.9 for the
	/// two lasers.
	/// </summary>
	public Transform weaponHead;
	public SpriteRenderer weaponSprite;
	/// <summary>
	/// Enabled by the fire RPCs and hidden again by Update once elapsedTimeMuzzleFlash has run out.
	/// </summary>
	public SpriteRenderer muzzleFlash;
	 
	/// <summary>
	/// Rotated and moved every frame by Update, either to mirror the gun sprite or to set the melee
	/// pose. The weapon's own transform carries the aim rotation, so this child only adds the flip
	/// or pose on top.
	/// </summary>
	public GameObject weaponSpriteGO;

	/// <summary>
	/// Optional object shown briefly after Start, and kept active only by the code-18 case of
	/// ChangeWeaponTypePunRPC. Most methods null-check it, but Update's gun branch calls GetActive
	/// on it directly, so that branch needs it assigned.
	/// </summary>
	public GameObject playerWeaponLineRenderer;

	/// <summary>
	/// Found in the parents at Start. It supplies the aim angle each frame, the driving check in
	/// Attack, knockback and the position for ammo bubbles, and it is handed to every spawned
	/// bullet.
	/// </summary>
	private PlayerControllerThirdPersonShooter playerControllerThirdPersonShooter;
	/// <summary>
	/// Seconds left before Update hides the muzzle flash. InstantiateBullet resets it to 0.05 for
	/// projectiles, and InstantiateBulletLaserImage resets it to 0.12 for laser lines.
	/// </summary>
	private float elapsedTimeMuzzleFlash = 0.05f;

	/// <summary>
	/// Seconds until the next attack is allowed. Attack sets it, and Update lowers it by
	/// Time.deltaTime only on the owning client.
	/// </summary>
	private float shootCooldown;
	/// <summary>
	/// Base cooldown in seconds, replaced by ChangeWeaponTypePunRPC for each weapon type. Attack
	/// subtracts a per-weapon bonus from it when the faster-attack pickup is active.
	/// </summary>
	public float shootingRate = 0.4f;
	/// <summary>
	/// Half-width in degrees of the random spread added to the aim angle. Most Attack cases
	/// overwrite it before firing; the melee cases use whatever value it last held, 8 if nothing
	/// has changed it.
	/// </summary>
	private float inacuracy = 8f;

	/// <summary>
	/// Set by ChangeWeaponTypePunRPC. When true, Update uses the melee pose, InstantiateBullet
	/// skips the muzzle flash and Attack uses the reverse knockback with 800 instead of 500.
	/// </summary>
	public bool isColdWeapon;
	public bool isAutomatic;
	public bool isRechargeable;
	public bool isAtacking;
	public bool handWeaponUp;

	public float angleToShoot;
	public float angleToShootX;
	public float angleToShootY;

	/// <summary>
	/// Layer mask for the laser raycasts. Each 1 &lt;&lt; n sets bit n, the ORs collect layers 8,
	/// 10, 11, 12, 14, 15, 16 and 19, and ~ inverts the set, so rays hit every layer except those
	/// eight.
	/// </summary>
	private int mask = ~((1 << 8) | (1 << 10) | (1 << 11) | (1 << 12) | (1 << 14) | (1 << 15) | (1 << 16) | (1 << 19));
	
	/// <summary>
	/// Kept as fields so Attack's laser cases and RayCastCoroutine reuse the same storage. Each
	/// laser shot overwrites all three before reading any of them.
	/// </summary>
	private RaycastHit2D raycastHit2DZero = new RaycastHit2D();
	private RaycastHit2D raycastHit2DOne = new RaycastHit2D();
	private RaycastHit2D raycastHit2DTwo = new RaycastHit2D();
	
	/// <summary>
	/// A value type: reading an entry from listWeapons yields a copy, so a change only sticks after
	/// the copy is written back into the list, as CurrentAmmo and the int PickupWeapon do.
	/// </summary>
	public struct Weapon
	{
		public int weaponType;
		public int ammoAmount;
		
		public Weapon(int wType, int aAmount)
		{
			weaponType = wType;
			ammoAmount = aAmount;
		}
	}

	/// <summary>
	/// Reading returns the field only. Writing updates the field and the active slot's ammoAmount,
	/// so each slot keeps its own ammo across weapon switches. The setter needs an entry at
	/// currentWeaponIndex, otherwise the List indexer throws.
	/// </summary>
	public int CurrentAmmo {
		get {
			return currentAmmo;
		}
		set {
			currentAmmo = value;
			// Copy, change, write back: assigning weapon.ammoAmount alone would change only the
			// local copy of the struct.
			Weapon weapon = listWeapons [currentWeaponIndex];
			weapon.ammoAmount = value;
			listWeapons [currentWeaponIndex] = weapon;
		}
	}

	/// <summary>
	/// Reads the stored ammo of any slot, active or not. The parameter hides the field of the same
	/// name, so the list is indexed by the argument.
	/// </summary>
	public int GetAmmoAmount (int currentWeaponIndex)
	{
		return listWeapons [currentWeaponIndex].ammoAmount;
	}

	void Start ()
	{
		// Must run before Attack or the owner part of Update, which both dereference this
		// reference.
		playerControllerThirdPersonShooter = GetComponentInParent<PlayerControllerThirdPersonShooter> ();
		// The line object is switched on here and off 0.1 seconds later through Invoke. Invoke
		// finds SetActiveLineRenderer by its string name, so renaming that method stops the
		// switch-off without a compile error.
		if (playerWeaponLineRenderer != null) {
			playerWeaponLineRenderer.SetActive (true);
		}
		Invoke ("SetActiveLineRenderer", 0.1f);
	}

	/// <summary>
	/// Target of the delayed Invoke in Start; it hides the line object if one is assigned.
	/// </summary>
	public void SetActiveLineRenderer ()
	{
		if (playerWeaponLineRenderer != null) {
			playerWeaponLineRenderer.SetActive (false);
		}
	}

	void Update ()
	{
		// Counts the flash timer down every frame on every client. It can go below zero, which
		// simply keeps the flash hidden until a fire RPC resets it.
		elapsedTimeMuzzleFlash -= Time.deltaTime;
		if (elapsedTimeMuzzleFlash <= 0) {
			muzzleFlash.enabled = false;
		}

		// The visual pose is set before the ownership check below, so remote copies of the player
		// also mirror their gun or swing their melee weapon.
		if (isColdWeapon) {
			// InstantiateBullet flips handWeaponUp on each melee swing, so successive swings
			// alternate between two poses: z rotation 119 at y +0.2, or the same mirrored by a
			// 180-degree X rotation at y -0.2.
			if (handWeaponUp) {
				weaponSpriteGO.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 119f));
				weaponSpriteGO.transform.localPosition = new Vector2 (-0.1f, 0.2f);
			} else {
				weaponSpriteGO.transform.localRotation = Quaternion.Euler (new Vector3 (-180f, 0f, 119f));
				weaponSpriteGO.transform.localPosition = new Vector2 (-0.1f, -0.2f);
			}
		} else {
			// localEulerAngles.z lies in 0 to 360, and values strictly between 90 and 270 mean the
			// weapon points into the left half. There the sprite is turned 180 degrees about X so
			// it stays upright. Example: aiming at 180 flips it; 45 and 300 (that is -60) do not.
			if (transform.localEulerAngles.z > 90 && transform.localEulerAngles.z < 270) {
				weaponSpriteGO.transform.localRotation = Quaternion.Euler (new Vector3 (180f, 0f, 0f));
				if (playerWeaponLineRenderer.GetActive ()) {
					playerWeaponLineRenderer.transform.localRotation = Quaternion.Euler (new Vector3 (180f, 0f, 0f));
				}
			} else {
				weaponSpriteGO.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
				if (playerWeaponLineRenderer.GetActive ()) {
					playerWeaponLineRenderer.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
				}
			}
		}

		// Only the owner runs the code below, which sets the aim rotation and runs down the
		// cooldown.
		if (!photonView.isMine) {
			return;
		}

		// The aim angle comes from the parent controller each frame. transform.right, the
		// direction of the laser rays, follows from this rotation.
		transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, playerControllerThirdPersonShooter.angleToShoot));

		// The cooldown only decreases while positive, so it stops slightly at or below zero, which
		// CanAttack treats as ready.
		if (shootCooldown > 0) {
			shootCooldown -= Time.deltaTime;
		}
	}

	/// <summary>
	/// True once the cooldown set by the last attack has run out; Attack checks it before firing.
	/// </summary>
	public bool CanAttack {
		get {
			return shootCooldown <= 0f;
		}
	}
	
	/// <summary>
	/// Fires numTotalShoots projectiles one after another and waits delay seconds after each.
	/// Offline it calls InstantiateBullet directly; online it sends an unbuffered RPC to all
	/// clients. The int parameter inacuracy hides the field, so Random.Range uses the int overload,
	/// whose upper bound is exclusive: for the shotgun's 25, each offset is a whole number from -25
	/// to 24.
	/// </summary>
	IEnumerator LoopDelayInstantiateBullet(int weaponType, string bulletName, float delay, int inacuracy, int numTotalShoots)
	{
		//MultiPLayer or SinglePlayer
		if (PhotonNetwork.offlineMode) {
			// The aim is read from the angleToShoot field, not from Attack's parameter, and
			// weaponHead is read again on every shot, so later pellets follow the weapon. Each
			// WaitForSeconds resumes on a later frame, so the seven shotgun pellets are spread
			// over at least seven frames.
			for (int i=0; i <numTotalShoots; i++) {
			InstantiateBullet (weaponType, bulletName, angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
				yield return new WaitForSeconds (delay);
			}
		} else {
			for (int i=0; i <numTotalShoots; i++) {
				photonView.RPC ("InstantiateBullet", PhotonTargets.All, weaponType, bulletName, angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
			yield return new WaitForSeconds (delay);
			}
		}
	}

	/// <summary>
	/// Drops the active weapon only when both slots are filled; with fewer slots it does nothing.
	/// Offline it runs the RPC body directly. Online only the owner sends it, buffered via the
	/// server, so players who join later replay it.
	/// </summary>
	public void ReleaseWeapon (Vector3 positionToRelease, float angle)
	{
		// The positionToRelease and angle arguments are not read in this body.
		if (listWeapons.Count == 2) {

			//MultiPLayer or SinglePlayer
			if (PhotonNetwork.offlineMode) {
				ReleaseWeaponRpc ();
			} else if (photonView.isMine) {
				photonView.RPC ("ReleaseWeaponRpc", PhotonTargets.AllBufferedViaServer);
			}
		}
	}

	/// <summary>
	/// Spawns a network scene object for the current weapon type and copies the current ammo and
	/// type into its PickupWeapon component. listWeapons and the held weapon stay as they are. A
	/// Disarmed type, or a null result from the instantiate call, skips the pickup setup.
	/// </summary>
	[PunRPC]
	public void ReleaseWeaponRpc ()
	{
		GameObject dropedWeapon = null;
		if (weaponType != WeaponType.Disarmed) {
			// weaponType.ToString() gives the enum member name, so a prefab with exactly that name
			// must be available to Photon's instantiate.
			dropedWeapon = PhotonNetwork.InstantiateSceneObject (weaponType.ToString (), transform.position, Quaternion.identity, 0, null);
		}
		
		if (dropedWeapon != null) {
			PickupWeapon pickupWeapon = dropedWeapon.GetComponent<PickupWeapon> ();
			if (pickupWeapon != null) {
				// Copies currentAmmo, so the dropped pickup carries the ammo left in the active
				// slot.
				pickupWeapon.currentAmmoAmount = this.currentAmmo;
				pickupWeapon.weaponType = this.weaponType;
				pickupWeapon.KnockBackReversi (dropedWeapon, 0, 0);
			}
		}
	}

	/// <summary>
	/// When fewer than two slots are filled, adds the weapon as a new slot and makes it active.
	/// With two filled, no slot is added, and the int overload below overwrites the active slot.
	/// The int overload then runs on every client: directly offline, or as a buffered RPC sent only
	/// by the owner. Example: with an empty list and a pickup of 40 ammo, slot 0 becomes (type, 40)
	/// at index 0; the RPC writes the same values into slot 0 again and applies the type.
	/// </summary>
	public void PickupWeapon (WeaponType weaponType, int ammoAmount, int playSound, int showSpeechBubble)
	{
		Debug.Log ("PickupWeapon");
		//Pickup a LessPri Weapon
		if (listWeapons.Count <= 2) {
			//First Weapon
			if (listWeapons.Count == 0) {
				currentWeaponIndex = 0;
				listWeapons.Add (new Weapon ((int)weaponType, ammoAmount));
			}
				//Second Weapon
			else if (listWeapons.Count == 1) {
				currentWeaponIndex = 1;
				listWeapons.Add (new Weapon ((int)weaponType, ammoAmount));
			}

			//MultiPLayer or SinglePlayer
			if (PhotonNetwork.offlineMode) {
				// Calls the int overload, the PunRPC body, so offline play follows the same path
				// as an online client.
				PickupWeapon ((int)weaponType, ammoAmount, playSound, showSpeechBubble);
			} else if (photonView.isMine) {
				// The arguments are sent as ints so they match the parameters of the PunRPC
				// overload.
				photonView.RPC ("PickupWeapon", PhotonTargets.AllBufferedViaServer, (int)weaponType, ammoAmount, playSound, showSpeechBubble);
			}
		}
	}

	/// <summary>
	/// Swaps the active slot on every client: offline by a direct call, online by a buffered RPC
	/// that only the owner sends. Each switch adds another buffered call, and players who join
	/// later replay them in order.
	/// </summary>
	public void ChangeWeapon ()
	{
		//MultiPLayer or SinglePlayer
		if (PhotonNetwork.offlineMode) {
			ChangeWeaponPunRPC ();
		} else if (photonView.isMine) {
			photonView.RPC ("ChangeWeaponPunRPC", PhotonTargets.AllBufferedViaServer);
		}
	}


	[PunRPC]
	public void ChangeWeaponPunRPC ()
	{
		
		// With a single slot nothing happens. Example with two slots: index 0 becomes 1, and slot
		// 1's type and ammo are applied. Because this passes playSound 1 and showSpeechBubble 0,
		// the pickup sound plays without a bubble.
		if (listWeapons.Count > 1) {
			if (currentWeaponIndex == 0) {
				currentWeaponIndex = 1;
			} else {
				currentWeaponIndex = 0;
			}

			Weapon weapon = listWeapons [currentWeaponIndex];
			// ChangeWeaponType sends its own RPC only from the owner. On other clients this call
			// does nothing, because isMine is false and offline mode is off; they apply the type
			// when the owner's follow-up RPC arrives.
			ChangeWeaponType (weapon.weaponType, weapon.ammoAmount, 1, 0);
		}
	}

	/// <summary>
	/// Routes a type change to ChangeWeaponTypePunRPC: directly in offline mode, or as a buffered
	/// RPC from the owner. On a non-owning client online it has no effect.
	/// </summary>
	public void ChangeWeaponType (int weaponType, int ammoAmount, int playSound, int showSpeechBubble)
	{
		//MultiPLayer or SinglePlayer
		if (PhotonNetwork.offlineMode) {
			ChangeWeaponTypePunRPC (weaponType, ammoAmount, playSound, showSpeechBubble);
		} else if (photonView.isMine) {
			photonView.RPC ("ChangeWeaponTypePunRPC", PhotonTargets.AllBufferedViaServer, weaponType, ammoAmount, playSound, showSpeechBubble);
		}
	}
	
	/// <summary>
	/// Same routing as the int overload. The enum is cast to int because the RPC body and the
	/// Weapon slots work with int codes.
	/// </summary>
	public void ChangeWeaponType (WeaponType weaponType, int ammoAmount, int playSound, int showSpeechBubble)
	{
		//MultiPLayer or SinglePlayer
		if (PhotonNetwork.offlineMode) {
			ChangeWeaponTypePunRPC ((int)weaponType, ammoAmount, playSound, showSpeechBubble);
		} else if (photonView.isMine) {
			photonView.RPC ("ChangeWeaponTypePunRPC", PhotonTargets.AllBufferedViaServer, (int)weaponType, ammoAmount, playSound, showSpeechBubble);
		}
	}

	/// <summary>
	/// Removes ammo through CurrentAmmo and clamps at zero, but only while ModManager's
	/// IsInfiniteAmmo is 0; any other value skips the change. Example: with 2 left the revolver
	/// takes 3, and 2 - 3 &lt; 0, so ammo becomes 0 rather than -1. With 10 left it becomes 7.
	/// </summary>
	public void DecreaseCurrentAmmo (int ammoAmmount)
	{
		//If is not using Infinite Ammo
		if (ModManager.Instance.IsInfiniteAmmo == 0) {
			if (CurrentAmmo - ammoAmmount < 0) {
				CurrentAmmo = 0;
			} else {
				CurrentAmmo -= ammoAmmount;
			}
		}
	}

	//If is mine send the info
	void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info)
	{
		SerializeState (stream, info);
	}

	/// <summary>
	/// The owner writes one value and the other clients read one value, in the same order. Any new
	/// field must be sent and received in matching order.
	/// </summary>
	void SerializeState (PhotonStream stream, PhotonMessageInfo info)
	{
		if (stream.isWriting) {
			stream.SendNext (currentAmmo);
		} else {
			// Assigns the field directly, bypassing CurrentAmmo, so the receiving client's
			// listWeapons slot does not get this value.
			currentAmmo = (int)stream.ReceiveNext ();
		}
	}

	/// <summary>
	/// Turns the int code carried in RPCs and Weapon slots back into a WeaponType, using the same
	/// int-to-type pairs as ChangeWeaponTypePunRPC. Codes without a case, such as 6, 9, 11, 12 or
	/// anything above 25, return Disarmed.
	/// </summary>
	public WeaponType GetWeaponType (int weaponType)
	{
		WeaponType tempWeaponType = WeaponType.Disarmed;
		switch (weaponType) {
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
			//-----------------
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
			//-----------------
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

	//Pickup Weapon using the Nexy Weapon Type
	public void PickupWeaponNoRPC (WeaponType weaponType, int ammoAmount, int playSound, int showSpeechBubble)
	{
		// Changes the held weapon type without adding or editing a slot. ChangeWeaponTypePunRPC
		// still writes the new ammo into the active slot through CurrentAmmo, but the slot's
		// stored type stays as it was. The type change reaches every client: directly offline, or
		// by buffered RPC from the owner online.
		Debug.Log ("PickupWeapon");
		//MultiPLayer or SinglePlayer
		if (PhotonNetwork.offlineMode) {
			ChangeWeaponTypePunRPC ((int)weaponType, ammoAmount, playSound, showSpeechBubble);
		} else if (photonView.isMine) {
			photonView.RPC ("ChangeWeaponTypePunRPC", PhotonTargets.AllBufferedViaServer, (int)weaponType, ammoAmount, playSound, showSpeechBubble);
		}
		
		// The sound and bubble below run only on this client and only when showSpeechBubble is 1;
		// the playSound argument is passed on to the RPC but not checked here. Types without a
		// case, such as Disarmed, do nothing.
		if (showSpeechBubble == 1) {
			switch (weaponType) {
			case WeaponType.MSPickupWeaponRevolver:
				AudioManager.Instance.PickupRevolver ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("REVOLVER", base.transform.position, true);
				break;
			case WeaponType.MSPickupWeaponMachineGun:
				AudioManager.Instance.PickupMachineGun ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MACHINE GUN", base.transform.position, true);
				break;
			case WeaponType.GBPickupWeaponBazooka:
				AudioManager.Instance.PickupBazooka ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("BAZOOKA", base.transform.position, true);
				break;
			case WeaponType.MSPickupWeaponBouncingBall:
				AudioManager.Instance.PickupBazooka ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("DEATH DISCO", base.transform.position, true);
				break;
			case WeaponType.MSPickupWeaponMachineGunTwo:
				AudioManager.Instance.PickupMachineGun ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MACHINE GUN", base.transform.position, true);
				break;
			case WeaponType.MSPickupWeaponShotGun:
				AudioManager.Instance.PickupMachineGun ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("SHOT GUN", base.transform.position, true);
				break;
			case WeaponType.MSPickupWeaponAssaultRiffle:
				AudioManager.Instance.PickupMachineGun ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("ASSAULT RIFFLE", base.transform.position, true);
				break;
			case WeaponType.MSPickupWeaponGranadeLauncher:
				AudioManager.Instance.PickupMachineGun ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("GRANADE LAUNCHER", base.transform.position, true);
				break;
			case WeaponType.GBPickupWeaponRevolverTwo:
				AudioManager.Instance.PickupRevolver ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("REVOLVER", base.transform.position, true);
				break;
			case WeaponType.GBPickupWeaponArrowBow:
				AudioManager.Instance.PickupRevolver ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("ARROW BOW", base.transform.position, true);
				break;
			case WeaponType.GBPickupWeaponAxe:
				AudioManager.Instance.PickupAxe ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("AXE", base.transform.position, true);
				break;
			case WeaponType.GBPickupWeaponDevilFork:
				AudioManager.Instance.PickupAxe ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("DEVIL FORK", base.transform.position, true);
				break;
			
			case WeaponType.MSPickupWeaponMaceOne:
				AudioManager.Instance.PickupAxe ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MACE", base.transform.position, true);
				break;
				//-----------------
			case WeaponType.HSPickupWeaponRifle:
				AudioManager.Instance.PickupRevolver ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("RIFFLE", base.transform.position, true);
				break;
			case WeaponType.HSPickupWeaponRiffleReflect:
				AudioManager.Instance.PickupRevolver ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("RIFFLE REFLECT", base.transform.position, true);
				break;
			case WeaponType.HSPickupWeaponRevolverReflect:
				AudioManager.Instance.PickupRevolver ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("REVOLVER REFLECT", base.transform.position, true);
				break;
			case WeaponType.HSPickupWeaponLaserOne:
				AudioManager.Instance.PickupRevolver ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("LASER", base.transform.position, true);
				break;
				//-----------------
			case WeaponType.USPickupWeaponSwordOne:
				AudioManager.Instance.PickupAxe ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("IRON SWORD", base.transform.position, true);
				break;
			case WeaponType.USPickupWeaponMagicWandOne:
				AudioManager.Instance.AxeSwosh ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAGIC WAND", base.transform.position, true);
				break;
			case WeaponType.GBPickupWeaponLaserOne:
				AudioManager.Instance.PickupRevolver ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("LASER", base.transform.position, true);
				break;
			case WeaponType.USPickupWeaponMagicWandRose:
				AudioManager.Instance.AxeSwosh ();
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("CAT MAGIC WAND", base.transform.position, true);
				break;
			}
		}
	}
	
	/// <summary>
	/// Runs on every client. It overwrites whatever slot currentWeaponIndex points at; other
	/// clients first add the slot that the sender added.
	/// </summary>
	[PunRPC]
	public void PickupWeapon (int weaponType, int ammoAmount, int playSound, int showSpeechBubble)
	{
		// On the owner, the enum overload has already added the slot, so only remote clients add
		// it here. The Count < 2 guard stops a third slot. Example: a remote copy with one slot
		// receives a pickup, so its index becomes 1 and a second slot is appended.
		if (!photonView.isMine && listWeapons.Count < 2) {
			currentWeaponIndex = listWeapons.Count;
			listWeapons.Add (new Weapon (weaponType, ammoAmount));
		}
		//Look for first Weapon Type, dont change current weapon
		Weapon weapon = listWeapons [currentWeaponIndex];
		// Copy, change and write back the struct; the struct note above explains why.
		weapon.weaponType = weaponType;
		weapon.ammoAmount = ammoAmount;
		listWeapons [currentWeaponIndex] = weapon;

		// Applying the type also sets CurrentAmmo, which writes the same ammo into this slot
		// again.
		ChangeWeaponTypePunRPC (weaponType, ammoAmount, playSound, showSpeechBubble);
	}

	/// <summary>
	/// Adds an ammo pickup to the active weapon. Each type has its own amount per pickup,
	/// multiplied by pickupAmmoMultiplayer, and its own cap. Reaching or passing the cap sets ammo
	/// to exactly the cap and shows MAX AMMO; otherwise the amount is added and shown as +N AMMO.
	/// Example for the revolver (40 per pickup, cap 250): 100 ammo with multiplier 2 gives 180 and
	/// +80 AMMO; 230 with multiplier 1 gives 270 &gt;= 250, so 250 and MAX AMMO. Axe, mace, sword
	/// and Disarmed leave ammo unchanged.
	/// </summary>
	public void OnPickupAmmoIncreaseCurrentAmmo (int pickupAmmoMultiplayer)
	{
		switch (weaponType) {
				
		case WeaponType.MSPickupWeaponRevolver:
			if (CurrentAmmo + (40 * pickupAmmoMultiplayer)
				>= 250) {
					CurrentAmmo =  250;
					SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
				} else {
					CurrentAmmo = CurrentAmmo + (40 * pickupAmmoMultiplayer);
					SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (40 * pickupAmmoMultiplayer) + 
																  " AMMO", base.transform.position, true);
				}
			break;
		// 40 per pickup, cap 150: 120 + 40 = 160 clamps to 150.
		case WeaponType.GBPickupWeaponBazooka:
			if (CurrentAmmo + (40 * pickupAmmoMultiplayer)
				>= 150) {
				CurrentAmmo = 150;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (40 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (40 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			break;
		case WeaponType.MSPickupWeaponBouncingBall:
			if (CurrentAmmo + (40 * pickupAmmoMultiplayer)
				>= 250) {
				CurrentAmmo = 250;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (40 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (40 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			break;
			
		// 40 per pickup, cap 150, the same as the bazooka.
		case WeaponType.MSPickupWeaponMachineGun:
			if (CurrentAmmo + (40 * pickupAmmoMultiplayer)
				>= 150) {
				CurrentAmmo = 150;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (40 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (40 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			
			break;
		// 120 per pickup, cap 400: 300 + 120 = 420 clamps to 400.
		case WeaponType.MSPickupWeaponMachineGunTwo:
			if (CurrentAmmo + (120 * pickupAmmoMultiplayer)
				>= 400) {
				CurrentAmmo = 400;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (120 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (120 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			break;
		// 75 per pickup, cap 300: 200 + 75 gives 275 and +75 AMMO.
		case WeaponType.MSPickupWeaponShotGun:
			if (CurrentAmmo + (75 * pickupAmmoMultiplayer)
				>= 300) {
				CurrentAmmo = 300;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (75 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (75 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			break;
		// 40 per pickup, but a higher cap of 300.
		case WeaponType.MSPickupWeaponAssaultRiffle:
			if (CurrentAmmo + (40 * pickupAmmoMultiplayer)
				>= 300) {
				CurrentAmmo = 300;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (40 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (40 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			break;
		// 40 per pickup, cap 150.
		case WeaponType.MSPickupWeaponGranadeLauncher:
			if (CurrentAmmo + (40 * pickupAmmoMultiplayer)
				>= 150) {
				CurrentAmmo = 150;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (40 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (40 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			break;
				
		case WeaponType.GBPickupWeaponRevolverTwo:
			if (CurrentAmmo + (40 * pickupAmmoMultiplayer)
				>= 250) {
				CurrentAmmo = 250;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (40 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (40 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			break;
		case WeaponType.GBPickupWeaponArrowBow:
			if (CurrentAmmo + (40 * pickupAmmoMultiplayer)
				>= 250) {
				CurrentAmmo = 250;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (40 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (40 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			break;
		// No ammo change and no bubble; Attack takes no ammo for this weapon.
		case WeaponType.GBPickupWeaponAxe:
			
			break;
		case WeaponType.GBPickupWeaponDevilFork:
			if (CurrentAmmo + (40 * pickupAmmoMultiplayer)
				>= 250) {
				CurrentAmmo = 250;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (40 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (40 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			break;
			
		// Like the axe, nothing changes.
		case WeaponType.MSPickupWeaponMaceOne:
			
			break;
			//-----------------
		case WeaponType.HSPickupWeaponRifle:
			if (CurrentAmmo + (40 * pickupAmmoMultiplayer)
				>= 250) {
				CurrentAmmo = 250;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (40 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (40 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			break;
		case WeaponType.HSPickupWeaponRiffleReflect:
			if (CurrentAmmo + (40 * pickupAmmoMultiplayer)
				>= 250) {
				CurrentAmmo = 250;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (40 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (40 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			break;
		case WeaponType.HSPickupWeaponRevolverReflect:
			if (CurrentAmmo + (40 * pickupAmmoMultiplayer)
				>= 250) {
				CurrentAmmo = 250;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (40 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (40 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			break;
		case WeaponType.HSPickupWeaponLaserOne:
			if (CurrentAmmo + (40 * pickupAmmoMultiplayer)
				>= 250) {
				CurrentAmmo = 250;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (40 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (40 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			break;
		case WeaponType.GBPickupWeaponLaserOne:
			if (CurrentAmmo + (40 * pickupAmmoMultiplayer)
				>= 250) {
				CurrentAmmo = 250;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (40 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (40 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			break;
				//-----------------
			case WeaponType.USPickupWeaponSwordOne:
			
			// The sword also leaves ammo unchanged.
			break;
		// Half the usual amount, 20 per pickup, cap 250: 240 + 20 = 260 clamps to 250.
		case WeaponType.USPickupWeaponMagicWandOne:
			if (CurrentAmmo + (20 * pickupAmmoMultiplayer)
			    >= 250) {
				CurrentAmmo =  250;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (20 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (20 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			break;
		case WeaponType.USPickupWeaponMagicWandRose:
			if (CurrentAmmo + (20 * pickupAmmoMultiplayer)
			    >= 250) {
				CurrentAmmo =  250;
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAX AMMO", base.transform.position, true);
			} else {
				CurrentAmmo = CurrentAmmo + (20 * pickupAmmoMultiplayer);
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("+" + (20 * pickupAmmoMultiplayer) + 
															  " AMMO", base.transform.position, true);
			}
			break;
				
		}
	}

	/// <summary>
	/// Fires the current weapon once if the cooldown has expired, ammo is above zero and the player
	/// is not driving. Each case sets the spread (tighter with the better-accuracy pickup) and the
	/// cooldown (shootingRate, shortened with the faster-attack pickup). It then spawns
	/// projectiles, directly offline or through unbuffered RPCs to all clients, shakes the camera
	/// and takes ammo. The parameter angleToShoot hides the field of that name, but the coroutine
	/// and raycast helpers this method starts read the field.
	/// </summary>
	public void Attack (float angleToShoot)
	{
		// When this check fails, no cooldown is set and nothing fires, but the ammo warnings at
		// the end still run.
		if (CanAttack && CurrentAmmo > 0 && !playerControllerThirdPersonShooter.isDrivingVehicle) {
			switch (weaponType) {

//1
			case WeaponType.MSPickupWeaponRevolver:
				// The better-accuracy pickup narrows the spread from 8 to 5 degrees on each side.
				if (PickupItemManager.Instance.betterAccuracy) {
					inacuracy = 5f;
				} else {
					inacuracy = 8f;
				}
				if (PickupItemManager.Instance.fasterAttack) {
					// Example: the revolver's shootingRate of 0.5 gives a 0.4-second cooldown with
					// the bonus.
					shootCooldown = shootingRate - 0.1f;
				} else {
					shootCooldown = shootingRate;
				}
				//MultiPLayer or SinglePlayer
				if (PhotonNetwork.offlineMode) {
					// Three bullets fanned around the aim at offsets of -45, 0 and +45 degrees;
					// the volley costs three ammo.
					InstantiateBullet ((int)weaponType, "MSBulletRevolverLevelOne",
					angleToShoot + Random.Range (-inacuracy, inacuracy) - 45, weaponHead.transform.position.x, weaponHead.transform.position.y);

					InstantiateBullet ((int)weaponType, "MSBulletRevolverLevelOne",
					angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);

					InstantiateBullet ((int)weaponType, "MSBulletRevolverLevelOne",
					angleToShoot + Random.Range (-inacuracy, inacuracy) + 45, weaponHead.transform.position.x, weaponHead.transform.position.y);
				} else {
					// PhotonTargets.All runs InstantiateBullet on every client, this one included,
					// and is unbuffered, so players who join later do not replay old shots.
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "MSBulletRevolverLevelOne",
									angleToShoot - 45, weaponHead.transform.position.x, weaponHead.transform.position.y);
					
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "MSBulletRevolverLevelOne",
									angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
					
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "MSBulletRevolverLevelOne",
									angleToShoot + 45, weaponHead.transform.position.x, weaponHead.transform.position.y);
				}
				
				CameraFollowMain.Instance.ShakeCameraBullet (CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
				DecreaseCurrentAmmo (3);
				break;
//2.-------------
			case WeaponType.MSPickupWeaponMachineGun:
				if (PickupItemManager.Instance.betterAccuracy) {
					inacuracy = 5f;
				} else {
					inacuracy = 8f;
				}
				if (PickupItemManager.Instance.fasterAttack) {
					// This weapon's shootingRate is 1, so the faster-attack bonus gives 0.7
					// seconds.
					shootCooldown = shootingRate - 0.3f;
				} else {
					shootCooldown = shootingRate;
				}
				//MultiPLayer or SinglePlayer
				if (PhotonNetwork.offlineMode) {
					// Random.Range with float arguments includes both ends, so the offset lies
					// anywhere from -8 to 8, or -5 to 5 with better accuracy.
					InstantiateBullet ((int)weaponType, "MSBulletMachineGunLevelOne",
					angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
				} else {
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "MSBulletMachineGunLevelOne",
									angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
				}
				
				
				CameraFollowMain.Instance.ShakeCameraBullet (CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
				DecreaseCurrentAmmo (1);
				break;
//3.--------------
			case WeaponType.GBPickupWeaponBazooka:
				if (PickupItemManager.Instance.betterAccuracy) {
					inacuracy = 5f;
				} else {
					inacuracy = 8f;
				}
				if (PickupItemManager.Instance.fasterAttack) {
					// shootingRate 1.4 minus 0.4 gives a 1.0-second cooldown.
					shootCooldown = shootingRate - 0.4f;
				} else {
					shootCooldown = shootingRate;
				}
				//MultiPLayer or SinglePlayer
				if (PhotonNetwork.offlineMode) {
					InstantiateBullet ((int)weaponType, "GBBulletBazooka",
					angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
				} else {
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletBazooka",
									angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
				}
				
				CameraFollowMain.Instance.ShakeCameraBullet (CameraFollowMain.ShakeAmountType.ShakeAmountBulletBazooka);
				DecreaseCurrentAmmo (1);
				break;
//4.----------------
			case WeaponType.MSPickupWeaponBouncingBall:
				if (PickupItemManager.Instance.betterAccuracy) {
					inacuracy = 5f;
				} else {
					inacuracy = 8f;
				}
				if (PickupItemManager.Instance.fasterAttack) {
					shootCooldown = shootingRate - 0.3f;
				} else {
					shootCooldown = shootingRate;
				}
				//MultiPLayer or SinglePlayer
				if (PhotonNetwork.offlineMode) {
					InstantiateBullet ((int)weaponType, "MSBulletBouncingBallLevelOne",
					angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
				} else {
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "MSBulletBouncingBallLevelOne",
									angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
				}
				
				CameraFollowMain.Instance.ShakeCameraBullet (CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
				DecreaseCurrentAmmo (1);
				break;
//5.------------------
			case WeaponType.MSPickupWeaponMachineGunTwo:
				// A wider spread than the other guns: 12 degrees, or 9 with better accuracy. With
				// shootingRate 0.4, faster attack gives 0.2 seconds.
				if (PickupItemManager.Instance.betterAccuracy) {
					inacuracy = 9f;
				} else {
					inacuracy = 12f;
				}
				if (PickupItemManager.Instance.fasterAttack) {
					shootCooldown = shootingRate - 0.2f;
				} else {
					shootCooldown = shootingRate;
				}
				//MultiPLayer or SinglePlayer
				if (PhotonNetwork.offlineMode) {
					InstantiateBullet ((int)weaponType, "MSBulletMachineGunTwoLevelOne",
					angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
				} else {
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "MSBulletMachineGunTwoLevelOne",
									angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
				}
				
				CameraFollowMain.Instance.ShakeCameraBullet (CameraFollowMain.ShakeAmountType.ShakeAmountBulletMachineGun);
				DecreaseCurrentAmmo (1);
				break;
//6.--------------------
			case WeaponType.MSPickupWeaponShotGun:
				if (PickupItemManager.Instance.betterAccuracy) {
					inacuracy = 3f;
				} else {
					inacuracy = 6f;
				}
				if (PickupItemManager.Instance.fasterAttack) {
					shootCooldown = shootingRate - 0.3f;
				} else {
					shootCooldown = shootingRate;
				}
					
				// The coroutine fires seven pellets with its own integer spread of 25, so the
				// inacuracy just set does not reach them. The seven ammo are taken right away,
				// while most pellets are still waiting in the coroutine.
				StartCoroutine (LoopDelayInstantiateBullet ((int)weaponType, "MSBulletShotGun",
				                                            0.01f, 25, 7));
					
				CameraFollowMain.Instance.ShakeCameraBullet (CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
				DecreaseCurrentAmmo (7);
				break;
//7.-------------------
			case WeaponType.MSPickupWeaponAssaultRiffle:
				if (PickupItemManager.Instance.betterAccuracy) {
					inacuracy = 5f;
				} else {
					inacuracy = 8f;
				}
				if (PickupItemManager.Instance.fasterAttack) {
					shootCooldown = shootingRate - 0.3f;
				} else {
					shootCooldown = shootingRate;
				}
					
				// A three-round burst 0.08 seconds apart with integer offsets from -8 to 7; it
				// costs three ammo.
				StartCoroutine (LoopDelayInstantiateBullet ((int)weaponType, "MSBulletAssaultRiffle",
				                                            0.08f, 8, 3));
					
				CameraFollowMain.Instance.ShakeCameraBullet (CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
				DecreaseCurrentAmmo (3);
				break;
//10.---------------------
			case WeaponType.MSPickupWeaponGranadeLauncher:
				// The tightest gun spread, 4 degrees or 1 with better accuracy. shootingRate 1.2
				// minus 0.4 gives 0.8 seconds.
				if (PickupItemManager.Instance.betterAccuracy) {
					inacuracy = 1f;
				} else {
					inacuracy = 4f;
				}
				if (PickupItemManager.Instance.fasterAttack) {
					shootCooldown = shootingRate - 0.4f;
				} else {
					shootCooldown = shootingRate;
				}
				//MultiPLayer or SinglePlayer
				if (PhotonNetwork.offlineMode) {
					InstantiateBullet ((int)weaponType, "MSBulletGranadeLauncher",
					angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
				} else {
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "MSBulletGranadeLauncher",
									angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
				}
				
				CameraFollowMain.Instance.ShakeCameraBullet (CameraFollowMain.ShakeAmountType.ShakeAmountBulletBazooka);
				DecreaseCurrentAmmo (1);
				break;
//13.-----------------_
			case WeaponType.GBPickupWeaponRevolverTwo:
				if (PickupItemManager.Instance.betterAccuracy) {
					inacuracy = 5f;
				} else {
					inacuracy = 8f;
				}
				if (PickupItemManager.Instance.fasterAttack) {
					shootCooldown = shootingRate - 0.2f;
				} else {
					shootCooldown = shootingRate;
				}
				//MultiPLayer or SinglePlayer
				if (PhotonNetwork.offlineMode) {
					InstantiateBullet ((int)weaponType, "GBBulletRevolverTwo",
					angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
				} else {
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletRevolverTwo",
									angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
				}
				
				CameraFollowMain.Instance.ShakeCameraBullet (CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
				DecreaseCurrentAmmo (1);
				break;
//14.-------------------
			case WeaponType.GBPickupWeaponArrowBow:
				if (PickupItemManager.Instance.betterAccuracy) {
					inacuracy = 5f;
				} else {
					inacuracy = 8f;
				}
				if (PickupItemManager.Instance.fasterAttack) {
					shootCooldown = shootingRate - 0.3f;
				} else {
					shootCooldown = shootingRate;
				}
					
				// The condition covers aim angles from -90 to 90 inclusive, the right half. There
				// arrows start 0.4 to the left of the head; any other angle starts them 0.4 to the
				// right. Example: an aim of 30 with the head at x = 5 gives x = 4.6.
				float posArrowX = 0;
				if (angleToShoot >= 0 && angleToShoot <= 90 ||
					angleToShoot >= -90 && angleToShoot <= 0) {
					posArrowX = weaponHead.transform.position.x - 0.4f;
				} else {
					posArrowX = weaponHead.transform.position.x + 0.4f;
				}
				
				//MultiPLayer or SinglePlayer
				if (PhotonNetwork.offlineMode) {
					// Three arrows at -5, 0 and +5 degrees from the aim, each with its own random
					// spread, all from the shifted x.
					InstantiateBullet ((int)weaponType, "GBBulletArrowBow",
					angleToShoot + Random.Range (-inacuracy, inacuracy) - 5f, posArrowX, weaponHead.transform.position.y);

					InstantiateBullet ((int)weaponType, "GBBulletArrowBow",
					angleToShoot + Random.Range (-inacuracy, inacuracy), posArrowX, weaponHead.transform.position.y);

					InstantiateBullet ((int)weaponType, "GBBulletArrowBow",
					angleToShoot + Random.Range (-inacuracy, inacuracy) + 5f, posArrowX, weaponHead.transform.position.y);
				} else {
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletArrowBow",
									angleToShoot + Random.Range (-inacuracy, inacuracy) - 5f, posArrowX, weaponHead.transform.position.y);
					
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletArrowBow",
									angleToShoot + Random.Range (-inacuracy, inacuracy), posArrowX, weaponHead.transform.position.y);
					
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletArrowBow",
									angleToShoot + Random.Range (-inacuracy, inacuracy) + 5f, posArrowX, weaponHead.transform.position.y);
				}
				
				CameraFollowMain.Instance.ShakeCameraBullet (CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
				DecreaseCurrentAmmo (3);
				break;
//15.---------------------
			case WeaponType.GBPickupWeaponAxe:
										
				// Melee swing: no spread is chosen here, and no ammo is taken, though the entry
				// check still needs CurrentAmmo above zero to reach this case.
				if (PickupItemManager.Instance.fasterAttack) {
					shootCooldown = shootingRate - 0.2f;
				} else {
					shootCooldown = shootingRate;
				}
				
				// The opposite of the bow: for aim angles from -90 to 90 the hit spawns 0.4
				// further along +x, otherwise 0.4 along -x.
				float posAxeX = 0;
				if (angleToShoot >= 0 && angleToShoot <= 90 ||
					angleToShoot >= -90 && angleToShoot <= 0) {
					posAxeX = weaponHead.transform.position.x + 0.4f;
				} else {
					posAxeX = weaponHead.transform.position.x - 0.4f;
				}
				
				//MultiPLayer or SinglePlayer
				if (PhotonNetwork.offlineMode) {
					InstantiateBullet ((int)weaponType, "GBBulletAxe",
					angleToShoot + Random.Range(-inacuracy, inacuracy), posAxeX, weaponHead.transform.position.y);
				} else {
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletAxe",
									angleToShoot + Random.Range(-inacuracy, inacuracy), posAxeX, weaponHead.transform.position.y);
				}
				
				break;
//16.------------------
			case WeaponType.GBPickupWeaponDevilFork:
				if (PickupItemManager.Instance.betterAccuracy) {
					inacuracy = 5f;
				} else {
					inacuracy = 8f;
				}
				if (PickupItemManager.Instance.fasterAttack) {
					shootCooldown = shootingRate - 0.3f;
				} else {
					shootCooldown = shootingRate;
				}
				//MultiPLayer or SinglePlayer
				if (PhotonNetwork.offlineMode) {
					// Five prongs at -45, -22, 0, +22 and +45 degrees plus random spread; the
					// volley costs five ammo.
					InstantiateBullet ((int)weaponType, "GBBulletDevilFork",
					angleToShoot + Random.Range (-inacuracy, inacuracy) - 45, weaponHead.transform.position.x, weaponHead.transform.position.y);

					InstantiateBullet ((int)weaponType, "GBBulletDevilFork",
					angleToShoot + Random.Range (-inacuracy, inacuracy) - 22, weaponHead.transform.position.x, weaponHead.transform.position.y);

					InstantiateBullet ((int)weaponType, "GBBulletDevilFork",
					angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);

					InstantiateBullet ((int)weaponType, "GBBulletDevilFork",
					angleToShoot + Random.Range (-inacuracy, inacuracy) + 22, weaponHead.transform.position.x, weaponHead.transform.position.y);

					InstantiateBullet ((int)weaponType, "GBBulletDevilFork",
					angleToShoot + Random.Range (-inacuracy, inacuracy) + 45, weaponHead.transform.position.x, weaponHead.transform.position.y);
				} else {
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletDevilFork",
									angleToShoot + Random.Range (-inacuracy, inacuracy) - 45, weaponHead.transform.position.x, weaponHead.transform.position.y);
					
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletDevilFork",
									angleToShoot + Random.Range (-inacuracy, inacuracy) - 22, weaponHead.transform.position.x, weaponHead.transform.position.y);
					
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletDevilFork",
									angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
					
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletDevilFork",
									angleToShoot + Random.Range (-inacuracy, inacuracy) + 22, weaponHead.transform.position.x, weaponHead.transform.position.y);

					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletDevilFork",
									angleToShoot + Random.Range (-inacuracy, inacuracy) + 45, weaponHead.transform.position.x, weaponHead.transform.position.y);
				}
				
				CameraFollowMain.Instance.ShakeCameraBullet (CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
				DecreaseCurrentAmmo (5);
				break;
//17.---------------
			case WeaponType.MSPickupWeaponMaceOne:
					
				// Same swing logic as the axe, spawning the same GBBulletAxe projectile, with no
				// ammo taken.
				if (PickupItemManager.Instance.fasterAttack) {
					shootCooldown = shootingRate - 0.2f;
				} else {
					shootCooldown = shootingRate;
				}
				
				float posMaceX = 0;
				if (angleToShoot >= 0 && angleToShoot <= 90 ||
					angleToShoot >= -90 && angleToShoot <= 0) {
					posMaceX = weaponHead.transform.position.x + 0.4f;
				} else {
					posMaceX = weaponHead.transform.position.x - 0.4f;
				}
				
				//MultiPLayer or SinglePlayer
				if (PhotonNetwork.offlineMode) {
					// The GBBulletAxe name also makes InstantiateBullet flip handWeaponUp.
					InstantiateBullet ((int)weaponType, "GBBulletAxe",
					angleToShoot + Random.Range(-inacuracy, inacuracy), posMaceX, weaponHead.transform.position.y);
				} else {
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "GBBulletAxe",
									angleToShoot + Random.Range(-inacuracy, inacuracy), posMaceX, weaponHead.transform.position.y);
				}
					
				break;
//18.------------------
			case WeaponType.HSPickupWeaponRifle:
				// shootingRate 0.5 minus 0.1 gives 0.4 seconds with the bonus.
				if (PickupItemManager.Instance.betterAccuracy) {
					inacuracy = 5f;
				} else {
					inacuracy = 8f;
				}
				if (PickupItemManager.Instance.fasterAttack) {
					shootCooldown = shootingRate - 0.1f;
				} else {
					shootCooldown = shootingRate;
				}
				//MultiPLayer or SinglePlayer
				if (PhotonNetwork.offlineMode) {
					InstantiateBullet ((int)weaponType, "HSBulletRifle",
					angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
				} else {
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "HSBulletRifle",
									angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);
				}
				
				CameraFollowMain.Instance.ShakeCameraBullet (CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
				DecreaseCurrentAmmo (1);
				break;
//21.----
			case WeaponType.HSPickupWeaponLaserOne:
				if (PickupItemManager.Instance.betterAccuracy) {
					inacuracy = 5f;
				} else {
					inacuracy = 8f;
				}
				if (PickupItemManager.Instance.fasterAttack) {
					shootCooldown = shootingRate - 0.1f;
				} else {
					shootCooldown = shootingRate;
				}
				// Three parallel rays, 200 units long along the weapon's current right direction,
				// start from the head and from 0.2 above and below it. The centre ray wins, then
				// the upper, then the lower. If none hits anything in the mask, no damage or line
				// is produced, but the shake and ammo cost below still apply.
				raycastHit2DZero = Physics2D.Raycast (new Vector2 (weaponHead.transform.position.x, weaponHead.transform.position.y), base.transform.right, 200f, mask);
				raycastHit2DOne = Physics2D.Raycast (new Vector2 (weaponHead.transform.position.x, weaponHead.transform.position.y + 0.2f), base.transform.right, 200f, mask);
				raycastHit2DTwo = Physics2D.Raycast (new Vector2 (weaponHead.transform.position.x, weaponHead.transform.position.y - 0.2f), base.transform.right, 200f, mask);

				// RaycastHit2D converts to true only when it hit a collider.
				if (raycastHit2DZero){
					
					RayCastAndInstantiateBullet (raycastHit2DZero, 0, "HSBulletLaserOneLINE");
					

				} else if (raycastHit2DOne){
					
					// posY moves the drawn end back toward the centre height: the upper ray starts
					// 0.2 higher and passes -0.2, and the lower ray passes +0.2.
					RayCastAndInstantiateBullet (raycastHit2DOne, -0.2f, "HSBulletLaserOneLINE");

				} else if (raycastHit2DTwo){
					
					RayCastAndInstantiateBullet (raycastHit2DTwo, 0.2f, "HSBulletLaserOneLINE");
					
				} 
				
				CameraFollowMain.Instance.ShakeCameraBullet (CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
				DecreaseCurrentAmmo (1);
				break;
//22.---------------------
			case WeaponType.USPickupWeaponSwordOne:
					
				// Melee like the axe, but with the USBulletAxe projectile; no ammo taken.
				if (PickupItemManager.Instance.fasterAttack) {
					shootCooldown = shootingRate - 0.2f;
				} else {
					shootCooldown = shootingRate;
				}
				
				float posSwordX = 0;
				if (angleToShoot >= 0 && angleToShoot <= 90 ||
					angleToShoot >= -90 && angleToShoot <= 0) {
					posSwordX = weaponHead.transform.position.x + 0.4f;
				} else {
					posSwordX = weaponHead.transform.position.x - 0.4f;
				}
				
				//MultiPLayer or SinglePlayer
				if (PhotonNetwork.offlineMode) {
					InstantiateBullet ((int)weaponType, "USBulletAxe",
					angleToShoot + Random.Range(-inacuracy, inacuracy), posSwordX, weaponHead.transform.position.y);
				} else {
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "USBulletAxe",
									angleToShoot + Random.Range(-inacuracy, inacuracy), posSwordX, weaponHead.transform.position.y);
				}
					
				break;
//23.-----
			case WeaponType.GBPickupWeaponLaserOne:
				if (PickupItemManager.Instance.betterAccuracy) {
					inacuracy = 5f;
				} else {
					inacuracy = 8f;
				}
				if (PickupItemManager.Instance.fasterAttack) {
					shootCooldown = shootingRate - 0.1f;
				} else {
					shootCooldown = shootingRate;
				}
				// The same three-ray laser as code 21, drawing the GBBulletLaserOneLINE prefab
				// instead.
				raycastHit2DZero = Physics2D.Raycast (new Vector2 (weaponHead.transform.position.x, weaponHead.transform.position.y), base.transform.right, 200f, mask);
				raycastHit2DOne = Physics2D.Raycast (new Vector2 (weaponHead.transform.position.x, weaponHead.transform.position.y + 0.2f), base.transform.right, 200f, mask);
				raycastHit2DTwo = Physics2D.Raycast (new Vector2 (weaponHead.transform.position.x, weaponHead.transform.position.y - 0.2f), base.transform.right, 200f, mask);
				
				if (raycastHit2DZero){
					
					RayCastAndInstantiateBullet (raycastHit2DZero, 0, "GBBulletLaserOneLINE");
					
				} else if (raycastHit2DOne){

					RayCastAndInstantiateBullet (raycastHit2DOne, -0.2f, "GBBulletLaserOneLINE");
					
				} else if (raycastHit2DTwo){
					
					RayCastAndInstantiateBullet (raycastHit2DTwo, 0.2f, "GBBulletLaserOneLINE");
					
				} 
				
				CameraFollowMain.Instance.ShakeCameraBullet (CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
				DecreaseCurrentAmmo (1);
				break;
//24.---------------
			case WeaponType.USPickupWeaponMagicWandOne:
					
				if (PickupItemManager.Instance.fasterAttack) {
					shootCooldown = shootingRate - 0.2f;
				} else {
					shootCooldown = shootingRate;
				}
				
				//MultiPLayer or SinglePlayer
				if (PhotonNetwork.offlineMode) {
					// Three bolts at -22, 0 and +22 degrees around the aim, spread by the current
					// inacuracy; the volley costs five ammo.
					InstantiateBullet ((int)weaponType, "USBulletMagicWandOne",
					angleToShoot + Random.Range(-inacuracy, inacuracy) - 22, weaponHead.transform.position.x, weaponHead.transform.position.y);

					InstantiateBullet ((int)weaponType, "USBulletMagicWandOne",
					angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);

					InstantiateBullet ((int)weaponType, "USBulletMagicWandOne",
					angleToShoot + Random.Range(-inacuracy, inacuracy) + 22, weaponHead.transform.position.x, weaponHead.transform.position.y);
				} else {
					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "USBulletMagicWandOne",
									angleToShoot + Random.Range (-inacuracy, inacuracy) - 22, weaponHead.transform.position.x, weaponHead.transform.position.y);

					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "USBulletMagicWandOne",
									angleToShoot + Random.Range(-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y);

					photonView.RPC ("InstantiateBullet", PhotonTargets.All, (int)weaponType, "USBulletMagicWandOne",
									angleToShoot + Random.Range(-inacuracy, inacuracy) + 22, weaponHead.transform.position.x, weaponHead.transform.position.y);
				}
					
				CameraFollowMain.Instance.ShakeCameraBullet (CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
				DecreaseCurrentAmmo (5);
				break;
//25.---------
			case WeaponType.USPickupWeaponMagicWandRose:
					
				if (PickupItemManager.Instance.fasterAttack) {
					shootCooldown = shootingRate - 0.2f;
				} else {
					shootCooldown = shootingRate;
				}
				
				// A burst of three, 0.08 seconds apart with integer offsets from -8 to 7; it costs
				// three ammo.
				StartCoroutine (LoopDelayInstantiateBullet ((int)weaponType, "USBulletMagicWandRose",
				                                           0.08f, 8, 3));
					
				CameraFollowMain.Instance.ShakeCameraBullet (CameraFollowMain.ShakeAmountType.ShakeAmountBulletRevolver);
				DecreaseCurrentAmmo (3);
				break;	
			}

			//Knock Back Player
			if (isColdWeapon) {
				playerControllerThirdPersonShooter.KnockBackReverse (angleToShoot, 800);
			} else {
				playerControllerThirdPersonShooter.KnockBack (angleToShoot, 500);
			}
		} 

		//No Ammo
		if (CurrentAmmo == 0) {
			AudioManager.Instance.NoAmmo ();
			SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("NO AMMO", playerControllerThirdPersonShooter.transform.position, true);

		}

		//Low Ammo
		if (CurrentAmmo > 0 && CurrentAmmo <= 25) {
			SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("LOW AMMO", playerControllerThirdPersonShooter.transform.position, true);
		}
	}

	//Update if its a Weapon Change
	[PunRPC]
	public void ChangeWeaponTypePunRPC (int weaponType, int ammoAmount, int playSound, int showSpeechBubble)
	{
		
		// Applies a weapon type code on every client. Each case sets the behaviour flags and
		// shootingRate, stores the type, and sets ammo through CurrentAmmo, which also writes the
		// active slot. It then places the weapon, sprite and muzzle head, assigns sprites from
		// PlayerWeaponManager, and shows the name bubble or plays a sound when showSpeechBubble or
		// playSound is 1. Codes without a case change nothing. Only code 18 turns the line object
		// on; every other case turns it off.
		switch (weaponType) {
		// Disarmed: ammo 0, the weapon back at the holder's origin, the empty sprite for both
		// weapon and flash, and the base rate of 0.4. No bubble or sound is produced.
		case 0:
			this.weaponType = WeaponType.Disarmed;
			CurrentAmmo = 0;
			
			transform.localPosition = new Vector2 (0f, 0f);
			weaponSprite.transform.localPosition = new Vector2 (0f, 0f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteDisarmed;
			
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteDisarmed;
			
			shootingRate = 0.4f;
			
			if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
			}
			
			break;
//1----------
		case 1:
			// isColdWeapon drives Update's melee pose, InstantiateBullet's flash and Attack's
			// knockback strength.
			isRechargeable = true;
			isColdWeapon = false;
			isAutomatic = false;
			shootingRate = 0.5f;
				
			this.weaponType = WeaponType.MSPickupWeaponRevolver;
			// Goes through the setter, so the active slot in listWeapons gets this ammo too.
			CurrentAmmo = ammoAmount;
			
			// The sprite is offset inside the weapon, the weapon sits 0.2 up on its holder, and
			// the head sits 1.26 along the weapon's local x where shots start.
			weaponSprite.transform.localPosition = new Vector2 (-0.1f, 0f);
				
			transform.localPosition = new Vector2 (0f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteRevolver;
				
			muzzleFlash.transform.localPosition = new Vector2 (1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteRevolverMuzzleFlash;
	
				if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("REVOLVER", 
				                                                              base.transform.position, true);
				}

			if (playSound == 1) {
			AudioManager.Instance.PickupRevolver ();
			}

				if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
				}

			break;
//2.----------
		case 2:
			isRechargeable = true;
			isColdWeapon = false;
			isAutomatic = true;
			// One second between shots before the faster-attack bonus.
			shootingRate = 1f;
				
			this.weaponType = WeaponType.MSPickupWeaponMachineGun;
			CurrentAmmo = ammoAmount;
				
			
			weaponSprite.transform.localPosition = new Vector2 (-0.5f, 0f);
				
			
			transform.localPosition = new Vector2 (0f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteMachineGun;
				
			muzzleFlash.transform.localPosition = new Vector2 (0.8f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteMachineGunMuzzleFlash;
			
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MACHINE GUN", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupMachineGun ();
			}
			
			if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
			}

			break;
//3.------------
		case 3:
			isRechargeable = true;
			isColdWeapon = false;
			isAutomatic = false;
			// 1.4 seconds, the longest rate set in this switch.
			shootingRate = 1.4f;
				
			this.weaponType = WeaponType.GBPickupWeaponBazooka;
			CurrentAmmo = ammoAmount;
			
			
			weaponSprite.transform.localPosition = new Vector2 (-0.3f, 0f);
				
			transform.localPosition = new Vector2 (0.1f, 0.22f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteBazooka;
				
			muzzleFlash.transform.localPosition = new Vector2 (1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteBazookaMuzzleFlash;
			
			
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("BAZOOKA", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupBazooka ();
			}
				
			if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
			}

			break;
//4.---------
		case 4:
			isRechargeable = true;
			isColdWeapon = false;
			isAutomatic = false;
			shootingRate = 0.7f;
				
			
			this.weaponType = WeaponType.MSPickupWeaponBouncingBall;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (-0.5f, 0f);
				
			
			transform.localPosition = new Vector2 (0f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteBouncingBall;
				
			muzzleFlash.transform.localPosition = new Vector2 (1.2f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteBouncingBallMuzzleFlash;
					
				if (showSpeechBubble == 1) {
					SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("BOUNCING DISC", base.transform.position, true);
				}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupBazooka ();
			}
				
			if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
			}

			break;
//5.-------

		case 5:
			isRechargeable = true;
			isColdWeapon = false;
			isAutomatic = true;
			// 0.4 seconds, the same as the disarmed base rate.
			shootingRate = 0.4f;
				
			
			this.weaponType = WeaponType.MSPickupWeaponMachineGunTwo;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (-0.1f, 0f);
				
			
			transform.localPosition = new Vector2 (0f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteMachineGunTwo;
				
			muzzleFlash.transform.localPosition = new Vector2 (1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteMachineGunTwoMuzzleFlash;
				
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MACHINE GUN", base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupMachineGun ();
			}

				if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
				}				
			
			break;
//7.------------
		case 7:
			isRechargeable = true;
			isColdWeapon = false;
			isAutomatic = true;
			shootingRate = 1f;
				
			
			this.weaponType = WeaponType.MSPickupWeaponShotGun;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (-0.1f, 0f);
				
			
			transform.localPosition = new Vector2 (0f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteShotGun;
				
			muzzleFlash.transform.localPosition = new Vector2 (1.1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteShotGunMuzzleFlash;
				
				
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("SHOT GUN", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupMachineGun ();
			}
				
			if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
			}

			break;
//8.-----------
		case 8:
			isRechargeable = true;
			isColdWeapon = false;
			isAutomatic = false;
			shootingRate = 0.8f;
				
			
			this.weaponType = WeaponType.MSPickupWeaponAssaultRiffle;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (-0.1f, 0f);
				
			
			transform.localPosition = new Vector2 (0f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteAssaultRiffle;
				
			muzzleFlash.transform.localPosition = new Vector2 (1.1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteAssaultRiffleMuzzleFlash;
				
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("ASSAULT RIFFLE", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupMachineGun ();
			}
				
			if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
			}

			break;
//10.------------
		case 10:
			isRechargeable = true;
			isColdWeapon = false;
			isAutomatic = false;
			shootingRate = 1.2f;
				
			this.weaponType = WeaponType.MSPickupWeaponGranadeLauncher;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (-0.1f, 0f);
				
			
			transform.localPosition = new Vector2 (0f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteGranadeLauncher;
				
			muzzleFlash.transform.localPosition = new Vector2 (1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteGranadeLauncherMuzzleFlash;
				
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("GRANADE LAUNCHER", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupRevolver ();
			}
			
			if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
			}

			break;
//13.------------
		case 13:
			isRechargeable = true;
			isColdWeapon = false;
			isAutomatic = false;
			shootingRate = 0.5f;
				
			this.weaponType = WeaponType.GBPickupWeaponRevolverTwo;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (-0.1f, 0f);
				
			
			transform.localPosition = new Vector2 (0f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteRevolverTwo;
				
			muzzleFlash.transform.localPosition = new Vector2 (1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteRevolverTwoMuzzleFlash;
					

				if (showSpeechBubble == 1) {
					SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("REVOLVER", 
					                                                              base.transform.position, true);
				}
				
				if (playSound == 1) {
					AudioManager.Instance.PickupRevolver ();
				}

				if (playerWeaponLineRenderer != null) {
					playerWeaponLineRenderer.SetActive (false);
				}
				
			break;
//14.---------
		case 14:
			isRechargeable = true;
			isColdWeapon = false;
			isAutomatic = false;
			shootingRate = 1f;
				
			this.weaponType = WeaponType.GBPickupWeaponArrowBow;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (-0.1f, 0f);
				
			
			transform.localPosition = new Vector2 (0f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteArrowBow;
				
			muzzleFlash.transform.localPosition = new Vector2 (1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteArrowBowMuzzleFlash;
				
			
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("ARROW BOW", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupRevolver ();
			}
				
			if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
			}

			break;
//15.----------
		case 15:
			// Melee: isColdWeapon is on and the flash gets the disarmed sprite, since
			// InstantiateBullet does not enable it for cold weapons.
			isRechargeable = false;
			isColdWeapon = true;
			isAutomatic = false;
			shootingRate = 0.8f;
				
			
			this.weaponType = WeaponType.GBPickupWeaponAxe;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (-0.1f, 0f);
				
			
			transform.localPosition = new Vector2 (0f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteAxe;
				
			muzzleFlash.transform.localPosition = new Vector2 (1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteDisarmed;
				
			
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("AXE", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupAxe ();
			}
			
			if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
			}

			break;
//16.------------
		case 16:
			// Same melee setup as the axe, with a 1-second rate.
			isRechargeable = false;
			isColdWeapon = true;
			isAutomatic = false;
			shootingRate = 1f;
				
			
			this.weaponType = WeaponType.GBPickupWeaponDevilFork;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (-0.1f, 0f);
				
			
			transform.localPosition = new Vector2 (0f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteDevilFork;
				
			muzzleFlash.transform.localPosition = new Vector2 (1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteDisarmed;
				
				
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("DEVIL FORK", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupAxe ();
			}

				if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
				}				
			
			break;
//17.------------
		case 17:
			isRechargeable = false;
			isColdWeapon = false;
			isAutomatic = false;
			shootingRate = 0.8f;
				
			
			this.weaponType = WeaponType.MSPickupWeaponMaceOne;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (-0.1f, 0f);
				
			
			transform.localPosition = new Vector2 (0f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteMaceOne;
				
			muzzleFlash.transform.localPosition = new Vector2 (1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteDisarmed;
				
				
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MACE", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupAxe ();
			}

							if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
				}				
			
			break;
//18.------------
		case 18:
			isRechargeable = true;
			isColdWeapon = false;
			isAutomatic = false;
			shootingRate = 0.5f;
				
			
			this.weaponType = WeaponType.HSPickupWeaponRifle;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (-0.1f, 0f);
				
			
			transform.localPosition = new Vector2 (0f, 0.3f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteHSRifle;
				
			muzzleFlash.transform.localPosition = new Vector2 (1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteHSRifleMuzzleFlash;
				
				
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("RIFFLE", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupRevolver ();
			}
				
				// The only case that switches the line object on.
				if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (true);
				}
				
			break;
//19.----------
		case 19:
			isRechargeable = true;
			isColdWeapon = false;
			isAutomatic = false;
			shootingRate = 0.5f;
				
			
			this.weaponType = WeaponType.HSPickupWeaponRiffleReflect;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (-0.2f, 0f);
				
			
			transform.localPosition = new Vector2 (0.005f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteHSRiffleReflect;
				
			muzzleFlash.transform.localPosition = new Vector2 (1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteHSRiffleReflectMuzzleFlash;
				
			
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("RIFFLE REFLECT", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupRevolver ();
			}
				
				if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
				}				
			
			break;
//20.----------
		case 20:
			isRechargeable = true;
			isColdWeapon = false;
			isAutomatic = false;
			shootingRate = 0.5f;
				
			
			this.weaponType = WeaponType.HSPickupWeaponRevolverReflect;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (-0.1f, 0f);
				
			
			transform.localPosition = new Vector2 (0f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteHSRevolverReflect;
				
			muzzleFlash.transform.localPosition = new Vector2 (1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteHSRevolverReflectMuzzleFlash;
				
				
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("REVOLVER REFLECT", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupRevolver ();
			}
				
				if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
				}
			break;
//21.----------
		case 21:
			isRechargeable = true;
			isColdWeapon = false;
			isAutomatic = false;
			shootingRate = 0.5f;
				
			
			this.weaponType = WeaponType.HSPickupWeaponLaserOne;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (0f, 0f);
				
			
			transform.localPosition = new Vector2 (-0.1f, 0.2f);
			// The shorter head offset, 0.9, is where the three laser rays start.
			weaponHead.localPosition = new Vector2 (0.9f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteHSLaserOne;
				
			muzzleFlash.transform.localPosition = new Vector2 (1.1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteHSLaserOneMuzzleFlash;
				
				
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("LASER", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupRevolver ();
			}

				if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
				}
				
			break;
//22.----------
		case 22:
			isRechargeable = false;
			isColdWeapon = true;
			isAutomatic = false;
			shootingRate = 0.8f;
				
			
			this.weaponType = WeaponType.USPickupWeaponSwordOne;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (-0.1f, 0f);
				
			
			transform.localPosition = new Vector2 (0f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteUSSwordOne;
				
			muzzleFlash.transform.localPosition = new Vector2 (1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteDisarmed;
				
				
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("IRON SWORD", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupAxe ();
			}
				
				if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
				}					
			
			break;
//24.----------
		case 24:
			isRechargeable = true;
			// A cold weapon that still spends ammo in Attack: five per volley.
			isColdWeapon = true;
			isAutomatic = false;
			shootingRate = 0.8f;
				
			
			this.weaponType = WeaponType.USPickupWeaponMagicWandOne;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (-0.1f, 0f);
				
			
			transform.localPosition = new Vector2 (0f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteUSMagicWandOne;
				
			muzzleFlash.transform.localPosition = new Vector2 (1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteDisarmed;
				
				
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("MAGIC WAND", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.AxeSwosh ();
			}

							if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
				}				
			
			break;
//23.----------
		case 23:
			isRechargeable = true;
			isColdWeapon = false;
			isAutomatic = false;
			shootingRate = 0.5f;
				
			
			this.weaponType = WeaponType.GBPickupWeaponLaserOne;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (0f, 0f);
				
			
			transform.localPosition = new Vector2 (-0.1f, 0.2f);
			weaponHead.localPosition = new Vector2 (0.9f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteGBLaserOne;
				
			muzzleFlash.transform.localPosition = new Vector2 (1.1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteGBLaserOneMuzzleFlash;
				
				
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("LASER", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.PickupMachineGun ();
			}
				
				if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
				}
				
			break;
//25.----------
		case 25:
			isRechargeable = true;
			isColdWeapon = true;
			isAutomatic = false;
			shootingRate = 0.8f;
				
			
			this.weaponType = WeaponType.USPickupWeaponMagicWandRose;
			CurrentAmmo = ammoAmount;
			
			weaponSprite.transform.localPosition = new Vector2 (-0.1f, 0f);
				
			
			transform.localPosition = new Vector2 (0f, 0.2f);
			weaponHead.localPosition = new Vector2 (1.26f, 0f);
			
			weaponSprite.sprite = PlayerWeaponManager.Instance.weaponSpriteUSMagicWandRose;
				
			muzzleFlash.transform.localPosition = new Vector2 (1f, 0f);
			muzzleFlash.sprite = PlayerWeaponManager.Instance.weaponSpriteDisarmed;
				
				
			if (showSpeechBubble == 1) {
				SpeechBubbleManager.Instance.ShowSpeechBubbleNotFollowPLayer ("CAT MAGIC WAND", 
				                                                              base.transform.position, true);
			}
				
			if (playSound == 1) {
				AudioManager.Instance.AxeSwosh ();
			}			

				if (playerWeaponLineRenderer != null) {
				playerWeaponLineRenderer.SetActive (false);
				}
				
			break;
				
		}
	}

	//No Animation RPC - Spawn the Bullet and Set the Name
	[PunRPC]
	public void InstantiateBullet (int weaponType, string bulletName, float angleToShoot, float weaponHeadPositionX, float weaponHeadPositionY)
	{
		//Bullet with Physics
		Bullet bullet = null;
		
		// isColdWeapon is this client's own copy, set by the buffered type-change RPCs, so clients
		// that applied the same type make the same choice.
		if (!isColdWeapon) {
			muzzleFlash.enabled = true;
			elapsedTimeMuzzleFlash = 0.05f;
		}
		
		
		// Spawns from the pool named PathLogical, using the prefab Resources.Load finds under
		// bulletName. Every name Attack passes must therefore exist as a resource, and the pool
		// must exist. Resources.Load runs again on every shot.
		GameObject newBullet = PoolManager.Pools ["PathLogical"].Spawn (((GameObject)Resources.Load (bulletName)).transform, new Vector2 (weaponHeadPositionX, weaponHeadPositionY), Quaternion.Euler (0f, 0f, angleToShoot)).gameObject;

		// Picks the sound by prefab name; names without a case play nothing here.
		switch (bulletName) {
		case "MSBulletRevolverLevelOne":
			AudioManager.Instance.BulletRevolver ();
			break;
		case "MSBulletMachineGunLevelOne":
			AudioManager.Instance.BulletMachineGun ();
			break;
		case "GBBulletBazooka":
			AudioManager.Instance.BulletBazooka ();
			AudioManager.Instance.BulletBazookaMoving ();
			break;
		case "MSBulletBouncingBallLevelOne":
			AudioManager.Instance.BulletBouncingBall ();
			break;
		case "MSBulletMachineGunTwoLevelOne":
			AudioManager.Instance.BulletMachineGunTwo ();
			break;
		case "MSBulletShotGun":
			AudioManager.Instance.BulletMachineGunTwo ();
			break;
		case "MSBulletAssaultRiffle":
			AudioManager.Instance.BulletMachineGunTwo ();
			
			break;
		case "MSBulletGranadeLauncher":
			AudioManager.Instance.BulletGranadeLauncher ();
			break;
//13
		case "GBBulletRevolverTwo":
			AudioManager.Instance.BulletRevolver ();
			break;
		case "GBBulletArrowBow":
			AudioManager.Instance.BulletArrowBow ();
			break;
		// Melee names also flip handWeaponUp, which Update turns into the alternating up and down
		// pose.
		case "GBBulletAxe":
			AudioManager.Instance.AxeSwosh ();
			
			handWeaponUp = !handWeaponUp;
			
			break;
		case "GBBulletDevilFork":
			AudioManager.Instance.AxeSwosh ();
				
			handWeaponUp = !handWeaponUp;
				
			break;
//18
		case "HSBulletRifle":
			AudioManager.Instance.BulletRevolver ();
			break;
		case "HSBulletRiffleReflect":
			AudioManager.Instance.BulletRevolver ();
			break;
		case "HSBulletRevolverReflect":
			AudioManager.Instance.BulletRevolver ();
			break;
//22
		case "USBulletAxe":
			AudioManager.Instance.AxeSwosh ();
				
			handWeaponUp = !handWeaponUp;
				
			break;
		case "USBulletMagicWandOne":
			AudioManager.Instance.AxeSwosh ();
				
			handWeaponUp = !handWeaponUp;
				
			break;
		case "USBulletMagicWandRose":
			AudioManager.Instance.AxeSwosh ();
				
			handWeaponUp = !handWeaponUp;
				
			break;
		}

		
		//Bullet
		bullet = newBullet.transform.gameObject.GetComponent<Bullet> ();
		// The prefab must carry a Bullet component. weaponType arrives as an int through the RPC
		// and is mapped back with GetWeaponType.
		bullet.weaponType = GetWeaponType (weaponType);
		
		// Position and rotation are written again from the RPC arguments before SetVelocity uses
		// the same angle.
		newBullet.transform.position = new Vector2 (weaponHeadPositionX, weaponHeadPositionY);
		newBullet.transform.eulerAngles = new Vector3 (0f, 0f, angleToShoot);
		
		// Marks the shot as the player's and links it to this player's controller on every client.
		bullet.isEnemyShot = false;
		bullet.playerController = playerControllerThirdPersonShooter;
		bullet.SetVelocity (angleToShoot);

		// Grenade projectiles carry an extra component that also needs the controller.
		BulletGranadeLauncher bulletGranadeLauncher = newBullet.GetComponent<BulletGranadeLauncher>();
		if (bulletGranadeLauncher != null) {
			bulletGranadeLauncher.playerController = playerControllerThirdPersonShooter;
		}
	}

	//No Animation RPC - Spawn the Bullet and Set the Name for the Laser Image
	[PunRPC]
	public void InstantiateBulletLaserImage (int weaponType, string bulletName, float angleToShoot, 
	                                         float weaponHeadPositionX, float weaponHeadPositionY, float endPositionX, float endPositionY)
	{
		//Bullet with Physics
		muzzleFlash.enabled = true;
		// The laser flash stays lit for 0.12 seconds, and unlike InstantiateBullet it is shown
		// without checking isColdWeapon.
		elapsedTimeMuzzleFlash = 0.12f;
		
		// The line object is placed at the midpoint of start and end. Example: head (0, 0) and hit
		// (4, 2) give (2, 1).
		Vector2 centerVector = CenterOfVectors (new Vector2[] { new Vector2 (weaponHeadPositionX, weaponHeadPositionY),new Vector2 (endPositionX, endPositionY) });
		
		switch (bulletName) {
		case "HSBulletLaserOneLINE":
			AudioManager.Instance.BulletHSLaserOne ();
			break;
		case "GBBulletLaserOneLINE":
			AudioManager.Instance.BulletHSLaserOne ();
			break;
		}

		GameObject newLine = PoolManager.Pools ["PathLogical"].Spawn (((GameObject)Resources.Load (bulletName)).transform, centerVector, Quaternion.identity).gameObject;
		
		newLine.transform.position = centerVector;
		Line line = newLine.GetComponent<Line>();
		line.SetTintColor (Color.white);
		line.SetColor(Color.white);
		// A and B are the world-space endpoints; the line is drawn 0.5 thick in white and then
		// faded by DecreaseAlpha.
		line.A = new Vector2 (weaponHeadPositionX, weaponHeadPositionY);
		line.B = new Vector2 (endPositionX, endPositionY);
		line.Thickness = 0.5f;
		line.Draw ();
		line.DecreaseAlpha ();
		
	}
	
	
	//Get Center of the Points
	public Vector2 CenterOfVectors (Vector2[] vectors)
	{
		// Returns the arithmetic mean of the points.
		Vector2 sum = Vector2.zero; 
		// Null or empty input returns Vector2.zero before the division, so it never divides by a
		// length of zero.
		if (vectors == null || vectors.Length == 0) {
			return sum;
		}
		
		foreach (Vector2 vec in vectors) { 
			sum += vec; 
		} 
		return sum / vectors.Length;
	}

	/// <summary>
	/// Applies a laser hit on this client only. It deals 2 damage to an enemy or obstacle found by
	/// tag, spawns an impact effect locally at the hit point, then draws the beam on every client.
	/// Tags EnemyLive, EnemyLiveBoss and Obstacle expect the component on the hit object itself;
	/// EnemyCollider and ObstacleCollider look it up in the parents. Other tags take no damage but
	/// still get the impact and beam. The caller must pass a hit that has a collider.
	/// </summary>
	void RayCastAndInstantiateBullet (RaycastHit2D raycastHit2D, float posY, string bulletName)
	{
		//Enemy - Hit
		if (raycastHit2D.collider.gameObject.tag.Equals("EnemyLive") || 
			raycastHit2D.collider.gameObject.tag.Equals("EnemyLiveBoss")) {
			EnemyMainTD enemy = raycastHit2D.collider.gameObject.GetComponent<EnemyMainTD>();
			// Passes the angleToShoot field along with the damage amount of 2.
			enemy.Hit(2, angleToShoot);
			
			//Enemy - Hit 
		} else if (raycastHit2D.collider.gameObject.tag.Equals("EnemyCollider")) {
			EnemyMainTD enemy = raycastHit2D.collider.gameObject.GetComponentInParent<EnemyMainTD>();
			enemy.Hit(2, angleToShoot);
			
			//Obstacle - Hit by Player
		} else if (raycastHit2D.collider.gameObject.tag.Equals("Obstacle")) {
			Obstacle obstacle = raycastHit2D.collider.gameObject.GetComponent<Obstacle>();
			obstacle.Hit (2);
			//Obstacle - Hit by Player
		} else if (raycastHit2D.collider.gameObject.tag.Equals("ObstacleCollider")) {
			Obstacle obstacle = raycastHit2D.collider.gameObject.GetComponentInParent<Obstacle>();
			obstacle.Hit (2);
		} 
			
		// Not sent over the network, so only this client sees the impact effect.
		PoolManager.Pools ["PathLogical"].Spawn (((GameObject)Resources.Load ("MSShootImpact")).transform, raycastHit2D.point, Quaternion.identity);

		//MultiPLayer or SinglePlayer
		if (PhotonNetwork.offlineMode) {
			// The beam ends at the hit point shifted by posY, so the upper and lower rays draw at
			// the centre height.
			InstantiateBulletLaserImage ((int)weaponType, bulletName,
			                          angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y,
			                            raycastHit2D.point.x, raycastHit2D.point.y + posY);
		} else {
			photonView.RPC ("InstantiateBulletLaserImage", PhotonTargets.All, (int)weaponType, bulletName,
			                angleToShoot + Random.Range (-inacuracy, inacuracy), weaponHead.transform.position.x, weaponHead.transform.position.y,
			                raycastHit2D.point.x, raycastHit2D.point.y + posY);
		}
	}

	/// <summary>
	/// Casts one ray from startPos along the weapon's right direction into raycastHit2DZero, the
	/// same field Attack's laser cases use. It then applies 2 damage eight times, 0.1 seconds
	/// apart, to the object that ray hit: up to 16 damage over about 0.8 seconds. The ray must hit
	/// a collider, since its tag is read on each pass.
	/// </summary>
	IEnumerator RayCastCoroutine (Vector2 startPos){
		raycastHit2DZero = Physics2D.Raycast (startPos, this.transform.right, 200f, mask);
		
		//Enemy - Hit
		for (int i = 0; i < 8; i++) {
			if (raycastHit2DZero.collider.gameObject.tag.Equals("EnemyLive") || 
				raycastHit2DZero.collider.gameObject.tag.Equals("EnemyLiveBoss")) {
				EnemyMainTD enemy = raycastHit2DZero.collider.gameObject.GetComponent<EnemyMainTD>();
				enemy.Hit(2, angleToShoot);
				
				//Enemy - Hit 
			} else if (raycastHit2DZero.collider.gameObject.tag.Equals("EnemyCollider")) {
				EnemyMainTD enemy = raycastHit2DZero.collider.gameObject.GetComponentInParent<EnemyMainTD>();
				enemy.Hit(2, angleToShoot);
				
				//Obstacle - Hit by Player
			} else if (raycastHit2DZero.collider.gameObject.tag.Equals("Obstacle")) {
				Obstacle obstacle = raycastHit2DZero.collider.gameObject.GetComponent<Obstacle>();
				obstacle.Hit (2);
				//Obstacle - Hit by Player
			} else if (raycastHit2DZero.collider.gameObject.tag.Equals("ObstacleCollider")) {
				Obstacle obstacle = raycastHit2DZero.collider.gameObject.GetComponentInParent<Obstacle>();
				obstacle.Hit (2);
			} 


			// Waits 0.1 seconds between hits; the loop reuses the stored hit and does not cast
			// again.
			yield return new WaitForSeconds (0.1f);
		}

	}
}
