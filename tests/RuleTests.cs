/*
 * Checks single rules of the dialog, car, health and grenade scripts, reusing the PlayerTests and
 * WorldTests fixtures. It covers which controls a failed or paused dialog hides for each level and
 * mode, that the stored open level never drops, that the last car life blasts once, that hitting
 * the heli fails, that each fail cause fires once, and that a thrower with no grenades throws
 * nothing.
 */
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests
{
    [Fact]
    public void DialogsHideTheControlsOfTheSceneAndMode()
    {
        // Builds a level's dialogs, runs one frame, applies the mode's static flags after that
        // frame, then fails the level and returns the dialogs for inspection.
        GameDialogs Failed(int level, System.Action mode)
        {
            GameDialogs d = Scene.Dialogs(level);
            Host.Frames(1);
            mode();
            d.Dia_Failed();
            return d;
        }
        // On foot in level 4 the sniper button and player stay shown, while racepad is hidden and
        // the fighter's radar is off.
        GameDialogs walking = Failed(4, () => { });
        Assert.True(walking.btn_Sniper.activeSelf && walking.player.activeSelf);
        Assert.False(walking.racepad.activeSelf || walking.fighter.GetComponent<RadarSystem>().enabled);
        // With a gun already selected, or in level 6, the sniper button is hidden too.
        Assert.False(Failed(4, () => TimeController.gunIsSelected = true).btn_Sniper.activeSelf);
        Assert.False(Failed(6, () => { }).btn_Sniper.activeSelf);
        // In sniper mode the player and character button go off and racepad stays shown.
        GameDialogs sniper = Failed(5, () => TimeController.isSniper = true);
        Assert.False(sniper.player.activeSelf || sniper.btn_Character.activeSelf);
        Assert.True(sniper.racepad.activeSelf);
        // In level 10 heli mode both heli joysticks go off while racepad and player stay shown.
        GameDialogs heli = Failed(10, () => TimeController.isHeli = true);
        Assert.False(heli.heliJoy1.activeSelf || heli.heliJoy2.activeSelf);
        Assert.True(heli.racepad.activeSelf && heli.player.activeSelf);
    }

    [Fact]
    public void GettingInACarThenPausingHidesTheCarControlsNotTheWalkingOnes()
    {
        GameDialogs d = Scene.Dialogs(4);
        playerControll p = PlayerTests.Player();
        p.car.AddComponent<carPicker>();
        p.car.AddComponent<RadarSystem>();
        Host.Frames(1);
        PlayerTests.Hit(p, p.collissionDetecter.AddComponent<BoxCollider>());
        // Pausing inside the car hides the car's radar, car button and car controls, but leaves
        // the fighter's radar on and racepad shown.
        d.Dia_Paused(true);
        Assert.False(p.car.GetComponent<RadarSystem>().enabled || d.btn_Car.activeSelf || d.carcontroll.activeSelf);
        Assert.True(d.fighter.GetComponent<RadarSystem>().enabled && d.racepad.activeSelf);
    }

    [Fact]
    public void LevelOpenNeverFalls()
    {
        GameDialogs d = Scene.Dialogs(7);
        // A stored LevelOpen of 9 is above level 7, so winning level 7 leaves it at 9.
        PlayerPrefs.SetInt("LevelOpen", 9);
        Host.Frames(1);
        d.Dia_Success();
        Assert.Equal(9, PlayerPrefs.GetInt("LevelOpen"));
    }

    [Fact]
    public void LastCarLifeBlastsOnceAndTheWreckTakesNoMoreHits()
    {
        Scene.Dialogs(4);
        VehicleCollisionDetecter v = PlayerTests.Car(1);
        GameObject blast = v.transform.GetChild(2).gameObject;
        Collider wall = Scene.Box("wall");
        // With one life, the first wall hit blasts and hides the only life icon.
        PlayerTests.Crash(v, wall);
        Assert.True(blast.activeSelf);
        Assert.False(v.playerLife[0].activeSelf);
        // Blast and icon are reset by hand; a repeat hit changes neither.
        Scene.Hide(blast);
        v.playerLife[0].SetActive(true);
        PlayerTests.Crash(v, wall);
        Assert.False(blast.activeSelf);
        Assert.True(v.playerLife[0].activeSelf);
        // Even after the contact ends and a new one starts, the wreck shows no new blast and
        // lifeCount still reads 1.
        v.SendMessageUpwards("OnCollisionExit", new Collision(wall));
        PlayerTests.Crash(v, wall);
        Assert.False(blast.activeSelf);
        Assert.Equal(1, v.lifeCount);
    }

    [Fact]
    public void HittingTheHeliByCarFails()
    {
        GameDialogs d = Scene.Dialogs(10);
        VehicleCollisionDetecter v = PlayerTests.Car(5);
        Renderer body = new GameObject("polySurface786").AddComponent<Renderer>();
        heliBigFanRotate big = new GameObject("polySurface342").AddComponent<heliBigFanRotate>();
        heliSmallFanRotate small = new GameObject("polySurface785").AddComponent<heliSmallFanRotate>();
        v.grayMaterial = new Material();
        Scene.Hide(d.failed);
        // Hitting the heli grays polySurface786, stops both fans, hides the car button, turns the
        // car radar off, shows the blast and opens the failed dialog by 102 frames.
        PlayerTests.Crash(v, Scene.Box("heli"));
        Assert.Same(v.grayMaterial, body.material);
        Assert.False(big.enabled || small.enabled || v.btn_Car.activeSelf || v.GetComponent<RadarSystem>().enabled);
        Assert.True(v.transform.GetChild(2).gameObject.activeSelf);
        Host.Frames(102);
        Assert.True(d.failed.activeSelf);
    }

    [Fact]
    public void EmptyMagazineAndADeadPlayerEachFailOnce()
    {
        // Runs once with an empty magazine and once with barstop set; each must fail within 3
        // frames, and after the dialog and time are reset the same cause must not fail again.
        foreach (bool dead in new[] { false, true })
        {
            GameDialogs d = Scene.Dialogs(4);
            playerhealth h = Scene.Add<playerhealth>("player");
            h.maincamera = d.gameObject;
            h.BulletMagnizine = dead ? 10 : 0;
            HealthBar.barstop = dead;
            Scene.Hide(d.failed);
            Host.Frames(3);
            Assert.True(d.failed.activeSelf);
            // Only the empty-magazine case writes a message into bulletfinish; the dead-player
            // case leaves the text null.
            Assert.Equal(dead ? null : "You have used all the Bullets.", h.bulletfinish.text);
            Scene.Hide(d.failed);
            Time.timeScale = 1;
            playerhealth.Magzine = 0;
            Host.Frames(3);
            Assert.False(d.failed.activeSelf);
        }
    }

    [Fact]
    public void NoGrenadesLeftThrowsNothing()
    {
        // With no grenades the count shows 0 and clone still holds the object named clone, so no
        // throw replaced it.
        cuberorate c = WorldTests.Thrower(0);
        Assert.Equal("0", c.countgernade.text);
        Assert.Equal("clone", c.clone.name);
    }
}
