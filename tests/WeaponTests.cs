/*
 * Runs level 1's combat scene and checks the props cars carry. It covers where fixed equipment is
 * mounted and how its attack scales, a pickup used from the button, launched shells and a
 * self-explosion reaching the cars set up for them, and when a computer driver uses its
 * invincibility. StartMatch boots the game and loads the scene. The other helpers place enemies
 * relative to the player and find mounted equipment by weapon type.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using WeaponType = Weapons.WeaponType;

public class WeaponTests
{
    /// <summary>Level 1's combat match from the start, still in its start countdown (cars hold still).</summary>
    static GameObject StartMatch()
    {
        TestGame.Boot();
        for (int i = 0; i != 4; i++)
        {
            GlobalManager.SaveGuideKillCar(false);
        }
        GlobalManager.setLevelNo(1);
        // The level's scene is loaded at its scene index plus one, the scene Play loads on the
        // menu. The 0.2 s run builds the cars while the start countdown still holds them.
        Application.LoadLevel(GlobalManager.getUnitySceneIndex() + 1);
        TestGame.Run(0.2f);
        GameObject player = GameObject.Find("CarCollections").GetComponent<StartGame>().selectedCar;
        // Without the prop last chosen in the garage.
        player.GetComponent<Weapons>().resetWeapon();
        return player;
    }

    static GameObject Enemy(int index)
    {
        // Tests use only indexes 0 and 1 of the AI setup's car list.
        return GameObject.Find("AICars").GetComponent<AICarsSetup>().getAllAICars()[index];
    }

    /// <summary>Puts car on the ground ahead of player, facing the same way, at distance (centre to centre).</summary>
    static GameCarFightData Ahead(GameObject car, GameObject player, float distance)
    {
        car.transform.rotation = player.transform.rotation;
        // TransformPoint moves the car distance units along the player's forward axis, so a
        // negative distance places it behind.
        car.transform.position = player.transform.TransformPoint(0, 0, distance);
        return car.GetComponent<GameCarFightData>();
    }

    static Transform Equipment(Weapons weapons, WeaponType type)
    {
        // The true argument includes inactive equipment. The parent check keeps only items mounted
        // directly on the container and skips nested parts. The method gives null when nothing
        // matches.
        foreach (Weapon weapon in weapons.weaponObjectsContainer.GetComponentsInChildren<Weapon>(true))
        {
            if (weapon.weaponType == type && weapon.transform.parent == weapons.weaponObjectsContainer)
            {
                return weapon.transform;
            }
        }
        return null;
    }

    static void Click(GameObject car)
    {
        car.SendMessage("OnClick");
    }

    [Fact]
    public void EachFixedPropIsMountedWhereItsCarTypePlacesIt()
    {
        GameObject car = StartMatch();
        Weapons weapons = car.GetComponent<Weapons>();
        CarEquipData data = CarEquipDataContainer.GetCarEquipData(car.GetComponent<GameCarFightData>().AICarType);
        // Maps each fixed prop to its placement for this car type, where row1 is the local
        // position that arming must give it.
        Dictionary<WeaponType, Matrix3x3> places = new Dictionary<WeaponType, Matrix3x3>
        {
            { WeaponType.Spike, data.spike }, { WeaponType.FalloutBall, data.fall }, { WeaponType.Bounce, data.bounceForward },
            { WeaponType.ThickNail, data.thickNail }, { WeaponType.ThickBumper, data.thickBumper }, { WeaponType.ShovelBumper, data.shovelBumper },
            { WeaponType.FrontShovelBumper, data.bounceUp }, { WeaponType.BounceForward2, data.bounceForward2 }, { WeaponType.Bumper2, data.bumper2 },
            { WeaponType.SmallElectricSaw, data.smallSaw.parentTransform }, { WeaponType.BigElectricSaw, data.bigSaw.parentTransform },
            { WeaponType.DoubleWingSaw, data.doubleWingSaw.parentTransform }, { WeaponType.DoubleWingSaw2, data.doubleWingSaw2.parentTransform },
        };
        foreach (KeyValuePair<WeaponType, Matrix3x3> place in places)
        {
            weapons.arm(place.Key);
            Transform equipment = Equipment(weapons, place.Key);
            Assert.True(equipment.gameObject.active, place.Key + " is not shown");
            Assert.True(equipment.localPosition == place.Value.row1, place.Key + " is misplaced");
        }

        Transform saw = Equipment(weapons, WeaponType.BigElectricSaw);
        // In the saw entries, row2 of a collider entry is the box size and row1 of a wing entry is
        // its local position.
        Assert.True(saw.GetComponent<BoxCollider>().size == data.bigSaw.parentBoxCollider.row2);
        Assert.True(saw.FindChild(CarEquipData.SawTrigger).GetComponent<BoxCollider>().size == data.bigSaw.triggerBoxCollider.row2);
        Assert.True(saw.FindChild(CarEquipData.SawWing).localPosition == data.bigSaw.wing.row1);
        Transform wings = Equipment(weapons, WeaponType.DoubleWingSaw2);
        Assert.True(wings.FindChild(CarEquipData.DoubleWingSaw2RightWing).localPosition == data.doubleWingSaw2.rightWing.row1);
        Assert.True(wings.FindChild(CarEquipData.DoubleWingSaw2LeftWing).localPosition == data.doubleWingSaw2.leftWing.row1);

        // From level 6 on a prop's attack grows by the level's factor (1.1 there); the spike's is 36.
        Weapon spike = Equipment(weapons, WeaponType.Spike).GetComponent<Weapon>();
        GlobalManager.setLevelNo(6);
        spike.reset();
        // 36 × 1.1 = 39.6, compared to three decimal places.
        Assert.Equal(36f * 1.1f, spike.getProperties().attack, 3);

        // Reset before the car's first frame re-arms what it carries.
        Weapons fresh = (Object.Instantiate(PrefabSources.GetCarPrefab(1)) as GameObject).GetComponent<Weapons>();
        // A new car from the prefab, given type 1, is armed and reset before any frame has run.
        fresh.GetComponent<GameCarFightData>().AICarType = 1;
        fresh.arm(WeaponType.Spike);
        fresh.reset();
        Assert.True(Equipment(fresh, WeaponType.Spike).gameObject.active);
    }

    [Fact]
    public void PickupIsShownUsedOnceFromTheButtonAndThenGone()
    {
        GameObject player = StartMatch();
        WeaponController icon = (WeaponController)Object.FindObjectOfType(typeof(WeaponController));
        // Placed on the player, the pickup is collected within 0.1 s, and the button icon then
        // shows the invincible sprite.
        Object.Instantiate(PrefabSources.GetSceneWeaponInvincible(), player.transform.position, Quaternion.identity);
        TestGame.Run(0.1f);
        Assert.Equal(UIUtils.LaunchWeaponUI_Invincible, icon.weapon.spriteName);
        Assert.True(icon.gameObject.active);
        Weapons weapons = player.GetComponent<Weapons>();
        Assert.False(weapons.isInvincible());

        // Using the pickup turns invincibility on and hides the icon.
        Click(player);
        Assert.True(weapons.isInvincible());
        Assert.False(icon.gameObject.active);

        // An enemy's spike does nothing to it.
        GameObject enemy = Enemy(0);
        enemy.GetComponent<Weapons>().arm(WeaponType.Spike);
        GameCarFightData data = player.GetComponent<GameCarFightData>();
        float life = data.life;
        // The enemy is turned to face the player from 5 units ahead.
        enemy.transform.rotation = Quaternion.LookRotation(-player.transform.forward);
        enemy.transform.position = player.transform.TransformPoint(0, 0, 5f);
        TestGame.Run(0.1f);
        Assert.Equal(life, data.life);

        // After InvincibleTime the effect ends, and a further click does nothing because the
        // pickup could be used only once.
        TestGame.Run(Invincible.InvincibleTime);
        Assert.False(weapons.isInvincible());
        Click(player);
        Assert.False(weapons.isInvincible());
    }

    [Fact]
    public void LaunchedShellsDamageTheCarTheyReach()
    {
        GameObject player = StartMatch();
        int carType = player.GetComponent<GameCarFightData>().AICarType;
        Weapons weapons = player.GetComponent<Weapons>();

        // The bomb is thrown up and forward and comes down about 7 units ahead of the car's nose.
        weapons.arm(WeaponType.Bomb, true);
        // The enemy sits at the bomb's local z plus 7 units, where the bomb comes down.
        GameCarFightData first = Ahead(Enemy(0), player, PropData.getBombLocalZ(carType) + 7f);
        // Life starts at 100, so a bomb hit leaves 100 − 50 / armor; with armor 2 that is 75.
        first.life = 100f;
        Click(player);
        TestGame.Run(3f);
        // Level 1 keeps the table attacks (PropInfo: bomb 50, track rocket 40).
        Assert.Equal(100f - 50f / first.mCarBasicProperties.armor, first.life, 3);

        // The track rocket finds the car the player's GameCarFight picks.
        first.transform.position = new Vector3(200, 0, 200);
        // The first car was moved far away, so the rocket's target is the second car 15 units
        // ahead, which loses 40 / armor.
        weapons.arm(WeaponType.TrackRocket, true);
        GameCarFightData second = Ahead(Enemy(1), player, 15f);
        second.life = 100f;
        Click(player);
        TestGame.Run(1f);
        Assert.Equal(100f - 40f / second.mCarBasicProperties.armor, second.life, 3);
    }

    [Fact]
    public void ExplosionSelfDestroysTheCarsWithinItsBlastOnly()
    {
        GameObject player = StartMatch();
        player.GetComponent<Weapons>().arm(WeaponType.ExplosionSelf, true);
        // The near car is 3.9 units ahead, inside the blast, and the far car is 10 units behind,
        // outside it. The player's car survives, and one crash is counted for the task.
        GameCarFightData near = Ahead(Enemy(0), player, 3.9f);
        GameCarFightData far = Ahead(Enemy(1), player, -10f);
        float life = far.life;
        Click(player);
        TestGame.Run(0.1f);
        Assert.Equal(0f, near.life);
        Assert.Equal(life, far.life);
        Assert.True(player.GetComponent<GameCarFightData>().life > 0);
        Assert.Equal(1, LevelTaskData.CrashCarViaExplosionSelf);
    }

    [Fact]
    public void ComputerDriverUsesItsInvincibleOnlyWhenHurtAndNearACar()
    {
        GameObject player = StartMatch();
        GameObject enemy = Enemy(0);
        Weapons weapons = enemy.GetComponent<Weapons>();
        weapons.arm(WeaponType.Invincible, true);
        // At full life and 10 units ahead the computer driver keeps its invincibility unused. At
        // 40 % of full life it uses it within 0.1 s.
        GameCarFightData data = Ahead(enemy, player, 10f);
        TestGame.Run(0.1f);
        Assert.False(weapons.isInvincible());

        data.life = data.FullLife * 0.4f;
        TestGame.Run(0.1f);
        Assert.True(weapons.isInvincible());
    }
}
