/*
 * Empty component type with no fields or methods.
 */
using UnityEngine;

public class SceneCharacterSelectJoinOnlineUIElement : MonoBehaviour
{

}
