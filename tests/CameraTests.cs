/*
 * xUnit tests that drive the game through HostTest's Do, which takes text commands such as set,
 * call, load and run, then look objects up by name with HostProgram.Find and check what the camera
 * scripts did. They cover the follow offset, the clamp, the shake flags and amounts, parallax,
 * billboard turning, the liquid camera and the zoom. LevelWithPlayer fixes the setup order:
 * offline mode and Connect first, then the local player and the level in either order. Two tests
 * call CameraFollowMain's helpers directly instead of stepping the game.
 */
using System;
using UnityEngine;
using Xunit;

public class CameraTests : HostTest
{
    static Transform At(string name) { return HostProgram.Find(name).transform; }
    static T Get<T>(string name) where T : Component { return HostProgram.Find(name).GetComponent<T>(); }
    /// <summary>
    /// The main camera's script is read through the CameraFollowMain base, so the same property
    /// serves the platform camera and CameraFollowFPS (see the IsType check in the FP test).
    /// </summary>
    static CameraFollowMain Cam { get { return Get<CameraFollowMain>("MainCamera"); } }

    // The local player placed at x,y,z, made before the level as the game does, or after it (the camera's Start
    // then finds nobody; the level's mode, seeing no player, moves on after six seconds).
    static void LevelWithPlayer(string level, string position, bool late = false)
    {
        // Offline mode and Connect come before CreateLocalPlayer, so the player exists in an
        // offline room before anything else uses it.
        Do("set GameManager GameManager.offlineMode true", "call MultiplayerConnector MultiplayerConnector.Connect");
        if (late) Do("load " + level, "run 0.1");
        // The player's position is set right after it is made, so in the early case the level's
        // cameras start with the player already placed.
        Do("call PlayerManager PlayerManager.CreateLocalPlayer None", "set PlayerTopDown(Clone) Transform.position " + position);
        if (!late) Do("load " + level, "run 0.1");
    }

    static void Near(float expected, float actual, float within = 0.01f)
    {
        // Absolute tolerance with the expected and actual values in the failure message. For
        // example, 2.805 against 2.8 passes at the default 0.01.
        Assert.True(Math.Abs(expected - actual) <= within, "expected " + expected + ", got " + actual);
    }

    [Fact]
    public void PlatformCameraFindsLatePlayerFollowsAboveItAndShakes()
    {
        LevelWithPlayer("MSSceneLevelAdventure1_1", "3,2,0", true);
        Do("run 3");
        // The late player is still found: after three seconds the camera holds the very
        // PlayerController of the clone.
        Assert.Same(Get<PlayerController>("PlayerTopDown(Clone)"), Cam.playerController);
        Near(3f, At("MainCamera").position.x);
        // The player stands at y 2, so the camera settles 0.8 above it, at 2.8, with x equal to
        // the player's 3.
        Near(2.8f, At("MainCamera").position.y);
        Near(-10f, At("MainCamera").position.z, 0.1f);
        Near(6f, Get<Camera>("MainCamera").orthographicSize);

        // CameraShake is set to 1000 so the shake is large enough for the two sampled positions to
        // differ.
        Do("set SettingsManager SettingsManager.CameraShake 1000", "call MainCamera CameraFollowPlatform.ShakeCameraBullet ShakeAmountBulletRevolver", "run 0.03");
        Vector3 first = At("MainCamera").position;
        Do("run 0.03");
        Assert.True(Cam.shakeBullet);
        Assert.Equal(-10f, At("MainCamera").position.z);
        // Two samples 0.03 s apart during the shake differ in x or y, while z stays pinned at -10.
        Assert.NotEqual(first, At("MainCamera").position);
        Do("run 0.06");
        // The revolver shake has ended somewhere between 0.06 and 0.12 s after the call.
        Assert.False(Cam.shakeBullet);
        Assert.Equal(-10f, At("MainCamera").position.z);
    }

