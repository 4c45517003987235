/*
 * Tests walking, jumping, the firing combo, health, the death-screen buttons and the camera. Each
 * test steps the level with a horizontal input and an optional button, then reads transforms,
 * components and animator parameters.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : Game
{
    [Fact]
    public void WalkingMovesThePlayerEitherWayAndFlipsTheSpriteToFaceIt()
    {
        var sprite = Of<SpriteRenderer>("Player");
        Level.Play(10, 1);
        Assert.True(X("Player") > 0.5f);
        Assert.False(sprite.flipX);
        Level.Play(20, -1);
        Assert.True(X("Player") < -0.5f);
        Assert.True(sprite.flipX);

        // With isAttack set, the player must not move even under input, so x stays the same over
        // ten steps.
        Of<AttacControulere>("Player").isAttack = true;
        Level.Play(1);
        float x = X("Player");
        Level.Play(10, 1);
        Assert.Equal(x, X("Player"));
    }

    [Fact]
    public void JumpRisesFromTheGroundAndLandsButDoesNothingInTheAir()
    {
        var rb = Of<Rigidbody2D>("Player");
        Level.Play(1, 0, GlobalStringVar.JUMP_BUTTON);
        Level.Play(10);
        Assert.True(Obj("Player").transform.position.y > 1);
        // A second press while airborne must not launch the player again, so vertical speed stays
        // below 5.
        Level.Play(1, 0, GlobalStringVar.JUMP_BUTTON);
        Assert.True(rb.linearVelocity.y < 5);
        Level.Play(60);
        Assert.Equal(0, rb.linearVelocity.y);
        // Sixty steps let the player fall back and land with zero vertical speed, between y 0.5
        // and 0.7.
        Assert.InRange(Obj("Player").transform.position.y, 0.5f, 0.7f);
    }

    [Fact]
    public void FireRunsTheComboPlaysTheClipAndShootsTheWayThePlayerFaces()
    {
        var animator = Of<Animator>("Player");
        // One press per index, with an idle step between presses, moves the Attack parameter
        // through 1, 2, 3, 4 and back to 1.
        foreach (int index in new[] { 1, 2, 3, 4, 1 })
        {
            Level.Play(1, 0, GlobalStringVar.FIRE_BUTTON);
            Assert.Equal(index, animator.parameters["Attack"]);
            Level.Play(1);
        }
        Assert.Equal("Attack", Of<AudioSource>("Player").played.name);
        Assert.True(Newest.GetComponent<Rigidbody2D>().linearVelocity.x > 0);

        // After 30 idle steps the combo restarts at 1 instead of going on to 2, and input -1 sends
        // the shot left.
        Level.Play(30);
        Level.Play(1, -1, GlobalStringVar.FIRE_BUTTON);
        Assert.Equal(1, animator.parameters["Attack"]);
        Assert.True(Newest.GetComponent<Rigidbody2D>().linearVelocity.x < 0);
    }

    [Fact]
    public void HealthIgnoresASecondHitWhileInvulnerableAndEndsTheCharacterAtZero()
    {
        var health = Of<Health>("Player");
        health.TakeDamage(1);
        health.TakeDamage(1);
        Assert.Equal(4, health.currentHealth);
        // A second hit right after the first is ignored; after 40 steps a hit counts again.
        Level.Play(40);
        health.TakeDamage(1);
        Assert.Equal(3, health.currentHealth);
        Level.Play(40);
        // Three damage takes health from 3 to 0, which opens the death screen and stops time.
        health.TakeDamage(3);
        Assert.True(Obj("DeathScreen").activeSelf);
        Assert.Equal(0, Time.timeScale);

        Of<Health>("MeleeEnemy").TakeDamage(3);
        Level.Play(1);
        Assert.Null(Obj("MeleeEnemy"));
    }

    [Fact]
    public void HpBarFillsWithTheShareOfHealthLeft()
    {
        Of<Health>("Player").TakeDamage(2);
        Level.Play(1);
        // 5 minus 2 leaves 3, and 3 of 5 is a fill of 0.6.
        Assert.Equal(0.6f, Of<Image>("HPBar").fillAmount, 3);
    }

    [Fact]
    public void DeathScreenContinuesAtTheCheckpointRestartsTheLevelAndQuits()
    {
        var ui = Of<UIStateMachine>("Canvas");
        // Moving to x 4 touches the checkpoint, so continuing after death respawns the player
        // there.
        Put("Player", 4);
        Level.Play(1);
        Of<Health>("Player").TakeDamage(5);
        ui.ContinueGame();
        Assert.Equal(Obj("CheckPoint").transform.position, Obj("Player").transform.position);
        Assert.Equal(5, Of<Health>("Player").currentHealth);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Obj("DeathScreen").activeSelf);

        var player = Obj("Player");
        ui.RestartingLevel();
        Assert.NotSame(player, Obj("Player"));
        Assert.Equal(0, X("Player"));

        bool quit = false;
        System.Action onQuit = () => quit = true;
        // Application.quitting is static, so the handler is removed right after the call and
        // cannot fire during later tests.
        Application.quitting += onQuit;
        Of<UIStateMachine>("Canvas").CloseGame();
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void CameraKeepsItsOffsetFromTheMovingPlayer()
    {
        Level.Play(20, 1);
        Level.Play(2);
        Assert.True(X("Camera") > 1);
        Assert.Equal(X("Player"), X("Camera"), 3);
        Assert.Equal(2, Obj("Camera").transform.position.y);
    }
}
