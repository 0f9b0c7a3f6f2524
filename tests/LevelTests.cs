/*
 * Level tests build the gameplay scene, start enemies by touching them with the main camera,
 * advance time with Engine.Run and land hero bullets with touches. They then check the bullets
 * spawned, the Animator triggers, the score and which objects remain. Destroyed objects convert to
 * false, which the Assert.False checks on enemies rely on.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {

    [Fact]
    public void TurretStartedByTheCameraFiresABurstOfThreeAtTheHeroAndDiesToAHeroBullet() {
        Program.GamePlayScene();
        SpinerScript spiner = Program.spiner;
        // Three units straight below the turret, so every bullet is expected at -3 on y.
        Program.hero.transform.position = spiner.transform.position + new Vector3(0, -3, 0);
        Engine.Run(1);
        // A second with no camera touch must fire nothing, so the turret waits to be seen.
        Assert.Empty(Engine.FindAll<EnemyBulletScript>());

        Engine.Touch(Program.mainCamera, spiner.gameObject);
        // By 1.8 s after the camera touch the burst must be complete, three bullets.
        Engine.Run(1.8f);
        List<EnemyBulletScript> bullets = Engine.FindAll<EnemyBulletScript>();
        Assert.Equal(3, bullets.Count);
        Assert.All(bullets, bullet => Assert.Equal(-3, bullet.GetComponent<Rigidbody2D>().velocity.y, 3));

        Engine.Touch(HeroBullet(), spiner.gameObject);
        // The 500 points arrive at the hit itself, before any Run; the turret object goes within
        // the next 0.3 s.
        Assert.Equal(500, HeroInfo.Score);
        Engine.Run(0.3f);
        Assert.False(spiner);
    }

    [Fact]
    public void TurretAimsInFortyFiveDegreeSteps() {
        // Each case pairs the hero's offset from the turret with the bullet velocity expected; on
        // the diagonal a speed of 3 splits as 3 × cos 45° ≈ 2.121 on each axis.
        var cases = new[] {
            (new Vector3(0, -3, 0), new Vector2(0, -3)),
            (new Vector3(0, 3, 0), new Vector2(0, 3)),
            (new Vector3(-3, 0, 0), new Vector2(-3, 0)),
            (new Vector3(3, 0, 0), new Vector2(3, 0)),
            (new Vector3(-3, -3, 0), new Vector2(-2.121f, -2.121f)),
        };
        foreach ((Vector3 heroOffset, Vector2 speed) in cases) {
            // The loop runs inside one test, so the constructor's reset happens only once and each
            // case must reset and rebuild the scene itself.
            Engine.Reset();
            Program.GamePlayScene();
            Program.hero.transform.position = Program.spiner.transform.position + heroOffset;
            Engine.Touch(Program.mainCamera, Program.spiner.gameObject);
            Engine.Run(0.6f);
            // Exactly one bullet is expected 0.6 s after the camera touch.
            Vector2 velocity = Assert.Single(Engine.FindAll<EnemyBulletScript>()).GetComponent<Rigidbody2D>().velocity;
            Assert.Equal(speed.x, velocity.x, 2);
            Assert.Equal(speed.y, velocity.y, 2);
        }
    }

    [Fact]
    public void HidingTurretShowsFiresOnceAndHides() {
        Program.GamePlayScene();
        SpinerScript spiner = Program.spiner;
        // With isHide set, the turret is expected to move between y = -1 and y = 0 at x = 2, as
        // the later checks on y show.
        spiner.isHide = true;
        spiner.positionHide = new Vector3(2, -1, 0);
        spiner.positionShow = new Vector3(2, 0, 0);
        Engine.Touch(Program.mainCamera, spiner.gameObject);

        // At 3.2 s it stands at y = 0 and has not fired; its one shot comes within the next 0.4 s,
        // at -3 on x.
        Engine.Run(3.2f);
        Assert.Equal(0, spiner.transform.position.y);
        Assert.Empty(Engine.FindAll<EnemyBulletScript>());
        Engine.Run(0.4f);
        Assert.Equal(-3, Assert.Single(Engine.FindAll<EnemyBulletScript>()).GetComponent<Rigidbody2D>().velocity.x, 3);

        // By 6.2 s it is back at y = -1 with the triggers hide, show, hide, and it has fired no
        // second bullet.
        Engine.Run(2.6f);
        Assert.Equal(-1, spiner.transform.position.y);
        Assert.Equal(new[] { "hide", "show", "hide" }, Triggers(spiner.gameObject));
        Assert.Single(Engine.FindAll<EnemyBulletScript>());
        // A hit while it is hidden must score nothing.
        Engine.Touch(HeroBullet(), spiner.gameObject);
        Assert.Equal(0, HeroInfo.Score);
    }

    [Fact]
    public void Tank1OpensFiresAfterItsGunIsOutAndLeavesAWreck() {
        Program.GamePlayScene();
        Tank1Script tank = Program.tank1;
        // The camera touch alone triggers both doors to open.
        Engine.Touch(Program.mainCamera, tank.gameObject);
        Assert.Equal(new[] { "open" }, Triggers(tank.leftDoorGO));
        Assert.Equal(new[] { "open" }, Triggers(tank.rightDoorGO));

        Engine.Run(1);
        // After 1 s the gun is out but the tank is not yet active, and five bullets land in that
        // window.
        Assert.True(tank.gunGO.activeSelf);
        Assert.False(tank.isActive);
        Shoot(tank.gameObject, 5);
        // The tank is active by 1.7 s, and a gun trigger follows by 2.3 s.
        Engine.Run(0.7f);
        Assert.True(tank.isActive);
        Engine.Run(0.6f);
        Assert.Contains("gun", Triggers(tank.gunGO));

        // Four more bullets leave it standing; the tenth hit in all, the five from before it was
        // active included, destroys both that bullet and the tank.
        Shoot(tank.gameObject, 4);
        Assert.True(tank);
        GameObject lastBullet = HeroBullet();
        Engine.Touch(lastBullet, tank.gameObject);
        Assert.False(lastBullet);
        Assert.False(tank);
        // The kill is worth 300. The gun's sprite turns to the wreck, and its trigger count stays
        // fixed over the next 3 s, so the wreck does not fire.
        Assert.Equal(300, HeroInfo.Score);
        Assert.Equal("tank_destroy", tank.gunGO.GetComponent<SpriteRenderer>().sprite.name);
        int shots = Triggers(tank.gunGO).Count;
        Engine.Run(3);
        Assert.Equal(shots, Triggers(tank.gunGO).Count);
    }

    [Fact]
    public void Tank2FiresOnlyAtAHeroToItsLeftAndBlowsUp() {
        Program.GamePlayScene();
        Tank2Script tank = Program.tank2;
        Engine.Touch(Program.mainCamera, tank.gameObject);
        Engine.Run(0.6f);
        // With the hero where the scene puts it, the tank fires exactly once in 0.6 s.
        Assert.Equal(new[] { "gun" }, Triggers(tank.gunShotGO));

        // Once the hero is three units to the right of the tank, the tank must fire no further
        // shot over 3 s.
        Program.hero.transform.position = tank.transform.position + new Vector3(3, 0, 0);
        Engine.Run(3);
        Assert.Single(Triggers(tank.gunShotGO));

        Shoot(tank.gameObject, 8);
        Engine.Run(0.6f);
        // Eight hits and then 0.6 s leave five Explosive clones, no tank, and a score of 500.
        Assert.Equal(5, Effects("Explosive").Count);
        Assert.False(tank);
        Assert.Equal(500, HeroInfo.Score);
    }

    [Fact]
    public void BossFiresFromBothGunsLosesThemAndItsCoreEndsTheLevel() {
        Program.GamePlayScene();
        BossScript boss = Program.boss;
        // The camera stands at x = 16 before the boss is touched, and the touch sets Common.IsBoss
        // at once.
        Program.mainCamera.transform.position = new Vector3(16, 0, 0);
        Engine.Touch(Program.mainCamera, boss.gameObject);
        Assert.True(Common.IsBoss);
        Engine.Run(1.3f);
        Assert.Contains("shot", Triggers(boss.leftGO));
        Assert.Contains("shot", Triggers(boss.rightGO));
        // After 1.3 s both guns have shot, four boss bullets in all, each moving left at between 2
        // and 8 units a second.
        Assert.Equal(4, Engine.FindAll<BossBulletScript>().Count);
        Assert.All(Engine.FindAll<BossBulletScript>(), bullet => Assert.InRange(bullet.GetComponent<Rigidbody2D>().velocity.x, -8, -2));

        // Ten hits kill the left gun for 1000. Its trigger count then freezes while the right gun
        // keeps shooting.
        Shoot(boss.leftGO, 10);
        Assert.Equal(1000, HeroInfo.Score);
        Assert.Equal("die", Triggers(boss.leftGO)[Triggers(boss.leftGO).Count - 1]);
        int leftShots = Triggers(boss.leftGO).Count;
        int rightShots = Triggers(boss.rightGO).Count;
        Engine.Run(1.3f);
        Assert.Equal(leftShots, Triggers(boss.leftGO).Count);
        Assert.True(Triggers(boss.rightGO).Count > rightShots);

        // Twenty hits on the core add 10000, taking the score from 1000 to 11000, and remove
        // obsHero at once.
        Shoot(boss.lightGO, 20);
        Assert.Equal(11000, HeroInfo.Score);
        Assert.False(boss.obsHero);
        // 1.6 s later the core has its die trigger, overShows[0] is on and spinerDie is gone, but
        // the level is not finished. It finishes within the next 2.5 s, so between 1.6 and 4.1 s
        // after the kill.
        Engine.Run(1.6f);
        Assert.Contains("die", Triggers(boss.lightGO));
        Assert.True(boss.overShows[0].activeSelf);
        Assert.False(boss.spinerDie);
        Assert.False(HeroInfo.IsGameFinish);
        Engine.Run(2.5f);
        Assert.True(HeroInfo.IsGameFinish);
    }

    [Fact]
    public void EnemyBulletFliesLeavesTheScreenAndKillsOnlyAReadyLivingHero() {
        Program.GamePlayScene();
        // A prefab copy at the origin, set flying left at 3 units a second.
        GameObject bullet = Spawn("EnemyBulletN", 0, 0);
        bullet.GetComponent<EnemyBulletScript>().StartFly(new Vector2(-3, 0));
        // A touch straight after the scene is built must leave the hero alive.
        Engine.Touch(bullet, Program.hero);
        Assert.False(HeroInfo.IsDie);

        // One second at -3 puts the bullet at x = -3. The touch now kills the hero, removes the
        // bullet and leaves one BulletExplosive where it hit.
        Engine.Run(1);
        Assert.Equal(-3, bullet.transform.position.x, 3);
        Engine.Touch(bullet, Program.hero);
        Assert.True(HeroInfo.IsDie);
        Assert.False(bullet);
        Assert.Equal(-3, Assert.Single(Effects("BulletExplosive")).transform.position.x, 3);

        // With the hero already dead, a second bullet's touch must neither remove that bullet nor
        // add an explosion.
        GameObject late = Spawn("EnemyBulletN", 8.8f, 0);
        Engine.Touch(late, Program.hero);
        Assert.True(late);
        Assert.Single(Effects("BulletExplosive"));
        // At 3 units a second, 0.1 s takes it from x = 8.8 to 9.1, and by then it must have been
        // destroyed.
        late.GetComponent<EnemyBulletScript>().StartFly(new Vector2(3, 0));
        Engine.Run(0.1f);
        Assert.False(late);
    }

    [Fact]
    public void MountainsFollowOnlyTheCameraXOppositeAtTheirSpeed() {
        Program.GamePlayScene();
        // One step runs before the start is read, so the checks measure only the camera moves.
        Engine.Run(0.02f);
        Vector3 start = Program.mountain.transform.position;

        Program.mainCamera.transform.position = new Vector3(2, 0, 0);
        Engine.Run(0.02f);
        // Moving the camera +2 on x must move the mountain -1 on x.
        Assert.Equal(start.x - 1, Program.mountain.transform.position.x, 3);

        // Moving the camera 3 on y must leave the mountain's x and y where they were.
        Program.mainCamera.transform.position = new Vector3(2, 3, 0);
        Engine.Run(0.02f);
        Assert.Equal(start.x - 1, Program.mountain.transform.position.x, 3);
        Assert.Equal(start.y, Program.mountain.transform.position.y, 3);
    }
}