    [Fact]
    public void FpCameraSitsAbovePlayerWithItsRotationAndShakesWithItsAmounts()
    {
        Do("set GameManager GameManager.gameModeCartridge FP", "set GameManager GameManager.gameModeType FPAdventure");
        LevelWithPlayer("FPSceneLevelAdventure1_1", "3,2,1");
        Do("set PlayerTopDown(Clone) Transform.eulerAngles 0,90,0", "run 1.5");
        Assert.IsType<CameraFollowFPS>(Cam);
        // A player at (3,2,1) with yaw 90 puts the FP camera 0.4 above it at (3,2.4,1), with the
        // same yaw.
        Assert.Equal(new Vector3(3f, 2.4f, 1f), At("MainCamera").position);
        Near(90f, At("MainCamera").eulerAngles.y);

        Do("call MainCamera CameraFollowFPS.ShakeCameraBullet ShakeAmountBulletMachineGun", "run 0.1");
        Assert.True(Cam.shakeBullet);
        // The machine gun shake sets shakeAmount to 0.08.
        Near(0.08f, Cam.shakeAmount, 1e-5f);
        Assert.Equal(-100f, At("MainCamera").position.z);
        Do("run 0.1");
        Assert.False(Cam.shakeBullet);
        // After 0.2 s the shake is over and the camera is back at its follow point.
        Assert.Equal(new Vector3(3f, 2.4f, 1f), At("MainCamera").position);

        Do("call MainCamera CameraFollowFPS.ShakeCameraExplosion", "call MainCamera CameraFollowFPS.ShakeCameraBullet ShakeAmountBulletRevolver");
        // A bullet shake requested while the explosion shake runs does not start, so the amount
        // stays at the explosion's 0.15.
        Assert.False(Cam.shakeBullet);
        Near(0.15f, Cam.shakeAmount, 1e-5f);

        // Without a crosshair it eases there instead, each axis on its own.
        Do("set PlayerTopDown(Clone) PlayerController.playerCrosshair null", "set PlayerTopDown(Clone) Transform.position 0,0,10", "run 3");
        Near(0f, At("MainCamera").position.x);
        Near(0.4f, At("MainCamera").position.y);
        // With the player moved to (0,0,10), three seconds of easing bring the camera to
        // (0,0.4,10), still 0.4 above the player.
        Near(10f, At("MainCamera").position.z);
    }

    [Fact]
    public void ParallaxMovesByItsSpeedTimesTheCameraStep()
    {
        Do("load MSSceneLevelAdventure1_1", "run 0.1", "set MainCamera Transform.position 2,0,-10", "run 0.1");
        // The background is expected at x 1 after the camera moves to x 2.
        Near(1f, At("Background").position.x, 1e-5f);
        // With parallaxSpeedX at 0, moving the camera from 2 to 6 leaves the background at x 1,
        // and y stays 0.
        Do("set Background BackgroundParallax.parallaxSpeedX 0", "set MainCamera Transform.position 6,0,-10", "run 0.1");
        Near(1f, At("Background").position.x, 1e-5f);
        Assert.Equal(0f, At("Background").position.y);
    }

    [Fact]
    public void BillboardTurnsToTheCameraAroundTheVerticalAxisOnly()
    {
        // Billboard at (0,0,5); from the camera it lies along (-5,-3,5): a yaw of -45 degrees, no pitch.
        Do("load MSSceneLevelAdventure1_1", "run 0.1", "set MainCamera Transform.position 5,3,0", "run 0.1");
        Vector3 e = At("Billboard").eulerAngles;
        // A yaw of -45 degrees reads back as 315 because eulerAngles are given in 0..360.
        Near(315f, e.y);
        Near(0f, e.x);
        Near(0f, e.z);
    }

    [Fact]
    public void CameraTakesOnlyThePlayerWhoseHashCodeIsTheGameManagers()
    {
        Do("set GameManager GameManager.offlineMode true", "call MultiplayerConnector MultiplayerConnector.Connect",
           "call PlayerManager PlayerManager.CreateLocalPlayer None", "set PlayerTopDown(Clone) PlayerController.hashCode 1",
           "load MSSceneLevelAdventure1_1", "run 0.5");
        // The player's hashCode of 1 does not match the GameManager's, so after half a second the
        // camera still has no player.
        Assert.Null(Cam.playerController);
        Do("set GameManager GameManager.hashCode 1", "run 0.1");
        // Once the GameManager's hashCode is also 1, one more tenth of a second is enough for the
        // camera to take the player.
        Assert.NotNull(Cam.playerController);
    }

    [Fact]
    public void PlatformCameraStaysInsideItsOwnClamp()
    {
        LevelWithPlayer("MSSceneLevelAdventure1_1", "-5,40,0");
        Do("run 3");
        // A player at (-5,40) would put the camera at (-5,40.8). The clamp holds it at x 0 and y
        // 32 instead.
        Assert.Equal(new Vector2(0f, 32f), (Vector2)At("MainCamera").position);
        Do("set MainCamera CameraFollowPlatform.clampMaxPosX 10", "set PlayerTopDown(Clone) Transform.position 70,-3,0", "run 3");
        // With clampMaxPosX lowered to 10, a player at (70,-3) gives a camera at (10,0). Both the
        // new x limit and the lower y limit of 0 apply.
        Assert.Equal(new Vector2(10f, 0f), (Vector2)At("MainCamera").position);
    }

