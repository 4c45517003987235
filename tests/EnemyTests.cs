/*
 * Places enemies and the player, steps the level, and checks each enemy's velocity, the player's
 * health and whether objects remain.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Game
{
    [Fact]
    public void MeleeEnemyTurnsAtAStopperChasesThePlayerAndHitsOnceACooldown()
    {
        var rb = Of<Rigidbody2D>("MeleeEnemy");
        Put("MeleeEnemy", 40.7f);
        Level.Play(8);
        // Starting from x 40.7, the enemy moves right; moving the player to x 37 then turns it
        // left.
        Assert.True(rb.linearVelocity.x > 0);
        Put("Player", 37);
        Level.Play(2);
        Assert.True(rb.linearVelocity.x < 0);

        var health = Of<Health>("Player");
        Put("Player", X("MeleeEnemy"));
        Level.Play(3);
        Assert.Equal(4, health.currentHealth);
        // Health starts at 5 and the first contact takes it to 4; 55 more steps bring no hit, and
        // the second lands within the next 30.
        Level.Play(55);
        Assert.Equal(4, health.currentHealth);
        Level.Play(30);
        Assert.Equal(3, health.currentHealth);
    }

    [Fact]
    public void KamikazeTurnsAtAStopperAndHurtsThePlayerOnceThenIsRemoved()
    {
        var rb = Of<Rigidbody2D>("Kamikaze");
        Put("Kamikaze", 25.7f);
        Level.Play(8);
        Assert.True(rb.linearVelocity.x > 0);
        Put("Player", X("Kamikaze"));
        Level.Play(3);
        // The player's health drops from 5 to 3, so the kamikaze deals two points in one hit.
        Assert.Equal(3, Of<Health>("Player").currentHealth);
        Assert.Null(Obj("Kamikaze"));
    }

    [Fact]
    public void TurretShootsLeftAfterItsTimer()
    {
        // There is no bullet after 146 steps in all, and one appears within ten more.
        Level.Play(145);
        Assert.Null(Obj("TurretBullet(Clone)"));
        Level.Play(10);
        var bullet = Obj("TurretBullet(Clone)");
        Assert.True(bullet.transform.position.x < 59.2f);
        Assert.True(bullet.GetComponent<Rigidbody2D>().linearVelocity.x < 0);
    }
}
