// A level scene's view: the main camera (CameraFollowFPS for FP, else CameraFollowPlatform) with its liquid
// camera and the TerrainPlane its light style turns off, a parallax background and a billboard.
using UnityEngine;

public static partial class Scenes
{
    static partial void LevelView(string name)
    {
        GameObject main = Build.Object("MainCamera");
        main.tag = "MainCamera";
        main.transform.position = new Vector3(0f, 0f, -10f);
        CameraFollowMain follow = name.StartsWith("FP") ? (CameraFollowMain)main.AddComponent<CameraFollowFPS>() : main.AddComponent<CameraFollowPlatform>();
        follow.gameCamera = main.AddComponent<Camera>();
        follow.gameCamera.orthographic = true;
        follow.liquidCamera = Build.Add<Camera>("LiquidCamera", main);
        follow.liquidCamera.orthographic = true;
        Build.Object("TerrainPlane");
        Build.Add<BackgroundParallax>("Background").parallaxSpeedX = 0.5f;
        Build.Add<Billboard>("Billboard").transform.position = new Vector3(0f, 0f, 5f);
    }
}