    [Fact]
    public void ShakePrioritiesTimersAndScale()
    {
        LevelWithPlayer("MSSceneLevelAdventure1_1", "3,2,0");
        Do("run 1", "set SettingsManager SettingsManager.CameraShake 50",
           "call MainCamera CameraFollowPlatform.ShakeCameraExplosion", "call MainCamera CameraFollowPlatform.ShakeCameraBullet ShakeAmountBulletBazooka");
        // The bazooka shake requested during the explosion is refused. With CameraShake at 50, the
        // explosion's amount reads 0.075.
        Assert.False(Cam.shakeBullet);
        Near(0.075f, Cam.shakeAmount, 1e-5f);
        Do("run 0.25", "call MainCamera CameraFollowPlatform.ShakeCameraBullet ShakeAmountBulletBazooka");
        Assert.False(Cam.shakeExplosion);
        Assert.True(Cam.shakeBullet);
        // After 0.25 s the explosion shake has ended, so the same bazooka request now starts, with
        // an amount of 0.05.
        Near(0.05f, Cam.shakeAmount, 1e-5f);
        Do("run 0.2");
        Assert.False(Cam.shakeBullet);

        Do("call MainCamera CameraFollowPlatform.ShakeSpawn", "call MainCamera CameraFollowPlatform.ShakeCameraExplosion");
        // During the spawn shake an explosion request is refused. The spawn shake is still on
        // after 0.9 s and off by 1.05 s.
        Assert.False(Cam.shakeExplosion);
        Do("run 0.9");
        Assert.True(Cam.shakeSpawn);
        Do("run 0.15");
        Assert.False(Cam.shakeSpawn);
    }

    [Fact]
    public void LightStyleZeroTurnsOffLiquidCameraAndTerrainPlane()
    {
        Do("set SettingsManager SettingsManager.LightEffectStyle 0", "load MSSceneLevelAdventure1_1", "run 0.1");
        // With LightEffectStyle 0, both objects are deactivated by the time the level has run a
        // tenth of a second.
        Assert.False(HostProgram.Find("LiquidCamera").activeSelf);
        Assert.False(HostProgram.Find("TerrainPlane").activeSelf);
    }

    [Fact]
    public void LiquidCameraStartsAt20ThenFollowsTheGameCameraZoom()
    {
        // Five frames first, so that Start falls in a frame without a fixed step.
        Do("run 0.08", "load MSSceneLevelAdventure1_1", "run 0.016", "run 0.016");
        Assert.Equal(20f, Get<Camera>("LiquidCamera").orthographicSize);
        Do("run 0.016");
        float game = Get<Camera>("MainCamera").orthographicSize;
        // One frame later the liquid camera has left 20. It is expected a tenth of the way from
        // the main camera's size toward 6; for a main size of 5 that is 5.1.
        Near(game + (6f - game) * 0.1f, Get<Camera>("LiquidCamera").orthographicSize, 1e-4f);
    }

    [Fact]
    public void FpCameraZoomsToTheSavedSizeOutsideFpAdventureOnly()
    {
        Do("set GameManager GameManager.gameModeType MSAdventure", "set SettingsManager SettingsManager.OrthographicSizeAdventurePC 8",
           "load FPSceneLevelAdventure1_1", "run 2");
        // Outside FPAdventure the FP level's camera takes the saved OrthographicSizeAdventurePC of
        // 8.
        Near(8f, Get<Camera>("MainCamera").orthographicSize);
        Do("set GameManager GameManager.gameModeType FPAdventure", "load FPSceneLevelAdventure1_1", "run 2");
        // In FPAdventure the saved size is not used: the main camera stays at 5 and the liquid
        // camera at 20.
        Assert.Equal(5f, Get<Camera>("MainCamera").orthographicSize);
        Assert.Equal(20f, Get<Camera>("LiquidCamera").orthographicSize);
    }

    [Fact]
    public void RoundToNearestPixelSnapsToThePixelGrid()
    {
        // 1.23 × 32 = 39.36 rounds to 39, and 39 / 32 = 1.21875. Likewise -0.49 × 16 = -7.84
        // rounds to -8, giving -0.5.
        Assert.Equal(1.21875f, CameraFollowMain.RoundToNearestPixel(1.23f, 32));
        Assert.Equal(-0.5f, CameraFollowMain.RoundToNearestPixel(-0.49f, 16));
    }

    [Fact]
    public void CenterOfVectorsAveragesAndGivesZeroForNone()
    {
        Do("load MSSceneLevelAdventure1_1", "run 0.1");
        // (0+3+0)/3 = 1 and (0+6+0)/3 = 2. An empty array gives zero rather than a division by
        // zero.
        Assert.Equal(new Vector3(1f, 2f, 0f), Cam.CenterOfVectors(new[] { new Vector3(0f, 0f, 0f), new Vector3(3f, 6f, 0f), new Vector3(0f, 0f, 0f) }));
        Assert.Equal(Vector3.zero, Cam.CenterOfVectors(new Vector3[0]));
    }
}
