/*
 * Shared base for the follow cameras. It holds the static Instance, the player reference, the
 * SmoothDamp velocity, the clamp bounds, and the shake flags, timers and amount that subclasses
 * read in their update loops. Start configures the liquid camera and finds the local player. The
 * shake methods only set flags and timers for a subclass to act on, while ShakeCam runs its own
 * coroutine on Camera.main.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public abstract class CameraFollowMain : MonoBehaviour
{
	public enum ShakeAmountType
	{
		ShakeAmountBulletRevolver,
		ShakeAmountBulletMachineGun,
		ShakeAmountBulletBazooka,
		ShakeAmountBEPunch,
		ShakeAmountBEDeadBounce,
        ShakeAmountBROLaser
    }

    /// <summary>
    /// Set by the first instance to run Awake; later instances leave it unchanged.
    /// </summary>
    public static CameraFollowMain Instance;
    public PlayerController playerController;
	public float clampMinPosX;
	public float clampMinPosY;
	public float clampMaxPosX = 64;
	public float clampMaxPosY = 32;

    [HideInInspector]
    public Vector3 velocity;
    [HideInInspector]
    public float shakeAmount = 0.1f;
    public float smooth = 0.3f;
    [HideInInspector]
    public float shakeBulletTime = 0.08f;
    [HideInInspector]
    public float shakeExplosionTime = 0.08f;
    [HideInInspector]
    public float shakeSpawnTime = 0.08f;
    public float smoothSpeed = 0.3f;
    public bool cameraFreezed = false;
    [HideInInspector]
    public Vector2 newPosition = Vector2.zero;
    [HideInInspector]
    public Vector3 newPositionThree = Vector3.zero;
    [HideInInspector]
    public Vector3 currentCenterPositionAllPlayers = Vector3.zero;
    [HideInInspector]
    public float amount = 2f;
    [HideInInspector]
    public bool shakeBullet = false;
    [HideInInspector]
    public bool shakeExplosion = false;
    [HideInInspector]
    public bool shakeSpawn = false;
    [HideInInspector]
    public int pixelsPerUnity = 32;
    public ShakeAmountType shakeAmountType;
    public Camera gameCamera;
    public Camera liquidCamera;

    void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}

	void Start()
	{
		// The Vector2 converts to a Vector3 with z = 0.
		velocity = new Vector2(0.5f, 0.5f);

        // With style 0, an active object named TerrainPlane must exist, since Find returns null
        // otherwise and SetActive would throw.
        if (SettingsManager.Instance.LightEffectStyle == 0)
        {
            if (liquidCamera != null)
                liquidCamera.gameObject.SetActive(false);
            GameObject.Find("TerrainPlane").SetActive(false);
        }
        else if (liquidCamera != null)
        {
            liquidCamera.orthographicSize = 20f;
        }

        if (playerController == null)
        {
            GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
            for (int i = 0; i < players.Length; i++)
            {
                if (players[i].GetComponent<PlayerController>().hashCode == GameManager.Instance.hashCode)
                {
                    playerController = players[i].GetComponent<PlayerController>();
                }
            }
        }
    }

	public void ShakeCameraExplosion() 
	{
        // An explosion shake does not start while the spawn shake is on.
        if (!shakeSpawn)
        {
            shakeExplosion = true;
            shakeExplosionTime = 0.2f;
            shakeAmount = 0.15f * SettingsManager.Instance.CameraShake * 0.01f;
        }
    }

    public void ShakeSpawn()
    {
        shakeSpawn = true;
        shakeSpawnTime = 1f;
        shakeAmount = 0.17f * SettingsManager.Instance.CameraShake * 0.01f;
    }

    public void ShakeCam(float shakeDuration, float shakeMagnitude)
    {
        StartCoroutine(Shake(shakeDuration, shakeMagnitude));
    }

    IEnumerator Shake(float shakeDuration, float shakeMagnitude)
    {
        float elapsed = 0f;

        Vector3 originalCamPos = Camera.main.transform.position;

        while (elapsed < shakeDuration)
        {

            elapsed += Time.deltaTime;

            float percentComplete = elapsed / shakeDuration;
            // The damper stays 1 for the first 75% of the duration, then falls linearly to 0. At
            // 87.5% it is 1 - (3.5 - 3) = 0.5.
            float damper = 1f - Mathf.Clamp(4f * percentComplete - 3f, 0f, 1f);

            // map value to [-1, 1]
            float x = Random.value * 2.0f - 1.0f;
            float y = Random.value * 2.0f - 1.0f;
            x *= shakeMagnitude * damper;
            y *= shakeMagnitude * damper;

            Camera.main.transform.position = new Vector3(originalCamPos.x + x, originalCamPos.y + y, originalCamPos.z);

            yield return null;
        }

        // Restores the position captured at the start, undoing the last random offset.
        Camera.main.transform.position = originalCamPos;
    }

    float GetDistance(GameObject target, GameObject player)
	{
		if (target == null || player == null)
		{
			return 0f;
		}

		// The Vector2 conversion drops z, so only the x-y distance counts.
		return Vector2.Distance(target.transform.position, player.transform.position);
	}

	float GetDistancePoints(float pointA, float pointB)
	{
		// Signed result: positive when pointB lies beyond pointA.
		return pointB - pointA;
	}

	public Vector3 CenterOfVectors(Vector3[] vectors) 
	{
		Vector3 sum = Vector3.zero;

		if (vectors == null || vectors.Length == 0) 
		{
			return sum;
		}
	
		foreach (Vector3 vec in vectors) 
		{
			sum += vec;
		}

		// For (0,0,0) and (2,4,0) the result is (1,2,0).
		return sum / vectors.Length;
	}

	public static float RoundToNearestPixel(float unityUnits, int pixelsPerUnity)
	{
		float valueInPixels = unityUnits * pixelsPerUnity;
		valueInPixels = Mathf.Round(valueInPixels);
		// With 32 per unit, 1.37 becomes 43.84, rounds to 44 and returns 1.375.
		return valueInPixels * (1 / (float)pixelsPerUnity);
	}

    /// <summary>
    /// Each follow camera supplies its own timing and strength for each bullet type.
    /// </summary>
    public abstract void ShakeCameraBullet(ShakeAmountType shakeAmountType);

    public void TransitionClose()
    {
    }

    public void TransitionOpen()
    {
    }
}
