/*
 * Camera subclass that follows the local player in three dimensions. Each Update eases the
 * orthographic size and, if no player is held, looks for the one whose hashCode matches
 * GameManager's. Once a player is held it places the camera on the player, copies its rotation,
 * adds random shake while any shake flag is on and counts the shake timers down. ShakeCameraBullet
 * sets the bullet flag, timer and amount that Update then consumes.
 */
using UnityEngine;

public class CameraFollowFPS : CameraFollowMain
{
    void Update()
    {
        //Orthographic Size
        if (GameManager.Instance.gameModeType != GameManager.GameModeType.FPAdventure)
        {
            // A factor of 5 * deltaTime closes about 8% of the gap per frame at 60 fps.
            gameCamera.orthographicSize = Mathf.Lerp(gameCamera.orthographicSize, SettingsManager.Instance.OrthographicSizeAdventurePC, 5f * Time.deltaTime);

            if (liquidCamera != null)
            {
                liquidCamera.orthographicSize = Mathf.Lerp(gameCamera.orthographicSize, SettingsManager.Instance.OrthographicSizeAdventurePC, 5f * Time.deltaTime);
            }
        }

        //Smooth
        if (playerController == null)
        {
            GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
            for (int i = 0; i < players.Length; i++)
            {
                // If several players match, the last one wins. If none do, the field stays null
                // and the search repeats next frame.
                if (players[i].GetComponent<PlayerController>().hashCode == GameManager.Instance.hashCode)
                {
                    playerController = players[i].GetComponent<PlayerController>();
                }
            }
        }
        else
        {
            if (playerController.playerCrosshair != null)
            {
                newPositionThree.x = playerController.transform.position.x;
                newPositionThree.y = playerController.transform.position.y;
                newPositionThree.z = playerController.transform.position.z;
            }
            else
            {
                newPositionThree.x = Mathf.SmoothDamp(transform.position.x, playerController.transform.position.x, ref velocity.x, smooth);
                // The 0.4 taken off the current height here is added back when positionTo is
                // built, so the camera settles 0.4 above the player.
                newPositionThree.y = Mathf.SmoothDamp(transform.position.y - 0.4f, playerController.transform.position.y, ref velocity.y, smooth);
                newPositionThree.z = Mathf.SmoothDamp(transform.position.z, playerController.transform.position.z, ref velocity.z, smooth);
            }

            Vector3 positionTo = new Vector3(newPositionThree.x, newPositionThree.y + 0.4f, newPositionThree.z);
            transform.position = Vector3.Slerp(transform.position, positionTo, Time.time);
            transform.localRotation = playerController.transform.rotation;
            Vector3 originalPosition = Camera.main.transform.position;

            //Shake
            if (shakeBullet || shakeExplosion || shakeSpawn)
            {
                // x and y come from separate random samples scaled by shakeAmount, and z is set to
                // -100 whatever the follow position is.
                transform.localPosition = new Vector3(originalPosition.x + Random.insideUnitSphere.x * shakeAmount, originalPosition.y + Random.insideUnitSphere.y * shakeAmount, -100f);
            }

            //Bullet Shake
            shakeBulletTime -= Time.deltaTime;

            // Timers keep falling below zero while idle, and each new shake call sets them afresh.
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
    /// Ignored while an explosion shake runs. Other enum values still turn on shakeBullet but keep
    /// the previous time and amount. With CameraShake 100, a revolver shot gives 0.15 * 100 * 0.01
    /// = 0.15 units.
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
                        shakeBulletTime = 0.15f;
                        shakeAmount = 0.15f * SettingsManager.Instance.CameraShake * 0.01f;
                        break;
                    }
                case ShakeAmountType.ShakeAmountBulletMachineGun:
                    {
                        shakeBulletTime = 0.15f;
                        shakeAmount = 0.08f * SettingsManager.Instance.CameraShake * 0.01f;
                        break;
                    }
                case ShakeAmountType.ShakeAmountBulletBazooka:
                    {
                        shakeBulletTime = 0.15f;
                        shakeAmount = 0.2f * SettingsManager.Instance.CameraShake * 0.01f;
                        break;
                    }
            }
        }
    }
}
