// A level's combat objects: an enemy to the right of the player's start, an obstacle above it, a revolver lying below left.
using UnityEngine;

public static partial class Scenes
{
    static partial void LevelCombat(string name)
    {
        EnemyMainTD enemy = Build.Add<EnemyMainTD>("Enemy");
        enemy.gameObject.tag = "EnemyLive";
        enemy.transform.position = new Vector3(6f, 0f, 0f);
        enemy.gameObject.AddComponent<BoxCollider2D>();
        Rigidbody2D body = enemy.gameObject.AddComponent<Rigidbody2D>();
        body.gravityScale = 0f;
        body.drag = 10f;

        Obstacle obstacle = Build.Add<Obstacle>("Obstacle");
        obstacle.gameObject.tag = "Obstacle";
        obstacle.transform.position = new Vector3(0f, 5f, 0f);
        obstacle.gameObject.AddComponent<BoxCollider2D>();

        GameObject revolver = Build.Object("MSPickupWeaponRevolver");
        revolver.transform.position = new Vector3(-4f, -4f, 0f);
        Prefabs.Pickup(revolver, WeaponType.MSPickupWeaponRevolver).currentAmmoAmount = 100;
    }
}
