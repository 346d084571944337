/*
 * These tests check each level piece by starting the game on the level that holds it and watching
 * positions, scales, sounds, colours and sprites over game time. PlayLevel starts play on a level,
 * while Start with a click on Play only shows it in level select, which is enough for pieces that
 * move on their own. WaitUntil runs 60 frames a second until a condition holds, so these checks
 * allow timing slack, and the fixed waits check exact times.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 21 to 28: the level pieces, each in the example's level that holds it.</summary>
public class LevelPieceTests : GameTest
{
    [Fact]
    public void BulletShooter_FiresABulletPushedAlongItsDirection()
    {
        // The shooter fires while the level is only shown in level select, without Start_Game.
        Start(3);
        Run("click Play");
        WaitUntil(() => GameObject.Find("Bullet_F2B(Clone)") != null, 3);
        Transform bullet = GameObject.Find("Bullet_F2B(Clone)").transform;
        float z = bullet.position.z;

        // The bullet travels toward smaller z and keeps its x.
        Run("wait 0.2");
        Assert.True(bullet.position.z < z);
        Assert.Equal(-0.5f, bullet.position.x);
    }

    [Fact]
    public void PooledBullets_AreSwitchedOnInTurn_AndOneLeavingIsSentBackSwitchedOff()
    {
        Start(1);
        // The pool is read from level 0, which is shown when the game loads.
        GameObject[] pool = GameObject.Find("Bullet_Shooter_New").GetComponent<Bullet_Shooter_New>().bullet;
        // Level 0, shown at load, is left for level 1 and shown again.
        Run("click Play", "wait 3", "click Start_Level_PreviousLevelSelect");
        // Bullets are switched on one at a time: the first, then the second within a further 1.2
        // s.
        WaitUntil(() => pool[0].activeSelf, 1.2f);
        Assert.False(pool[1].activeSelf);
        WaitUntil(() => pool[1].activeSelf, 1.2f);

        // A bullet that has left is switched off and moved back to the shooter's position.
        WaitUntil(() => !pool[0].activeSelf, 2);
        Assert.Equal(new Vector3(1, 0.124f, -0.7f), pool[0].transform.position);
    }

    [Fact]
    public void DangerZone_StartsTheWarning_ThenSlowsTimeAndFires()
    {
        // Reaching the zone starts the warning sound; the shot comes between 2.9 s and 3.1 s
        // later.
        PlayLevel(5);
        AudioSource warning = GameObject.Find("Danger_Zone").GetComponent<AudioSource>();
        Run("tilt 1 0 0");
        WaitUntil(() => warning.isPlaying);
        Run("wait 2.9");
        Assert.Null(GameObject.Find("Bullet_F2B(Clone)"));

        Run("wait 0.2");
        // Time.Advance scales each step by timeScale, so from here game time runs at a fifth of
        // the host's waits.
        Assert.Equal(0.2f, Time.timeScale);
        AssertNear(new Vector3(0, 0.124f, 0.8f), GameObject.Find("Bullet_F2B(Clone)").transform.position, 0.05f);
    }

    [Fact]
    public void Fan_PushesTheBallAlongItsDirection()
    {
        PlayLevel(2);
        Run("tilt 1 0 0");
        WaitUntil(() => ball.transform.position.x > -0.1f);

        // Rolling 0.4 from the start without the fan gives about 1.15.
        Assert.True(ball.GetComponent<Rigidbody>().velocity.x > 1.6f);
        // The fan also plays its sound while it pushes.
        Assert.True(GameObject.Find("Fan").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Spikes_RiseWhenTouchedAndLowerAfterFiveSeconds_AndTheAutomaticOnesRiseAndLowerByThemselves()
    {
        // A touched spike rises to a z scale of 0.4, stays up for 5 s, checked at 4.9 s and 5.1 s,
        // then drops to 0.0001; the automatic one switches between 0.4 and 0.08 on its own.
        PlayLevel(6);
        Transform spike = GameObject.Find("Destroyer").transform, auto = GameObject.Find("Destroyer_Auto").transform;
        Run("tilt 1 0 0");
        WaitUntil(() => spike.localScale.z == 0.4f, 3);
        Run("wait 4.9");
        Assert.Equal(0.4f, spike.localScale.z);
        Run("wait 0.2");
        Assert.Equal(0.0001f, spike.localScale.z);

        WaitUntil(() => auto.localScale.z == 0.4f);
        WaitUntil(() => auto.localScale.z == 0.08f);
    }

    [Fact]
    public void Laser_MovesToItsTargetAndLoops()
    {
        // The laser moves 0.6 along -z per second, compared to three decimal places, and comes
        // back past 0.7 within 2 s, so it loops.
        Start(7);
        Run("click Play", "wait 0.1");
        Transform laser = GameObject.Find("Laser").transform;
        float z = laser.position.z;

        Run("wait 1");
        Assert.Equal(z - 0.6f, laser.position.z, 3);
        WaitUntil(() => laser.position.z > 0.7f, 2);
    }

    [Fact]
    public void Locks_OpenTheirGatesOrDoTheirLevelsSpecialCase_AndAreAllPutBackOnReplay()
    {
        // Level 8 holds the lock pieces; gate positions are kept so replay can be checked against
        // them.
        PlayLevel(8);
        Lock_Unlock_Management locks = gm.GetComponent<Lock_Unlock_Management>();
        Vector3 gate = locks.L_11_Gate.transform.position, gate37 = locks.L_37_Gate.transform.position;
        Run("wait 0.5");
        Assert.NotEqual(Quaternion.identity.ToString(), locks.L_31_RotatingWalls.transform.rotation.ToString());

        // After 3 s of rolling, both gates are at the same spot, the rotator runs, the rotating
        // walls stop, the laser trigger cubes are off and the first seven lock icons show
        // unlocked.
        Run("tilt 1 0 0", "wait 3");
        AssertNear(new Vector3(1.2f, 0.124f, 1.2f), locks.L_11_Gate.transform.position);
        AssertNear(new Vector3(1.2f, 0.124f, 1.2f), locks.L_37_Gate.transform.position);
        Assert.True(locks.L_17_Rotator.GetComponent<AutoRotation>().enabled);
        Assert.False(locks.L_31_RotatingWalls.GetComponent<AutoRotation>().enabled);
        Assert.False(locks.L_52_Laser_TriggerCube.activeSelf || locks.L_73_Laser_TriggerCube.activeSelf || locks.L_92_Laser_TriggerCube.activeSelf);
        Assert.All(locks.lockIcon_Locks.Take(7), l => Assert.Equal("Lock_Unlocked", l.GetComponent<SpriteRenderer>().sprite.name));

        // Replay restores every piece and sets every lock icon, not only the first seven, to
        // locked.
        Run("click RePlayThecurrentLevel", "wait 0.5");
        Assert.Equal(gate, locks.L_11_Gate.transform.position);
        Assert.Equal(gate37, locks.L_37_Gate.transform.position);
        Assert.False(locks.L_17_Rotator.GetComponent<AutoRotation>().enabled);
        Assert.Equal(Quaternion.identity.ToString(), locks.L_17_Rotator.transform.rotation.ToString());
        Assert.True(locks.L_31_RotatingWalls.GetComponent<AutoRotation>().enabled);
        Assert.True(locks.L_52_Laser_TriggerCube.activeSelf && locks.L_73_Laser_TriggerCube.activeSelf && locks.L_92_Laser_TriggerCube.activeSelf);
        Assert.All(locks.lockIcon_Locks, l => Assert.Equal("Lock_Locked", l.GetComponent<SpriteRenderer>().sprite.name));
    }

    [Fact]
    public void SwitchTile_HoldsItsGateOpenWhileTheBallStandsOnIt_AndTheRedSquareOpensGatesAndRelocksTheLock()
    {
        // The level lock is set to unlocked by hand so that relocking by the red square can be
        // seen.
        PlayLevel(9);
        Lock_Unlock_Management locks = gm.GetComponent<Lock_Unlock_Management>();
        Transform gate = locks._2X_Gate_54.transform;
        Vector3 closed = gate.position;
        SpriteRenderer levelLock = GameObject.Find("Lock_9").GetComponent<SpriteRenderer>();
        levelLock.sprite = new Sprite("Lock_Unlocked");
        Run("tilt 1 0 0");
        // While the switch shows unlocked, its gate has moved to a larger z within 0.05 s.
        WaitUntil(() => GameObject.Find("Switch_2X").GetComponent<SpriteRenderer>().sprite.name == "Switch_Unlocked");
        Run("wait 0.05");
        Assert.True(gate.position.z > closed.z);
        Vector3 open = gate.position;

        // When the switch shows locked again, the gate moves back within 1 s, and the red square
        // has opened L_47 and relocked the lock.
        WaitUntil(() => GameObject.Find("Switch_2X").GetComponent<SpriteRenderer>().sprite.name == "Switch_Locked");
        Run("wait 1");
        Assert.True(gate.position.z < open.z);
        Assert.True(locks.L_47_Gate.transform.position.z > 0.8f);
        Assert.Equal("Lock_Locked", levelLock.sprite.name);
    }

    [Fact]
    public void StepTiles_SwitchStepGroupsOnAndOff_AndReplayPutsThemBack()
    {
        // The third step group starts hidden; rolling over the step tiles shows it and hides the
        // first, and replay reverses this.
        PlayLevel(10);
        GameObject[] groups = gm.GetComponent<Lock_Unlock_Management>().L_76_Next_Steps.GetComponent<L_76_Next_StepManager>().nextStepGroups;
        Assert.False(groups[2].activeSelf);
        Run("tilt 1 0 0", "wait 3");
        Assert.True(groups[2].activeSelf);
        Assert.False(groups[0].activeSelf);

        Run("click RePlayThecurrentLevel");
        Assert.True(groups[0].activeSelf && groups[1].activeSelf);
        Assert.False(groups[2].activeSelf);
    }

    [Fact]
    public void BoardSquare_TurnsGreyUnderTheBallAndWhiteAfter()
    {
        // The square shows grey, red 0.5, while the ball is on it and white, red 1, once it has
        // left.
        PlayLevel(10);
        SpriteRenderer square = GameObject.Find("Board_Small_Square").GetComponent<SpriteRenderer>();
        Run("tilt 1 0 0");
        WaitUntil(() => square.color.r == 0.5f);
        WaitUntil(() => square.color.r == 1);
    }

    [Fact]
    public void Trail_ShowsWhenTheBallIsFast()
    {
        // The trail stays off while the ball is still and comes on at speeds of at least
        // playerMoveSpeed / 40; at 150 that is 3.75.
        PlayLevel(2);
        TrailRenderer trail = ball.GetComponent<TrailRenderer>();
        Run("wait 0.1");
        Assert.False(trail.enabled);

        Run("tilt 1 0 0");
        WaitUntil(() => trail.enabled, 2);
        Assert.True(ball.GetComponent<Rigidbody>().velocity.magnitude >= saved.playerMoveSpeed / 40);
    }

    [Fact]
    public void Animation_PlaysForwardOrBackwardWhenItsObjectIsShown()
    {
        // Both walls play the same clip when shown, one forward at speed 1 and one backward at -1
        // from time 1.5.
        Start(10);
        Run("click Play", "wait 0.1");
        Animation rising = GameObject.Find("Rising_Wall").GetComponent<Animation>(), sinking = GameObject.Find("Sinking_Wall").GetComponent<Animation>();

        Assert.Equal("Wall_Move", rising.playing);
        Assert.Equal(1, rising["Wall_Move"].speed);
        Assert.Equal("Wall_Move", sinking.playing);
        Assert.Equal(-1, sinking["Wall_Move"].speed);
        Assert.Equal(1.5f, sinking["Wall_Move"].time);
    }

    [Fact]
    public void ColorPicker_ColoursItsButtonFromTheThreeSliders()
    {
        // The sliders run 0 to 255 and each value is divided by 255: red 255 gives 1, blue 51
        // gives 0.2 and green, unset, gives 0.
        Start();
        Run("click Settings", "set Red_Slider 255", "set Blue_Slider 51", "wait 0.1");

        Color color = GameObject.Find("Color_Button").GetComponent<Image>().color;
        Assert.Equal("RGBA(1.000, 0.000, 0.200, 1.000)", color.ToString());
    }
}
