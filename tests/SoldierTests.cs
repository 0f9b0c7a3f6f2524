/*
 * Soldier tests check a spawned running soldier's movement, landings, deaths and kills of the
 * hero. They also check how the runner group's camera box picks edge tiles for new soldiers. Tiles
 * are fed to the camera with Engine.Touch and Engine.Leave, and FirstSoldier advances time until
 * the group gets its first child.
 */
using UnityEngine;
using Xunit;

public class SoldierTests : GameTest {

    [Fact]
    public void SoldierRunsTurnsOrJumpsLandsDrownsDiesAndKillsTheHero() {
        Program.GamePlayScene();
        GameObject soldier = Spawn("EnemyRun", 0, 0);
        RunScript runScript = soldier.GetComponent<RunScript>();
        Rigidbody2D body = soldier.GetComponent<Rigidbody2D>();
        Engine.Run(1);
        // Starting from x = 0, one second of running puts it at x = runScript.speed, so the speed
        // is in units per second and the soldier moves right.
        Assert.Equal(runScript.speed, soldier.transform.position.x, 3);

        GameObject marker = new GameObject("Marker");
        marker.tag = "JumpOrRotate";
        marker.AddComponent<BoxCollider2D>().isTrigger = true;
        // A JumpOrRotate marker makes it either turn, with x velocity below zero, or jump, with y
        // velocity above zero and a jump trigger; either result passes.
        Engine.Touch(soldier, marker);
        Engine.Run(0.02f);
        Assert.True(body.velocity.x < 0 || body.velocity.y > 0 && Triggers(soldier).Contains("jump"));

        // Falling at y = -1 onto tile 0 lands it: isGround is set, its last trigger is run, and
        // its x velocity is 0.
        body.velocity = new Vector2(runScript.speed, -1);
        Engine.Touch(soldier, Program.tiles[0]);
        Assert.True(runScript.isGround);
        Assert.Equal("run", Triggers(soldier)[Triggers(soldier).Count - 1]);
        Assert.Equal(0, body.velocity.x);

        // A hit scores 100, and the soldier goes within 0.3 s, leaving one Explosive.
        Engine.Touch(HeroBullet(), soldier);
        Assert.Equal(100, HeroInfo.Score);
        Engine.Run(0.3f);
        Assert.False(soldier);
        Assert.Single(Effects("Explosive"));

        // A soldier at y = -3 moving down into tiles[4] is destroyed at once, and a WaterAnimation
        // appears at -4 plus HeroInfo.WaterAnimationHeight.
        GameObject swimmer = Spawn("EnemyRun", 0, -3);
        Engine.Run(0.02f);
        swimmer.GetComponent<Rigidbody2D>().velocity = new Vector2(1, -1);
        Engine.Touch(swimmer, Program.tiles[4]);
        Assert.False(swimmer);
        Assert.Equal(-4 + HeroInfo.WaterAnimationHeight, Effects("WaterAnimation")[0].transform.position.y, 3);

        // A soldier touching the ready hero kills it.
        Engine.Touch(Spawn("EnemyRun", -5, -3), Program.hero);
        Assert.True(HeroInfo.IsDie);
    }

    [Fact]
    public void SoldierLandsOnlyWhileFallingAndSparesAHeroNotReady() {
        Program.GamePlayScene();
        GameObject soldier = Spawn("EnemyRun", 0, 0);
        RunScript runScript = soldier.GetComponent<RunScript>();
        Engine.Run(0.02f);

        // A soldier moving up at y = 2 when it meets tile 0 must stay off the ground.
        runScript.isGround = false;
        soldier.GetComponent<Rigidbody2D>().velocity = new Vector2(1, 2);
        Engine.Touch(soldier, Program.tiles[0]);
        Assert.False(runScript.isGround);

        // While the hero is not ready a soldier's touch spares it, yet the soldier still dies to a
        // hero bullet for 100.
        HeroInfo.IsReadly = false;
        Engine.Touch(soldier, Program.hero);
        Assert.False(HeroInfo.IsDie);
        Engine.Touch(HeroBullet(), soldier);
        Assert.Equal(100, HeroInfo.Score);
    }

