/*
 * Drives the player, car and dialog scripts through simulated frames and faked collision messages,
 * then checks which objects, components, animations and static flags each event switches. Player
 * and Car build reusable fixtures holding the components those scripts fetch, and Hit and Crash
 * deliver OnControllerColliderHit and OnCollisionEnter through SendMessageUpwards, so the handlers
 * run without physics. Static flags on TimeController, playerhealth, targetpod and others carry
 * state between scripts, so tests set them before acting. Timed behaviour is pinned by advancing
 * Host.Frames in exact counts on either side of a deadline.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
    /// <summary>
    /// Builds a player with the CharacterController, RadarSystem and Animation the tests inspect,
    /// Image components on the five driving buttons, four sniper UI objects
    /// (PlayerDestinationsSwitchModes checks index 3) and a car body that starts kinematic, so
    /// entering the car can be seen clearing isKinematic.
    /// </summary>
    internal static playerControll Player()
    {
        playerControll p = Scene.Add<playerControll>("Player");
        p.gameObject.AddComponent<CharacterController>();
        p.gameObject.AddComponent<RadarSystem>();
        p.gameObject.AddComponent<Animation>();
        Scene.Images(p.gas, p.back, p.left, p.right, p.handBrake);
        p.car.AddComponent<Rigidbody>().isKinematic = true;
        p.sniperUI = new[] { new GameObject("ui"), new GameObject("ui"), new GameObject("ui"), new GameObject("ui") };
        return p;
    }

    /// <summary>
    /// The message travels up the hierarchy from the component, so the handler on the player's own
    /// object receives a hit built around the given collider.
    /// </summary>
    internal static void Hit(Component c, Collider other) { c.SendMessageUpwards("OnControllerColliderHit", new ControllerColliderHit(other)); }

    [Fact]
    public void GunShopFreezesPlayerAndPickedGunScalesThenHandsBack()
    {
        // Level 4 dialogs plus a timer whose three gun buttons are each wired with their own index
        // (0, 2 and 4) before the player exists.
        GameDialogs d = Scene.Dialogs(4);
        TimeController t = Scene.Timer(d);
        Scene.Button(t.btn_gun1, 0);
        Scene.Button(t.btn_gun2, 2);
        Scene.Button(t.btn_gun3, 4);
        playerControll p = Player();
        // Static, so it is set explicitly rather than left to whatever an earlier test stored.
        playerControll.gunCanSelectable = true;
        // One frame lets the scripts' startup run before the UI is hidden and the shop is hit.
        Host.Frames(1);
        Scene.Hide(p.btn_gun1, p.gunDetails, p.btn_Sniper);
        Collider shop = Scene.Box("gunShopDes");
        Hit(p, shop);
        Assert.True(p.btn_gun1.activeSelf && p.gunDetails.activeSelf);
        // Entering the shop freezes the player: movement, radar and joystick all go off and the
        // animation falls back to idle.
        Assert.False(p.GetComponent<CharacterController>().enabled || p.GetComponent<RadarSystem>().enabled || p.joyStick.activeSelf);
        Assert.Equal("idle", p.GetComponent<Animation>().playing);
        Host.Frames(10);
        // The shop panel is closed by hand; a second hit on the same shop must not reopen it, so
        // the shop opens once.
        p.btn_gun1.SetActive(false);
        Hit(p, shop);
        Assert.False(p.btn_gun1.activeSelf);

        // Ten frames after picking gun 1 its x scale has been shrinking into 0.88 to 0.95, and
        // gunIsSelected is still false until the hand-back.
        Scene.Click(t.btn_gun1);
        Host.Frames(10);
        float x = p.gun1.transform.localScale.x;
        Assert.InRange(x, 0.88f, 0.95f);
        Assert.False(TimeController.gunIsSelected);
        // Fifty frames after the click the gun is hidden and movement, radar, joystick and the
        // sniper button are back, with gunIsSelected now true.
        Host.Frames(40);
        Assert.False(p.gun1.activeSelf);
        Assert.True(p.GetComponent<CharacterController>().enabled && p.GetComponent<RadarSystem>().enabled);
        Assert.True(p.joyStick.activeSelf && p.btn_Sniper.activeSelf && TimeController.gunIsSelected);
    }

    [Fact]
    public void SniperCharacterAndHeliButtonsSwitchModes()
    {
        // Level 6 scene with a TimeController on the main camera; sniperY is placed at (1, 8, 1)
        // so the sniper's move onto it can be checked.
        Scene.New(6);
        TimeController t = Scene.Add<TimeController>("Main Camera");
        Scene.At(t.sniperY, 1, 8, 1);
        Scene.Hide(t.sniperUI, t.Btn_Character, t.sniper, t.heli, t.joy1, t.joy2);
        // Sniper mode sets both sniper flags, shows sniper UI, the character button and the
        // sniper, and hides the sniper button, the character and the joystick.
        t.btn_Sniper();
        Assert.True(TimeController.sniperIsOn && TimeController.isSniper && t.sniperUI.activeSelf && t.Btn_Character.activeSelf && t.sniper.activeSelf);
        Assert.False(t.Btn_Sniper.activeSelf || t.Character.activeSelf || t.joyStick.activeSelf);
        Assert.Equal(new Vector3(1, 8, 1), t.sniper.transform.position);
        // btn_Chracter reverses every change btn_Sniper made.
        t.btn_Chracter();
        Assert.False(TimeController.sniperIsOn || TimeController.isSniper || t.sniperUI.activeSelf || t.Btn_Character.activeSelf || t.sniper.activeSelf);
        Assert.True(t.Btn_Sniper.activeSelf && t.Character.activeSelf && t.joyStick.activeSelf);
        // Heli mode from walking shows the heli and both heli joysticks and keeps the sniper
        // hidden.
        t.btn_heli();
        Assert.True(TimeController.isHeli && t.heli.activeSelf && t.joy1.activeSelf && t.joy2.activeSelf);
        Assert.False(t.Btn_Character.activeSelf || t.sniper.activeSelf);
        // btn_heliSniper leaves heli mode straight into sniper mode, dropping both heli joysticks
        // and the sniper button.
        t.btn_heliSniper();
        Assert.False(TimeController.isHeli || t.joy1.activeSelf || t.joy2.activeSelf || t.Btn_Sniper.activeSelf);
        Assert.True(TimeController.isSniper && t.sniperUI.activeSelf && t.sniper.activeSelf && t.Btn_Character.activeSelf);
    }

    [Fact]
    public void EnterCarThenLeaveIt()
    {
        Scene.New(4);
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        playerControll p = Player();
        Scene.Hide(p.carCamera, p.carControlls, p.playerHearts);
        // Touching the collider on collissionDetecter enters the car: car camera, controls, hearts
        // and the gas image come on, the player object goes inactive, the car body turns
        // non-kinematic and isCar is set.
        Hit(p, p.collissionDetecter.AddComponent<BoxCollider>());
        Assert.True(p.carCamera.activeSelf && p.carControlls.activeSelf && p.playerHearts.activeSelf && p.gas.GetComponent<UnityEngine.UI.Image>().enabled);
        Assert.False(p.gameObject.activeSelf || p.car.GetComponent<Rigidbody>().isKinematic);
        Assert.True(TimeController.isCar);

        carLeaver l = Scene.Add<carLeaver>("leaver");
        l.player = p.gameObject;
        // car1 is the player's own car, moved to (3, 0, 7); the dummy car later appears at that
        // spot raised to y 3.43.
        l.car1 = Scene.At(p.car, 3, 0, 7);
        l.car1.AddComponent<carPicker>().tag = 1;
        Scene.At(l.playerCube1, 10, 2, 0);
        // Five wheels under dummyCar1; after leaving, the wheels at child indices 1 and 4 are
        // expected disabled.
        for (int i = 0; i < 5; i++) Scene.At(new GameObject("wheel"), 0, 0, 0, l.dummyCar1).AddComponent<tyrerotate>();
        l.playerLife = new[] { new GameObject("1"), new GameObject("2"), new GameObject("3"), new GameObject("4"), new GameObject("5") };
        l.mainCam.AddComponent<Camera>();
        Scene.Images(l.gas, l.back, l.left, l.right, l.handBrake);
        Scene.Hide(l.dummyCar1, l.joyStick);
        Host.Frames(1);
        // Leaving puts the player at playerCube1 (10, 2, 0), shows dummyCar1 at car1's position
        // plus 3.43 in y, hides car1, its controls and camera, and clears isCar.
        l.btn_Transformar();
        Assert.True(p.gameObject.activeSelf && l.dummyCar1.activeSelf && l.joyStick.activeSelf);
        Assert.Equal(new Vector3(10, 2, 0), p.transform.position);
        Assert.InRange(Vector3.Distance(new Vector3(3, 3.43f, 7), l.dummyCar1.transform.position), 0, 0.001f);
        Assert.False(l.dummyCar1.transform.GetChild(1).GetComponent<tyrerotate>().enabled || l.dummyCar1.transform.GetChild(4).GetComponent<tyrerotate>().enabled);
        Assert.False(l.car1.activeSelf || l.carControlls.activeSelf || l.carCam.activeSelf || TimeController.isCar);
    }

    // The car in play, with its smoke (child 1) and blast (child 2), and its collision script.
    internal static VehicleCollisionDetecter Car(int lives)
    {
        VehicleCollisionDetecter v = Scene.Add<VehicleCollisionDetecter>("car");
        v.gameObject.AddComponent<AudioSource>();
        v.gameObject.AddComponent<Rigidbody>();
        v.gameObject.AddComponent<RadarSystem>();
        v.gameObject.AddComponent<carPicker>();
        // Only the first child starts active, so the smoke and blast children can be watched
        // switching on.
        for (int i = 0; i < 3; i++) Scene.At(new GameObject("part"), 0, 0, 0, v.gameObject).SetActive(i == 0);
        v.lifeCount = lives;
        // Five life icons; with 5 lives a costly hit hides playerLife[4], the icon at index lives
        // minus one.
        v.playerLife = new[] { new GameObject("1"), new GameObject("2"), new GameObject("3"), new GameObject("4"), new GameObject("5") };
        Scene.Images(v.gas, v.back, v.left, v.right, v.handBrake);
        // One frame runs the scripts' startup before the caller crashes the car.
        Host.Frames(1);
        return v;
    }

    /// <summary>
    /// Mirrors Hit, but sends OnCollisionEnter with a collision around the given collider.
    /// </summary>
    internal static void Crash(Component car, Collider other) { car.SendMessageUpwards("OnCollisionEnter", new Collision(other)); }

    [Fact]
    public void CarHitsCostLivesAndHandleTrafficAndPedestrians()
    {
        GameDialogs d = Scene.Dialogs(4);
        VehicleCollisionDetecter v = Car(5);
        // Ground and parkref hits come first; the later check that one traffic hit leaves carLife
        // at 4 shows neither of these cost a life.
        Crash(v, Scene.Box("ground"));
        Crash(v, Scene.Box("parkref"));
        v.traficCars = new[] { new GameObject("traffic"), new GameObject("traffic") };
        charterscript2[] drive = new charterscript2[2];
        Collider[] body = new Collider[2];
        // Each traffic car gets a driver numbered by its index plus one and a child tagged car
        // whose collider is what the player's car strikes.
        for (int i = 0; i < 2; i++)
        {
            (drive[i] = v.traficCars[i].AddComponent<charterscript2>()).tag = i + 1;
            body[i] = Scene.At(new GameObject("body") { tag = "car" }, 0, 0, 0, v.traficCars[i]).AddComponent<BoxCollider>();
        }
        Scene.Hide(v.traficCars);
        // First traffic hit: playerLife[4] goes dark and carLife drops from 5 to 4.
        Crash(v, body[0]);
        Assert.False(v.playerLife[4].activeSelf);
        Assert.True(v.playerLife[3].activeSelf);
        Assert.Equal(4, TimeController.carLife);
        Host.Frames(10);
        // A traffic hit pauses both drivers; each resumes later on its own timer: drive[1], hit 10
        // frames after drive[0], is still off 21 frames after its hit and back on by 31.
        Crash(v, body[1]);
        Assert.False(drive[0].enabled || drive[1].enabled);
        Host.Frames(21);
        Assert.True(drive[0].enabled);
        Assert.False(drive[1].enabled);
        Host.Frames(10);
        Assert.True(drive[1].enabled);

        // Both kill counters are static, so they are zeroed to make the single pedestrian kill
        // read 1.
        playerhealth.Enemycounter = enemyDetector.enemyCounter = 0;
        Collider walker = Scene.Box("ene1");
        walker.gameObject.AddComponent<charterscript2>();
        walker.gameObject.AddComponent<Animation>();
        GameObject arrow = Scene.At(new GameObject("arrow"), 0, 0, 0, walker.gameObject);
        Scene.Hide(walker.gameObject);
        // Running over a walker counts a kill on both counters, hides its arrow child, disables
        // its collider and driver and plays death, while the smoke child stays hidden.
        Crash(v, walker);
        Assert.Equal(1, playerhealth.Enemycounter);
        Assert.Equal(1, enemyDetector.enemyCounter);
        Assert.False(arrow.activeSelf || walker.enabled || walker.GetComponent<charterscript2>().enabled);
        Assert.Equal("death", walker.GetComponent<Animation>().playing);
        Assert.False(v.transform.GetChild(1).gameObject.activeSelf);
        // The first wall hit shows the smoke child but not the blast; the next shows the blast and
        // hides the car button and the last life icon.
        Crash(v, Scene.Box("wall"));
        Assert.True(v.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(v.transform.GetChild(2).gameObject.activeSelf);
        Crash(v, Scene.Box("wall"));
        Assert.True(v.transform.GetChild(2).gameObject.activeSelf);
        Assert.False(v.btn_Car.activeSelf || v.playerLife[0].activeSelf);
        // The failed dialog is hidden by hand so its timed opening shows: still closed 99 frames
        // later, open by 102.
        d.failed.SetActive(false);
        Host.Frames(99);
        Assert.False(d.failed.activeSelf);
        Host.Frames(3);
        Assert.True(d.failed.activeSelf);
    }

    [Fact]
    public void CarDestinationsParkOpenAndFinish()
    {
        GameDialogs d = Scene.Dialogs(5);
        VehicleCollisionDetecter v = Car(5);
        // An active carDestination object exists so its deactivation on arrival can be seen.
        GameObject destination = new GameObject("carDestination");
        Scene.At(v.playerCube, 1, 2, 3);
        // Reaching the car destination advances targetCounter from 1 to 2.
        targetpod1.targetCounter = 1;
        Scene.Hide(v.playerDes1, v.btn_Sniper, v.player, v.joyStick);
        // Arrival by car puts the player back at playerCube (1, 2, 3), restores walking controls
        // and the next destination, sets activeEnemies and gunIsSelected, makes the car kinematic
        // and hides the car character, its controls and the gas image.
        v.SendMessageUpwards("OnTriggerEnter", Scene.Box("carDes"));
        Assert.Equal(2, targetpod1.targetCounter);
        Assert.True(v.playerDes1.activeSelf && v.btn_Sniper.activeSelf && v.player.activeSelf && v.joyStick.activeSelf);
        Assert.True(TimeController.activeEnemies && TimeController.gunIsSelected && v.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(new Vector3(1, 2, 3), v.player.transform.position);
        Assert.False(destination.activeSelf || v.carCharacter.activeSelf || v.carControlls.activeSelf || v.gas.GetComponent<UnityEngine.UI.Image>().enabled);

        v.garageShutter.AddComponent<Animation>();
        Collider shutter = Scene.Box("shutter");
        // The shutter trigger hides itself and plays the garage shutter's default animation.
        v.SendMessageUpwards("OnTriggerEnter", shutter);
        Assert.False(shutter.gameObject.activeSelf);
        Assert.Equal("default", v.garageShutter.GetComponent<Animation>().playing);

        Scene.Hide(d.success);
        // garageDes hides carDes at once and opens the success dialog within 10 frames.
        v.SendMessageUpwards("OnTriggerEnter", Scene.Box("garageDes"));
        Assert.False(v.carDes.activeSelf);
        Host.Frames(10);
        Assert.True(d.success.activeSelf);
    }

    [Fact]
    public void PlayerDestinationsSwitchModes()
    {
        Scene.New(5);
        new GameObject("Main Camera") { tag = "MainCamera" };
        // The player is placed at (4, 0, 4), which the sniper must copy on arrival.
        playerControll p = Scene.At(Player().gameObject, 4, 0, 4).GetComponent<playerControll>();
        GameObject destination = new GameObject("PlayerDestination2");
        // Static flags are cleared so the arrival can be seen setting them.
        playerhealth.mission1Completed = TimeController.activeEnemies2 = TimeController.sniperIsOn = false;
        Scene.Hide(p.collissionDetecter, p.sniper, p.btn_character);
        // Arriving on foot switches to sniper mode: the sniper is shown at the player's position
        // with its button and sniperUI[3], the player, joystick, character UI and sniper button go
        // off, and targetpod's counter reads 2.
        Hit(p, Scene.Box("playerDes"));
        Assert.True(p.collissionDetecter.activeSelf && p.sniper.activeSelf && p.btn_character.activeSelf && p.sniperUI[3].activeSelf);
        Assert.True(TimeController.activeEnemies2 && TimeController.sniperIsOn);
        Assert.Equal(2, targetpod.targetCounter);
        Assert.Equal(p.transform.position, p.sniper.transform.position);
        Assert.False(destination.activeSelf || p.gameObject.activeSelf || p.joyStick.activeSelf || p.characterUI.activeSelf || p.btn_Sniper.activeSelf);

        p.leftDoor.AddComponent<Animation>();
        p.rightDoor.AddComponent<Animation>();
        // The shutter hit opens the doors, checked through the right door playing its default
        // animation.
        Hit(p, Scene.Box("shutter"));
        Assert.Equal("default", p.rightDoor.GetComponent<Animation>().playing);

        // An object named PlayerIndicater is hidden by the indi hit.
        GameObject indicator = new GameObject("PlayerIndicater");
        Hit(p, Scene.Box("indi"));
        Assert.False(indicator.activeSelf);

        // Heli fans, audio and radar start disabled under these fixed names so the heli hit can be
        // seen switching them all on along with both heli joysticks and isHeli.
        heliBigFanRotate big = new GameObject("polySurface342").AddComponent<heliBigFanRotate>();
        heliSmallFanRotate small = new GameObject("polySurface785").AddComponent<heliSmallFanRotate>();
        GameObject heli = new GameObject("heli 1");
        heli.AddComponent<AudioSource>().enabled = big.enabled = small.enabled = false;
        heli.AddComponent<RadarSystem>().enabled = false;
        Scene.Hide(p.heliJoy1, p.heliJoy2);
        Hit(p, Scene.Box("heli"));
        Assert.True(big.enabled && small.enabled && heli.GetComponent<AudioSource>().enabled && heli.GetComponent<RadarSystem>().enabled);
        Assert.True(p.heliJoy1.activeSelf && p.heliJoy2.activeSelf && TimeController.isHeli);
    }

    [Fact]
    public void KillsShowAndWinTheLevel()
    {
        GameDialogs d = Scene.Dialogs(14);
        playerhealth h = Scene.Add<playerhealth>("player");
        h.maincamera = d.gameObject;
        // A full magazine and barstop false keep away the two fail causes checked in
        // EmptyMagazineAndADeadPlayerEachFailOnce, so only the kill count decides this level.
        h.BulletMagnizine = 10;
        HealthBar.barstop = false;
        Scene.Hide(d.success, h.bike);
        Host.Frames(1);
        // At 4 kills the counter and bullet text update and the bike appears, but 25 more frames
        // bring no success.
        playerhealth.Enemycounter = 4;
        Host.Frames(1);
        Assert.Equal("4", h.tm_enemy.text);
        Assert.Equal("10", h.bullet.text);
        Assert.True(h.bike.activeSelf);
        Host.Frames(25);
        Assert.False(d.success.activeSelf);
        // At 7 kills success opens within 21 frames and time stops.
        playerhealth.Enemycounter = 7;
        Host.Frames(21);
        Assert.Equal("7", h.tm_enemy.text);
        Assert.True(d.success.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // Time is restarted so the following frames run, after which myCash reads 100.
        Time.timeScale = 1;
        Host.Frames(21);
        Assert.Equal(100, PlayerPrefs.GetInt("myCash"));
    }
}
