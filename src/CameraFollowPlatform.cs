/*
 * Follow camera for a two-dimensional view. In each FixedUpdate it eases the orthographic size
 * toward 6 and finds the local player if none is held. It then damps the camera toward a point 0.8
 * above the player and clamps it inside the box set by its own bounds. Finally it adds random
 * shake while a shake flag is on and counts the shake timers down.
 */
using UnityEngine;

public class CameraFollowPlatform : CameraFollowMain
{
	/// <summary>
	/// These hide the base fields of the same names, so the clamp below reads these values.
	/// </summary>
	public float clampMinPosX;
	public float clampMinPosY;
	public float clampMaxPosX = 64;
	public float clampMaxPosY = 32;

	void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the easing rate follows
        // physics ticks, not frames.
        gameCamera.orthographicSize = Mathf.Lerp(gameCamera.orthographicSize, 6f, 5f * Time.deltaTime);

        if (liquidCamera != null)
        {
            liquidCamera.orthographicSize = Mathf.Lerp(gameCamera.orthographicSize, 6f, 5f * Time.deltaTime);
        }

        if (playerController == null)
		{
            GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
            for (int i = 0; i < players.Length; i++)
            {
                // The last player whose hashCode matches GameManager's is kept; without a match,
                // the search repeats next tick.
                if (players[i].GetComponent<PlayerController>().hashCode == GameManager.Instance.hashCode)
                {
                    playerController = players[i].GetComponent<PlayerController>();
                }
            }
        }
		else
        {
			//Smooth
			newPosition.x = Mathf.SmoothDamp(transform.position.x, playerController.transform.position.x, ref velocity.x, smooth);
			newPosition.y = Mathf.SmoothDamp(transform.position.y, playerController.transform.position.y + 0.8f, ref velocity.y, smooth);

			Vector3 positionTo = new Vector3(newPosition.x, newPosition.y, this.transform.position.z);
			// Slerp reaches positionTo once Time.time passes 1. The clamp that follows keeps z; the
			// shake branch puts z at -10.
			this.transform.position = Vector3.Slerp(this.transform.position, positionTo, Time.time);

			//Clamp
			transform.position = new Vector3(Mathf.Clamp(transform.position.x, clampMinPosX, clampMaxPosX), Mathf.Clamp(transform.position.y, clampMinPosY, clampMaxPosY), transform.position.z);

			//Original camera position
			Vector3 originalPosition = Camera.main.transform.position;

			//Shake
			if (shakeBullet || shakeExplosion || shakeSpawn)
			{
				// Runs after the clamp, so the random offset itself is not clamped.
				transform.localPosition = new Vector3(originalPosition.x + Random.insideUnitSphere.x * shakeAmount, originalPosition.y + Random.insideUnitSphere.y * shakeAmount, -10f);
			}

			//Bullet Shake
			shakeBulletTime -= Time.deltaTime;

			// Each timer keeps counting down while its flag is off; only the shake calls reset it.
			if (shakeBullet && shakeBulletTime <= 0)
			{
				shakeBullet = false;
			}

			//Bullet Explosion
			shakeExplosionTime -= Time.deltaTime;

			if (shakeExplosion && shakeExplosionTime <= 0)
			{
				shakeExplosion = false;
			}

			//Spawn Shake
			shakeSpawnTime -= Time.deltaTime;

			if (shakeSpawn && shakeSpawnTime <= 0)
			{
				shakeSpawn = false;
			}
		}
	}

    /// <summary>
    /// Lighter than the first-person values, and ignored during an explosion shake. With
    /// CameraShake 100, a bazooka gives 0.1 * 100 * 0.01 = 0.1 units for 0.15 s.
    /// </summary>
    public override void ShakeCameraBullet(ShakeAmountType shakeAmountType)
    {
        //Bullet shake
        if (!shakeExplosion)
        {
            shakeBullet = true;

            switch (shakeAmountType)
            {
                case ShakeAmountType.ShakeAmountBulletRevolver:
                    {
                        shakeBulletTime = 0.1f;
                        shakeAmount = 0.04f * SettingsManager.Instance.CameraShake * 0.01f;
                        break;
                    } 
                case ShakeAmountType.ShakeAmountBulletMachineGun:
                    {
                        shakeBulletTime = 0.1f;
                        shakeAmount = 0.04f * SettingsManager.Instance.CameraShake * 0.01f;
                        break;
                    }
                case ShakeAmountType.ShakeAmountBulletBazooka:
                    {
                        shakeBulletTime = 0.15f;
                        shakeAmount = 0.1f * SettingsManager.Instance.CameraShake * 0.01f;
                        break;
                    }
            }
        }
    }
}
