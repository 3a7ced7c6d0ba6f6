/// <summary>
/// Base of the player weapons: the type of the weapon in hand.
/// </summary>
public class PlayerWeaponMain : Photon.MonoBehaviour
{
    public WeaponType weaponType;
}
