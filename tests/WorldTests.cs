/*
 * Exercises the world scripts frame by frame: health and mission bars, enemy routes and waves,
 * enemy fire, punch targeting, target destruction, grenades, heli crashes, traffic stops,
 * objective arrows and spinning parts. Each test builds a scene for a level, places objects at
 * exact positions, advances Host.Frames (optionally with a set frame time) and compares
 * transforms, enabled flags, animations and static counters. Forward and Facing turn a rotation
 * into the direction an object faces and compare it within 0.001.
 */
using UnityEngine;
using Xunit;

public class WorldTests
{
    /// <summary>
    /// Rotating the unit forward vector gives the facing direction; the identity rotation gives (0,
    /// 0, 1).
    /// </summary>
    static Vector3 Forward(Component c) { return c.transform.rotation * Vector3.forward; }

    /// <summary>
    /// The 0.001 tolerance absorbs float error from quaternion math.
    /// </summary>
    static void Facing(Vector3 expected, Component c) { Assert.InRange(Vector3.Distance(expected, Forward(c)), 0, 0.001f); }

    [Fact]
    public void HealthBarDrainsUnderFireFlashesAndStopsAtZero()
    {
        Scene.New(5);
        HealthBar bar = Scene.Add<HealthBar>("bar");
        // While an object tagged chunks is active the bar drains and the blood screen flashes.
        GameObject fire = new GameObject("fire") { tag = "chunks" };
        Host.Frames(1);
        Assert.Equal(0.72891f, bar.transform.localScale.x, 5);
        // The blood screen alternates: on after frame 1, off by frame 3, on again by frame 5.
        Assert.True(bar.bloodscreen.activeSelf);
        Host.Frames(2);
        Assert.False(bar.bloodscreen.activeSelf);
        Host.Frames(2);
        Assert.True(bar.bloodscreen.activeSelf);
        // With no active chunks the screen goes off, bloodchecker clears, and the screen stays
        // off.
        fire.SetActive(false);
        Host.Frames(1);
        Assert.False(bar.bloodscreen.activeSelf || HealthBar.bloodchecker);
        Host.Frames(3);
        Assert.False(bar.bloodscreen.activeSelf);
        fire.SetActive(true);
        // A scale of 0.002 is nearly empty; one more frame under fire sets barstop and hides the
        // bar.
        bar.transform.localScale = new Vector3(0.002f, 1, 1);
        Host.Frames(1);
        Assert.True(HealthBar.barstop);
        Assert.False(bar.gameObject.activeSelf);
    }

