/*
 * Holds the game's audio sources and clips and plays them through a single instance reached by
 * Instance. PlayLoopMusic sets musicSource to loop a given clip, and ambientSource is only stopped
 * here. Every other sound method plays its own clip once on soundSource with PlayOneShot, so
 * sounds overlap one another without cutting off the music. Instance is set by the first object to
 * wake; later instances keep running but cannot be reached through it.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds and music. Each sound method plays its own clip once on soundSource;
/// music loops on musicSource and ambience on ambientSource.
/// </summary>
public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// This is the first AudioManager to wake, and it stays null until then.
    /// </summary>
    public static AudioManager Instance;

    public AudioSource musicSource;
    public AudioSource soundSource;
    public AudioSource ambientSource;

    /// <summary>
    /// Each clip is played by the method with the matching name, for example bulletRevolver by
    /// BulletRevolver.
    /// </summary>
    public AudioClip btnClick;
    public AudioClip btnHover;
    public AudioClip glitch;
    public AudioClip enemyLaugh;
    public AudioClip noAmmo;
    public AudioClip pickupRevolver;
    public AudioClip pickupMachineGun;
    public AudioClip pickupBazooka;
    public AudioClip pickupAxe;
    public AudioClip axeSwosh;
    public AudioClip bulletRevolver;
    public AudioClip bulletMachineGun;
    public AudioClip bulletBazooka;
    public AudioClip bulletBazookaMoving;
    public AudioClip bulletBouncingBall;
    public AudioClip bulletMachineGunTwo;
    public AudioClip bulletGranadeLauncher;
    public AudioClip bulletArrowBow;
    public AudioClip bulletHSLaserOne;

    void Awake()
    {
        // A second AudioManager leaves Instance unchanged and is not destroyed.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// Replaces whatever music plays with this clip, looping, at volume 0-1.
    /// </summary>
    public void PlayLoopMusic(AudioClip clip, float volume)
    {
        musicSource.clip = clip;
        musicSource.loop = true;
        musicSource.volume = volume;
        // Play restarts the source from the beginning of the new clip, which stops the music that
        // was playing before.
        musicSource.Play();
    }

    public void StopLoopAnbientMusic()
    {
        // This stops only the ambient source; music and one-shot sounds keep playing.
        ambientSource.Stop();
    }

    public void BtnClick()
    {
        // With PlayOneShot, a second click before the first one ends plays on top of it instead of
        // restarting it.
        soundSource.PlayOneShot(btnClick);
    }

    public void BtnHover()
    {
        soundSource.PlayOneShot(btnHover);
    }

    public void Glitch()
    {
        soundSource.PlayOneShot(glitch);
    }

    public void EnemyLaugh()
    {
        soundSource.PlayOneShot(enemyLaugh);
    }

    public void NoAmmo()
    {
        soundSource.PlayOneShot(noAmmo);
    }

    public void PickupRevolver()
    {
        soundSource.PlayOneShot(pickupRevolver);
    }

    public void PickupMachineGun()
    {
        soundSource.PlayOneShot(pickupMachineGun);
    }

    public void PickupBazooka()
    {
        soundSource.PlayOneShot(pickupBazooka);
    }

    public void PickupAxe()
    {
        soundSource.PlayOneShot(pickupAxe);
    }

    public void AxeSwosh()
    {
        soundSource.PlayOneShot(axeSwosh);
    }

    public void BulletRevolver()
    {
        soundSource.PlayOneShot(bulletRevolver);
    }

    public void BulletMachineGun()
    {
        soundSource.PlayOneShot(bulletMachineGun);
    }

    public void BulletBazooka()
    {
        soundSource.PlayOneShot(bulletBazooka);
    }

    public void BulletBazookaMoving()
    {
        soundSource.PlayOneShot(bulletBazookaMoving);
    }

    public void BulletBouncingBall()
    {
        soundSource.PlayOneShot(bulletBouncingBall);
    }

    public void BulletMachineGunTwo()
    {
        soundSource.PlayOneShot(bulletMachineGunTwo);
    }

    public void BulletGranadeLauncher()
    {
        soundSource.PlayOneShot(bulletGranadeLauncher);
    }

    public void BulletArrowBow()
    {
        soundSource.PlayOneShot(bulletArrowBow);
    }

    public void BulletHSLaserOne()
    {
        soundSource.PlayOneShot(bulletHSLaserOne);
    }
}