    [Fact]
    public void CameraBoxListsTilesInOrderAndSoldiersSpawnOnAnEdgeTileTowardTheHero() {
        Program.GamePlayScene();
        CameraCheckScript cameraCheckScript = Program.runnerGroup.cameraCheckScript;
        // Touched in the order 10, 0, 5, the tiles must be listed as 0, 5, 10, and leaving tile 5
        // removes only that tile.
        foreach (int i in new[] { 10, 0, 5 }) {
            Engine.Touch(Program.mainCamera, Program.tiles[i]);
        }
        Assert.Equal(new[] { Program.tiles[0], Program.tiles[5], Program.tiles[10] }, cameraCheckScript.groundActives);
        Engine.Leave(Program.mainCamera, Program.tiles[5]);
        Assert.Equal(new[] { Program.tiles[0], Program.tiles[10] }, cameraCheckScript.groundActives);

        Transform soldier = FirstSoldier();
        // The soldier appears at the x of tile 0 or tile 10, at y = -4 + 0.5 + 0.545 = -2.955. It
        // heads right exactly when it stands to the left of the hero.
        Assert.Contains(soldier.position.x, new[] { Program.tiles[0].transform.position.x, Program.tiles[10].transform.position.x });
        Assert.Equal(-4 + 0.5f + 0.545f, soldier.position.y, 3);
        Assert.Equal(soldier.position.x < Program.hero.transform.position.x, soldier.GetComponent<RunScript>().isMoveRight);
    }

    [Fact]
    public void SoldierSpawnsOnlyWhereTheEdgeTilePassesTheScreenRule() {
        Program.GamePlayScene();
        // With tiles 2 and 10 in the box, the soldier must appear on tile 10 heading left, and
        // tile 2 is never chosen.
        Engine.Touch(Program.mainCamera, Program.tiles[2]);
        Engine.Touch(Program.mainCamera, Program.tiles[10]);

        Transform soldier = FirstSoldier();
        Assert.Equal(Program.tiles[10].transform.position.x, soldier.position.x);
        Assert.False(soldier.GetComponent<RunScript>().isMoveRight);
    }

    [Fact]
    public void NoSoldierMidScreenOnWaterOnTheBridgeOrWhileTheBoss() {
        Program.GamePlayScene();
        // With tile 0 made water and tile 10 named Bridge, only the mid tile 5 is left, so no
        // soldier may appear within 4 s.
        Program.tiles[0].tag = "WaterGround";
        Program.tiles[10].name = "Bridge";
        foreach (int i in new[] { 0, 5, 10 }) {
            Engine.Touch(Program.mainCamera, Program.tiles[i]);
        }
        Assert.Null(FirstSoldier());

        // Tile 7, moved onto tile 5's spot, is also mid-screen, so still no soldier appears.
        Program.tiles[7].transform.position = Program.tiles[5].transform.position;
        Engine.Touch(Program.mainCamera, Program.tiles[7]);
        Assert.Null(FirstSoldier());

        // With both edge tiles restored, touching the boss must still keep soldiers from spawning.
        Program.tiles[0].tag = "Ground";
        Program.tiles[10].name = "Ground";
        Engine.Touch(Program.mainCamera, Program.boss.gameObject);
        Assert.Null(FirstSoldier());
    }

    /// <summary>
    /// The first soldier within 4 s, as it spawns.
    /// </summary>
    static Transform FirstSoldier() {
        // Runs up to 200 steps of 0.02 s, four seconds in all, and stops as soon as the group has
        // a child. It returns null if none appeared.
        Transform group = Program.runnerGroup.transform;
        for (int i = 0; i < 200 && group.childCount == 0; i++) {
            Engine.Run(0.02f);
        }
        return group.childCount > 0 ? group.GetChild(0) : null;
    }
}
