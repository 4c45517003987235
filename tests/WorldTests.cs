/*
 * Checks bullets, the checkpoint, crystals and the chest, spikes, the kill zone, the explosion
 * trap, the sliding platform and the dialogue marker, by placing the player, stepping the level
 * and reading the results.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class WorldTests : Game
{
    [Fact]
    public void BulletsHurtTheirTargetAndAreRemovedButStayOnTheirExceptions()
    {
        Put("Player", 38);
        Level.Play(1, 0, GlobalStringVar.FIRE_BUTTON);
        var bullet = Newest;
        Level.Play(12);
        // Twelve steps on, the bullet is still alive past x 40.5; within 30 more steps it is gone
        // and the melee enemy is down to 2 health.
        Assert.True(bullet.inScene && bullet.transform.position.x > 40.5f);
        Level.Play(30);
        Assert.False(bullet.inScene);
        Assert.Equal(2, Of<Health>("MeleeEnemy").currentHealth);

        Put("Player", 57);
        Of<Shooter>("Turret").Shoot(-1);
        Level.Play(30);
        Assert.Equal(4, Of<Health>("Player").currentHealth);

        Put("Player", 0);
        Of<Shooter>("Turret").Shoot(-1);
        var plain = Newest;
        Of<Shooter>("Turret").Shoot(-1);
        var spikes = Newest;
        // Both bullets are fired the same way and only the second is flagged isSpikes. Placed at x
        // 50.5, the lower, flagged bullet is removed within four steps, while the higher, plain
        // one survives.
        spikes.GetComponent<DamagDiller>().Set("isSpikes", true);
        plain.transform.position = new Vector3(50.5f, 0.8f, 0);
        spikes.transform.position = new Vector3(50.5f, 0.2f, 0);
        Level.Play(4);
        Assert.True(plain.inScene);
        Assert.False(spikes.inScene);
    }

    [Fact]
    public void CheckpointLightsUpOnceAndBecomesTheRespawnPoint()
    {
        Put("Player", 4);
        Level.Play(1);
        Assert.True(Obj("FlashlightOn").activeSelf);
        Assert.False(Obj("FlashlightOff").activeSelf);
        Assert.Equal(Obj("CheckPoint").transform.position, Of<PlayerMovement>("Player").restartPlayerPos);
    }

    [Fact]
    public void CrystalsAndChestsAddToTheCountAndLeaveTheLevel()
    {
        var score = Of<TotalLevelScore>("Crystals");
        var count = Of<TextMeshProUGUI>("CrystalCount");
        Assert.Equal(4, score.GetNumberCrystals());
        Put("Player", 7);
        Level.Play(1);
        // The crystal adds one to the shown count and leaves 3 of the 4 uncollected.
        Assert.Equal("1", count.text);
        Assert.Equal(3, score.GetCurentNumberCrystals());
        Assert.Null(Obj("Crystal"));

        Put("Player", 9);
        Level.Play(1);
        // The chest raises the shown count from 1 to 4, but it stays for one more step before it
        // is removed.
        Assert.Equal("4", count.text);
        Assert.NotNull(Obj("Chest"));
        Level.Play(1);
        Assert.Null(Obj("Chest"));
        score.MinusCrystal(1);
        Assert.Equal(0, score.GetCurentNumberCrystals());
    }

    [Fact]
    public void SpikesHitOnceATouchAndAgainOnlyAfterLeaving()
    {
        var health = Of<Health>("Player");
        Put("Player", 12);
        Level.Play(50);
        Assert.Equal(4, health.currentHealth);
        Put("Player", 14);
        Level.Play(1);
        // Staying 50 steps on the spikes costs only one point; stepping off to x 14 and back costs
        // the next point.
        Put("Player", 12);
        Level.Play(1);
        Assert.Equal(3, health.currentHealth);
    }

    [Fact]
    public void KillZoneOpensTheDeathScreenAtOnce()
    {
        Put("Player", 105, -5);
        Level.Play(1);
        Assert.True(Obj("DeathScreen").activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ExplosionTrapShowsOnTouchThenBlowsUpAndIsRemoved()
    {
        Put("Player", 70);
        Level.Play(1);
        Assert.True(Of<SpriteRenderer>("Explosion").enabled);
        Assert.False(Of<PointEffector2D>("Explosion").enabled);
        // The touch shows the sprite while the effector stays off; 26 steps later the effector is
        // on, and 15 steps after that the trap is gone.
        Level.Play(26);
        Assert.True(Of<PointEffector2D>("Explosion").enabled);
        Assert.NotNull(Obj("Trap"));
        Level.Play(15);
        Assert.Null(Obj("Trap"));
    }

    [Fact]
    public void SlidingPlatformComesBackFromALimit()
    {
        Level.Play(70);
        float x = X("SlidingPlatform");
        // After 70 steps the platform is left of x 83; 50 more steps carry it back right by more
        // than one unit.
        Assert.True(x < 83);
        Level.Play(50);
        Assert.True(X("SlidingPlatform") > x + 1);
    }

    [Fact]
    public void DialogueMarkerMovesToItsNextPointOnEachTouchAndStaysAfterTheLast()
    {
        foreach (float point in new[] { 18f, 21f, 21f })
        {
            Put("Player", X("DialogueMarker"));
            Level.Play(2);
            // Each touch moves the marker to its next point, first 18 and then 21, and a third
            // touch leaves it at 21.
            Assert.Equal(point, X("DialogueMarker"));
        }
    }
}