    [Fact]
    public void MissionBarShrinksAndFailsAtZero()
    {
        GameDialogs d = Scene.Dialogs(4);
        FailureBar bar = Scene.Add<FailureBar>("bar");
        Scene.Hide(d.failed);
        Host.Frames(1);
        // playerHealth is set after the first frame; two frames later the scale reads 0.73131.
        FailureBar.playerHealth = true;
        Host.Frames(2);
        Assert.Equal(0.73131f, bar.transform.localScale.x, 5);
        // At a scale of 0.0004 there is no fail after 2 frames, but after 4 the dialog opens and
        // time stops.
        bar.transform.localScale = new Vector3(0.0004f, 1, 1);
        Host.Frames(2);
        Assert.False(d.failed.activeSelf);
        Host.Frames(2);
        Assert.True(d.failed.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // Once failed, resetting the dialog and time does not bring it back, so the fail fires
        // once.
        Scene.Hide(d.failed);
        Time.timeScale = 1;
        Host.Frames(3);
        Assert.False(d.failed.activeSelf);
    }

    // An enemy on a route, with the scripts that attack swaps.
    static GameObject Enemy(string name)
    {
        // Starts on a one-point route at its own spot, with charterstop off and Animation so the
        // run clip can be checked.
        GameObject e = new GameObject(name);
        e.AddComponent<charterscript2>().pathsGiven = Scene.Route(new Vector3(0, 0, 0));
        e.AddComponent<charterstop>().enabled = false;
        e.AddComponent<Animation>();
        return e;
    }

    [Fact]
    public void KillsReleaseEnemyWaves()
    {
        Scene.New(14);
        attack a = new GameObject("attack").AddComponent<attack>();
        GameObject[] enemies = { a.enemy2 = Enemy("2"), a.enemy3 = Enemy("3"), a.enemy4 = Enemy("4"), a.enemy6 = Enemy("6"), a.enemy7 = Enemy("7") };
        foreach (GameObject e in enemies) e.SetActive(false);
        a.btnCha = new GameObject("btnCha");
        Host.Frames(1);
        // One kill releases the first wave: btnCha hides, enemy4 stops walking, enemies 2 and 4
        // switch to charterstop, enemy3 plays run and enemy7 keeps walking.
        playerhealth.Enemycounter = 1;
        Host.Frames(1);
        Assert.False(a.btnCha.activeSelf || a.enemy4.GetComponent<charterscript2>().enabled);
        Assert.True(a.enemy2.GetComponent<charterstop>().enabled && a.enemy4.GetComponent<charterstop>().enabled);
        Assert.Equal("run", a.enemy3.GetComponent<Animation>().playing);
        Assert.True(a.enemy7.GetComponent<charterscript2>().enabled);
        // Five kills release the second wave: enemies 6 and 7 switch from walking to charterstop,
        // with enemy6 running.
        playerhealth.Enemycounter = 5;
        Host.Frames(1);
        Assert.False(a.enemy6.GetComponent<charterscript2>().enabled || a.enemy7.GetComponent<charterscript2>().enabled);
        Assert.True(a.enemy6.GetComponent<charterstop>().enabled && a.enemy7.GetComponent<charterstop>().enabled);
        Assert.Equal("run", a.enemy6.GetComponent<Animation>().playing);
    }

    [Fact]
    public void RoutesWalkBackAndForthAndStopAtTheMarker()
    {
        Scene.New(4);
        charterscript2 walker = new GameObject("walker").AddComponent<charterscript2>();
        // Speed 5 along a two-point route starting from the origin.
        walker.speed = 5;
        walker.pathsGiven = Scene.Route(new Vector3(0, 0, 1), new Vector3(0, 0, 2));
        Scene.Add<charterstop>("lone").pathsGiven = Scene.Route(new Vector3(0, 0, 0));
        Host.Frames(4);
        Assert.Equal(new Vector3(0, 0, 2), walker.transform.position);
        Facing(Vector3.forward, walker);
        // Two more frames later it has turned at the end and walked back to z 1.5, facing -z.
        Host.Frames(2);
        Assert.Equal(new Vector3(0, 0, 1.5f), walker.transform.position);
        Facing(new Vector3(0, 0, -1), walker);

        charterstop enemy = Scene.Add<charterstop>("enemy");
        enemy.gameObject.AddComponent<Animation>();
        enemy.gameObject.AddComponent<AudioSource>().enabled = false;
        enemy.gameObject.AddComponent<LookAtTarget>().enabled = false;
        enemy.gameObject.AddComponent<gunparticles>().enabled = false;
        // An enemy at (10, 0, 0) and a bike at (20, 0, 0), each with an enemystop box 2 units
        // ahead along z.
        Scene.At(enemy.gameObject, 10, 0, 0);
        Scene.Box("enemystop", 10, 0, 2);
        charterstopbike bike = Scene.At(Scene.Add<charterstopbike>("bike").gameObject, 20, 0, 0).GetComponent<charterstopbike>();
        Scene.Box("enemystop", 20, 0, 2);
        charterstop.lifeBarChecker = false;
        // Reaching its stop disables each walker, turns on the enemy's aiming, firing and audio,
        // plays attack and sets lifeBarChecker.
        Host.Frames(1);
        Assert.False(enemy.enabled || bike.enabled);
        Assert.True(enemy.GetComponent<LookAtTarget>().enabled && enemy.GetComponent<gunparticles>().enabled && enemy.GetComponent<AudioSource>().enabled);
        Assert.Equal("attack", enemy.GetComponent<Animation>().playing);
        Assert.True(charterstop.lifeBarChecker);
    }

    [Fact]
    public void EnemyFireCopiesChunksEveryHalfSecond()
    {
        Scene.New(4);
        gunparticles gun = Scene.Add<gunparticles>("gun");
        // chunks becomes the prefab that firing copies; clone is cleared so the first copy can be
        // detected.
        Host.Prefab(gun.chunks);
        Scene.At(gun.position, 1, 2, 3);
        gun.clone = null;
        // No copy in the first 5 frames; on the sixth one appears at position (1, 2, 3), distinct
        // from the prefab, and a different copy follows 5 frames later.
        Host.Frames(5);
        Assert.Null(gun.clone);
        Host.Frames(1);
        GameObject first = gun.clone;
        Assert.Equal(new Vector3(1, 2, 3), first.transform.position);
        Assert.NotSame(gun.chunks, first);
        Host.Frames(5);
        Assert.NotSame(first, gun.clone);
    }

    [Fact]
    public void PunchTargetStopsAndFacesThePlayer()
    {
        Scene.New(3);
        DetectEnemyNum detector = new GameObject("Player").AddComponent<DetectEnemyNum>();
        LookAtTarget2 playerLook = detector.gameObject.AddComponent<LookAtTarget2>();
        playerLook.enabled = false;
        PlayerDetector Enemy(string tag, int number, float z)
        {
            // Each enemy gets a number, points at the player, looks at it through LookAtTarget and
            // walks a one-point route at its own spot.
            PlayerDetector e = Scene.At(new GameObject(tag) { tag = tag }, 0, 0, z).AddComponent<PlayerDetector>();
            e.tag = number;
            e.player = detector.gameObject;
            e.gameObject.AddComponent<BoxCollider>();
            e.gameObject.AddComponent<Animation>();
            e.gameObject.AddComponent<LookAtTarget>().target = detector.transform;
            e.gameObject.AddComponent<charterscript2>().pathsGiven = Scene.Route(e.transform.position);
            return e;
        }
        // near at z 0.8 is within reach of the player at the origin; far at z 30 is not.
        PlayerDetector near = Enemy("ene2", 2, 0.8f);
        PlayerDetector far = Enemy("ene1", 1, 30);
        // far starts with its driver off so the frames can be seen turning it back on.
        far.GetComponent<charterscript2>().enabled = false;
        enemyDetector.canPunch = false;
        // near's number goes to enemyTag and canPunch is set; near stops idle facing the player,
        // the player looks at near, and far walks on without looking.
        Host.Frames(2);
        Assert.Equal(2, DetectEnemyNum.enemyTag);
        Assert.True(enemyDetector.canPunch && near.GetComponent<LookAtTarget>().enabled && playerLook.enabled);
        Assert.False(near.GetComponent<charterscript2>().enabled || far.GetComponent<LookAtTarget>().enabled);
        Assert.Equal("idle", near.GetComponent<Animation>().playing);
        Assert.Same(near.transform, playerLook.target);
        Assert.True(far.GetComponent<charterscript2>().enabled);
        Assert.Equal("walk", far.GetComponent<Animation>().playing);
        // near sits at +z of the player, so facing it means facing -z.
        Facing(new Vector3(0, 0, -1), near);
    }

    [Fact]
    public void TargetsAreDestroyedOnceWhenHit()
    {
        Scene.New(6);
        // The player sits at (5, 0, 0), so the destroyer should face +x.
        Scene.At(new GameObject("Player") { tag = "Player" }, 5, 0, 0);
        EnemyDestroyer destroyer = new GameObject("destroyer").AddComponent<EnemyDestroyer>();
        GameObject target = new GameObject("target") { tag = "t1" };
        Hit_Body.ene1 = Hit_Body.ene2 = Hit_Body.ene3 = Hit_Body.ene4 = Hit_Body.ene5 = false;
        Host.Frames(1);
        Facing(Vector3.right, destroyer);
        // Once ene1 is set the t1 target survives one frame and is destroyed by the next; Unity's
        // bool check reads false for a destroyed object.
        Hit_Body.ene1 = true;
        Host.Frames(1);
        Assert.True(target);
        Host.Frames(1);
        Assert.False(target);
        // A new t1 target survives, so the destruction happens once.
        GameObject second = new GameObject("target") { tag = "t1" };
        Host.Frames(2);
        Assert.True(second);
    }

    internal static cuberorate Thrower(int grenades)
    {
        Scene.New(4);
        cuberorate c = Scene.Add<cuberorate>("thrower");
        // blast is set and clone cleared on the prefab's gernatee so a blast's copy of chunks can
        // be detected.
        gernatee grenade = Scene.Fill(c.gernad.AddComponent<gernatee>());
        c.gernad.AddComponent<AudioSource>();
        grenade.blast = new AudioClip();
        grenade.clone = null;
        Host.Prefab(c.gernad);
        Host.Prefab(grenade.chunks);
        // gernadepos2 at (1, 0, 1); thrown grenades appear 5 units above it.
        Scene.At(c.gernadepos2, 1, 0, 1);
        c.gernade_Total_value = grenades;
        excavatorselectionscript.bus = 2;
        Host.Frames(1);
        // Throws one grenade after a frame of setup, then runs one more frame.
        c.SendMessageUpwards("gernade");
        Host.Frames(1);
        return c;
    }

    [Fact]
    public void GrenadeIsThrownAboveTheSpotThenBlastsAndHides()
    {
        // Two grenades, one thrown: the count shows 1 and the copy appears at (1, 5, 1).
        cuberorate c = Thrower(2);
        Assert.Equal("1", c.countgernade.text);
        GameObject thrown = c.clone;
        Assert.Equal(new Vector3(1, 5, 1), thrown.transform.position);
        gernatee grenade = thrown.GetComponent<gernatee>();
        // A second grenade is thrown 6 frames after the first; the first is still whole 15 frames
        // after its throw and blasts by 16, playing the blast clip and copying chunks.
        Host.Frames(5);
        c.SendMessageUpwards("gernade");
        gernatee second = c.clone.GetComponent<gernatee>();
        Host.Frames(9);
        Assert.Null(grenade.clone);
        Host.Frames(1);
        Assert.NotNull(grenade.clone);
        Assert.Same(grenade.blast, thrown.GetComponent<AudioSource>().played);
        GameObject chunks = grenade.clone;
        // Six frames on, the first grenade's chunks copy is unchanged, so it blasts once, and the
        // second, 16 frames after its throw, has blasted too.
        Host.Frames(6);
        Assert.Same(chunks, grenade.clone);
        Assert.NotNull(second.clone);
        // The first grenade is still shown 30 frames after its throw and hidden by 31; the second
        // is hidden 31 frames after its own.
        Host.Frames(8);
        Assert.True(thrown.activeSelf);
        Host.Frames(1);
        Assert.False(thrown.activeSelf);
        Host.Frames(6);
        Assert.False(second.gameObject.activeSelf);
    }

    [Fact]
    public void HeliCrashesIntoSideCollidersAndFails()
    {
        GameDialogs d = Scene.Dialogs(10);
        Scene.Timer(d);
        Scene.Hide(d.failed);
        Host.Frames(1);
        GameObject effect = new GameObject("effect") { tag = "effect" };
        effect.AddComponent<Rigidbody>();
        Host.Prefab(effect);
        leftRaycast left = Scene.Add<leftRaycast>("left");
        // The heli's velocity (1, 2, 3) is what the crash effect must inherit.
        left.heli.AddComponent<Rigidbody>().velocity = new Vector3(1, 2, 3);
        left.Effect = effect;
        // Crash boxes 12 units to the left of the left caster and to the right of the right caster
        // at z 50.
        Scene.Box("crash", -12, 0, 0);
        rightRaycast right = Scene.At(Scene.Add<rightRaycast>("right").gameObject, 0, 0, 50).GetComponent<rightRaycast>();
        Scene.Box("crash", 12, 0, 50);
        // One frame: both casts hit, heliIsCrashed is set, both heli objects are destroyed and the
        // effect copy carries the heli's velocity.
        Host.Frames(1);
        Assert.True(TimeController.heliIsCrashed);
        Assert.False(left.heli || right.heli);
        Assert.Equal(new Vector3(1, 2, 3), GameObject.FindWithTag("effect").GetComponent<Rigidbody>().velocity);
        // The failed dialog is still closed 9 frames later and open after 11.
        Host.Frames(9);
        Assert.False(d.failed.activeSelf);
        Host.Frames(2);
        Assert.True(d.failed.activeSelf);
    }

    [Fact]
    public void TrafficStopsForPoliceAhead()
    {
        Scene.New(4);
        GameObject car = new GameObject("traffic");
        car.AddComponent<charterscript2>().pathsGiven = Scene.Route(new Vector3(0, 0, 0));
        Scene.At(new GameObject("detector"), 0, 0, 0, car).AddComponent<policeCarDetector>();
        Collider police = Scene.Box("police", 0, 0, 12);
        // Police 12 units ahead leave the driver on; moved to 9 units ahead it stops the car.
        Host.Frames(1);
        Assert.True(car.GetComponent<charterscript2>().enabled);
        police.transform.position = new Vector3(0, 0, 9);
        Host.Frames(1);
        Assert.False(car.GetComponent<charterscript2>().enabled);
    }

    [Fact]
    public void ArrowsFaceTheTargetOfTheCounter()
    {
        Scene.New(5);
        targetpod pod = Scene.Add<targetpod>("pod");
        targetpod1 pod1 = Scene.Add<targetpod1>("pod1");
        foreach (GameObject[] targets in new[] { new[] { pod.target1, pod.target2 }, new[] { pod1.target1, pod1.target2, pod1.target3 } })
        {
            // target1 lies at +x, target2 at +z, and pod1's target3 at -x, so each counter value
            // maps to a distinct facing.
            Scene.At(targets[0], 1, 0, 0);
            Scene.At(targets[1], 0, 0, 1);
            if (targets.Length > 2) Scene.At(targets[2], -1, 0, 0);
        }
        Host.Frames(1);
        Facing(Vector3.right, pod);
        Facing(Vector3.right, pod1);
        // Before the counters are set both pods face target1; at 2 they turn to target2.
        targetpod.targetCounter = targetpod1.targetCounter = 2;
        Host.Frames(1);
        Facing(Vector3.forward, pod);
        Facing(Vector3.forward, pod1);
        // At 3 pod1 turns to its third target, at -x.
        targetpod1.targetCounter = 3;
        Host.Frames(1);
        Facing(Vector3.left, pod1);
    }

    [Fact]
    public void PartsSpinByTheirAmountEachFrame()
    {
        Scene.New(10);
        heliBigFanRotate big = new GameObject("big").AddComponent<heliBigFanRotate>();
        heliSmallFanRotate small = new GameObject("small").AddComponent<heliSmallFanRotate>();
        tyrerotate tyre = new GameObject("tyre").AddComponent<tyrerotate>();
        slowrotate2 slow = new GameObject("slow").AddComponent<slowrotate2>();
        slow.rotateSpeed = 90;
        cuberorate turner = Scene.Add<cuberorate>("turner");
        turner.transform.rotation = Quaternion.Euler(0, 40, 0);
        // One frame of 0.5 seconds: slow's rotateSpeed of 90 gives 45 degrees, and big, small and
        // tyre read 25, 30 and 9 degrees.
        Host.Frames(1, 0.5f);
        Assert.Equal(25, big.transform.rotation.eulerAngles.y, 3);
        Assert.Equal(30, small.transform.rotation.eulerAngles.x, 3);
        Assert.Equal(9, tyre.transform.rotation.eulerAngles.x, 3);
        Assert.Equal(45, slow.transform.rotation.eulerAngles.y, 3);
        // turner's cube takes turner's own 40-degree rotation.
        Assert.Equal(turner.transform.rotation, turner.cube.transform.rotation);
        // A second equal frame doubles big to 50, so the spin builds up frame on frame.
        Host.Frames(1, 0.5f);
        Assert.Equal(50, big.transform.rotation.eulerAngles.y, 3);
    }
}
