/*
 * Holds the health, shield and reward of the enemy on screen, and turns player taps into shots,
 * damage, kill rewards and the next enemy. SelectEnemy sets up a boss, treasure or ordinary enemy
 * from the per-location tables in EnemyStat, then refills CurrentHP. Taps and held presses launch
 * idle gun shots at the enemy. Damage drains the shield before the health. Dead counts the kill,
 * pays gold once through AddGoldForKill and asks Game_Statistic for a new enemy. The static
 * CurrentEnemy points at the last started instance; Damage checks it and Dead hides it.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Set in Start to this instance. Damage only acts while it is non-null and its CurrentHP is
    /// above zero.
    /// </summary>
    public static Enemy CurrentEnemy;
    public float shipWidth;
    public ObscuredDouble CurrentHP;
    public ObscuredDouble MaxHP;
    public ObscuredDouble CurrentShield;
    public ObscuredDouble MaxShield;
    public ObscuredDouble Money;
    /// <summary>
    /// MoneyDonate and MoneyMeteor are static and are recomputed from the location's money entry on
    /// every SelectEnemy call.
    /// </summary>
    public static ObscuredDouble MoneyDonate;
    public static ObscuredDouble MoneyMeteor;
    public UILabel Text_EnemyHp;
    public UILabel Text_EnemyShield;
    public Game_Statistic GS;
    public GameObject Explosion;
    public MoneyFly Coin;
    public Vector3 ExplosionPosition;
    public UISlider HP_Slider, Shield_Slider;
    public Transform Cam;
    /// <summary>
    /// True only for a treasure enemy outside a boss timer. Dead uses it to count a satellite
    /// instead of a ship kill.
    /// </summary>
    private ObscuredBool isSatellites;
    public Animator anim;
    /// <summary>
    /// Set by NGUI press events and read by Update for the clamp attack.
    /// </summary>
    private bool isHeld;

    // Use this for initialization
    void Start()
    {
        CurrentEnemy = GetComponent<Enemy>();
    }

    // Update is called once per frame
    void Update()
    {
        // The clamp attack: while the enemy is held, each gun shot fires again as soon as it is
        // idle. Held fire is not counted as taps.
        if (isHeld && Game_Statistic.Activate_Clamp_Attack)
        {
            foreach (LaserShot gun in GS.GunShots)
            {
                if (!gun.shot)
                {
                    Fire(gun);
                }
            }
        }
    }

    void OnPress(bool pressed)
    {
        // NGUI sends true on press and false on release, so isHeld follows the finger or mouse
        // button.
        isHeld = pressed;
    }

    // A release is not delivered to a hidden enemy, so the hold ends when it is killed.
    void OnDisable()
    {
        isHeld = false;
    }

    /// <summary>
    /// A tap counts a click and fires the first idle gun shot at this enemy; its damage lands when
    /// the shot arrives.
    /// </summary>
    void OnClick()
    {
        Game_Statistic.Stat_Value_Click++;
        // The click total is shown with group separators, such as 12,345 where the culture uses
        // commas.
        GS.Stat_Clicks.text = string.Format(Localization.Get("stat_click"), string.Format("{0:#,###0}", Game_Statistic.Stat_Value_Click));
        foreach (LaserShot gun in GS.GunShots)
        {
            if (!gun.shot)
            {
                Fire(gun);
                // Only one shot fires per tap. If every shot is busy, the tap still counts but
                // fires nothing.
                break;
            }
        }
    }

    void Fire(LaserShot gun)
    {
        gun.Target = transform.position;
        // Marking the shot busy keeps OnClick and Update from retargeting it until shot is cleared
        // again.
        gun.shot = true;
        gun.GetComponent<TrailRenderer>().enabled = true;
    }

    public void SelectEnemy(bool treasure)
    {
        if (Game_Statistic.timerBossActive)
        {
            isSatellites = false;
            NGUITools.SetActive(Text_EnemyShield.gameObject, true);
            NGUITools.SetActive(Text_EnemyHp.gameObject, false);
            NGUITools.SetActive(GS.EnemyShield, true);
            NGUITools.SetActive(GS.Foreground_Shield, true);
            // Tables are zero-based while CurrentLocation starts at 1, so it must lie between 1
            // and 3499.
            MaxHP = Convert.ToDouble(EnemyStat.HP[Game_Statistic.CurrentLocation - 1]);
            // Grade g gives a shield of MaxHP times 2g times Talant_26_number, and money of 2g
            // times the table value with gold factors. For example, grade 3 at location 1 gives a
            // shield of 30 x 6 = 180 before the talent factor. Grades outside 1 to 5 leave
            // MaxShield and Money as they were.
            switch (Game_Statistic.BossGrade)
            {
                case 1:
                    MaxShield = MaxHP * 2 * Game_Statistic.Talant_26_number;
                    Money = Convert.ToDouble(EnemyStat.Money[Game_Statistic.CurrentLocation - 1]) * 2 * Game_Statistic.GoldForMonster * Game_Statistic.Talant_9_number;
                    break;
                case 2:
                    MaxShield = MaxHP * 4 * Game_Statistic.Talant_26_number;
                    Money = Convert.ToDouble(EnemyStat.Money[Game_Statistic.CurrentLocation - 1]) * 4 * Game_Statistic.GoldForMonster * Game_Statistic.Talant_9_number;
                    break;
                case 3:
                    MaxShield = MaxHP * 6 * Game_Statistic.Talant_26_number;
                    Money = Convert.ToDouble(EnemyStat.Money[Game_Statistic.CurrentLocation - 1]) * 6 * Game_Statistic.GoldForMonster * Game_Statistic.Talant_9_number;
                    break;
                case 4:
                    MaxShield = MaxHP * 8 * Game_Statistic.Talant_26_number;
                    Money = Convert.ToDouble(EnemyStat.Money[Game_Statistic.CurrentLocation - 1]) * 8 * Game_Statistic.GoldForMonster * Game_Statistic.Talant_9_number;
                    break;
                case 5:
                    MaxShield = MaxHP * 10 * Game_Statistic.Talant_26_number;
                    Money = Convert.ToDouble(EnemyStat.Money[Game_Statistic.CurrentLocation - 1]) * 10 * Game_Statistic.GoldForMonster * Game_Statistic.Talant_9_number;
                    break;
            }
            // The boss starts with a full shield, which Damage must break before health drops.
            CurrentShield = MaxShield;
            Text_EnemyShield.text = DoubleToText.CheckNumber(Math.Ceiling(CurrentShield));
        }
        else
        {
            if (treasure)
            {
                isSatellites = true;
                // Treasure pays ten times the table value, scaled by the treasure gold and talent
                // factors.
                Money = Convert.ToDouble(EnemyStat.Money[Game_Statistic.CurrentLocation - 1]) * 10 * Game_Statistic.GoldForTreasure * Game_Statistic.Talant_8_number;
            }
            else
            {
                isSatellites = false;
                Money = Convert.ToDouble(EnemyStat.Money[Game_Statistic.CurrentLocation - 1]) * Game_Statistic.GoldForMonster * Game_Statistic.Talant_5_number;
            }

            NGUITools.SetActive(GS.Shield, false);
            // A zero shield sends every Damage call straight to health.
            CurrentShield = 0;
            NGUITools.SetActive(Text_EnemyShield.gameObject, false);
            NGUITools.SetActive(Text_EnemyHp.gameObject, true);
            NGUITools.SetActive(GS.EnemyShield, false);
            NGUITools.SetActive(GS.Foreground_Shield, false);
            MaxHP = Convert.ToDouble(EnemyStat.HP[Game_Statistic.CurrentLocation - 1]);
        }
        // Both static rewards use the location's base money: MoneyDonate is 200 times it, and
        // MoneyMeteor is 10 times it times GoldForMonster, with no talent factor.
        MoneyDonate = Convert.ToDouble(EnemyStat.Money[Game_Statistic.CurrentLocation - 1]) * 200;
		MoneyMeteor = Convert.ToDouble(EnemyStat.Money[Game_Statistic.CurrentLocation - 1]) * 10 * Game_Statistic.GoldForMonster;
		Game_Statistic.GS.Text_MoneyDonate.text = string.Format(Localization.Get("Skill_special_info_2"), DoubleToText.CheckNumber(MoneyDonate));
        // Health is refilled last, after MaxHP is set in either branch.
        CurrentHP = MaxHP;
    }

    public void Damage(ObscuredDouble damage)
    {
        if (CurrentEnemy != null)
        {
            if (CurrentEnemy.CurrentHP > 0)
            {
                if (CurrentShield <= 0)
                {
                    CurrentHP = CurrentHP - damage;
                    // The slider shows the remaining fraction, so 15 of 30 HP gives 0.5.
                    HP_Slider.value = (float)(CurrentHP / MaxHP);
                    if (CurrentHP <= 0)
                    {
                        Dead();
                    }
                    else
                    {
                        Text_EnemyHp.text = DoubleToText.CheckNumber(Math.Ceiling(CurrentHP));
                    }
                }
                else
                {
                    CurrentShield = CurrentShield - damage;
                    Shield_Slider.value = (float)(CurrentShield / MaxShield);
                    if (CurrentShield <= 0)
                    {
                        NGUITools.SetActive(GS.Shield, false);
                        // Damage beyond the shield passes to health: a shield of 5 hit for 8 ends
                        // at -3, so 3 is applied to HP. Zeroing the shield before the recursive
                        // call makes it take the health branch rather than land on the shield
                        // again.
                        ObscuredDouble overflow = -CurrentShield;
                        CurrentShield = 0;
                        Damage(overflow);
                        // Health text replaces shield text once the shield is gone, and the shield
                        // label then shows 0.
                        NGUITools.SetActive(Text_EnemyHp.gameObject, true);
                        NGUITools.SetActive(Text_EnemyShield.gameObject, false);
                    }
                    Text_EnemyShield.text = DoubleToText.CheckNumber(Math.Ceiling(CurrentShield));
                }
            }
        }
    }

    public void Dead()
    {
        // Kills are counted by kind: a cruiser during a boss timer, otherwise a satellite or a
        // ship by isSatellites.
        if (!Game_Statistic.timerBossActive)
        {
            if (isSatellites)
            {
                Game_Statistic.Stat_Value_Satellites++;
                Game_Statistic.GS.Stat_SatellitesCollect.text = string.Format(Localization.Get("stat_Satellites"), Game_Statistic.Stat_Value_Satellites);
            }
            else
            {
                Game_Statistic.Stat_Value_ShipKills++;
                Game_Statistic.GS.Stat_ShipKills.text = string.Format(Localization.Get("stat_ShipKills"), Game_Statistic.Stat_Value_ShipKills);
            }
        }
        else
        {
            Game_Statistic.Stat_Value_CruiserKills++;
            Game_Statistic.GS.Stat_CruiserKills.text = string.Format(Localization.Get("stat_CruiserKills"), Game_Statistic.Stat_Value_CruiserKills);
        }
        // Ressurect guards the rewards. Only a Dead call made while it is false hides the enemy,
        // plays the explosion, pays gold and reports the kill, then sets it true so later calls
        // skip this block.
        if (!Game_Statistic.Ressurect)
        {
            // Hiding the enemy also runs OnDisable, which ends any clamp-attack hold.
            CurrentEnemy.gameObject.SetActive(false);
            if (Game_Statistic.Settings_Explosion)
            {
                Game_Statistic.GS.SoundGame[4].Play();
                GameObject explosion = Instantiate(Explosion);
                explosion.transform.parent = Cam;
                explosion.transform.localPosition = ExplosionPosition;
                explosion.SetActive(true);
            }
            Text_EnemyHp.text = Localization.Get("destroyed");
            AddGoldForKill();
            GS.CheckNeedKill(false);
            Game_Statistic.Ressurect = true;
        }

        // This runs whether or not rewards were paid. A new enemy is requested while the location
        // still needs kills or when auto-move to the boss is on.
        if (Game_Statistic.CurrentMonsterKill < Game_Statistic.NeedMonsterKill || Game_Statistic.autoMoveToBoss)
        {
            GS.NewEnemy();
        }
    }

    public void AddGoldForKill()
    {
        ObscuredInt multiGold;
        // A roll of 0 to 100 below Talant_13_number pays ten times the gold, so the talent works
        // as a percentage chance; 5 gives about a 5% chance.
        ObscuredFloat randomMultyGold = UnityEngine.Random.Range(0.0f, 100.0f);
        if (randomMultyGold < Game_Statistic.Talant_13_number)
        {
            multiGold = 10;
        }
        else
        {
            multiGold = 1;
        }

        // For example, Money 4, Skill_3_effect 1.5 and a tenfold roll add 60 gold. CopyGold is
        // kept equal to Gold after the change.
        Game_Statistic.Gold = Game_Statistic.Gold + Money * Game_Statistic.Skill_3_effect * multiGold;
        Game_Statistic.CopyGold = Game_Statistic.Gold;
        GS.Text_Gold.text = DoubleToText.CheckNumber(Game_Statistic.Gold);
        GS.Text_Gold.GetComponent<Animation>().Play();
        // A coin appears at the enemy and flies to the gold.
        GameObject coin = Instantiate(Coin.gameObject);
        coin.transform.position = transform.position;
        coin.SetActive(true);
        coin.GetComponent<MoneyFly>().Go();
    }

    public void Text_HP_Check()
    {
        // Both sliders reset to full, and health is rounded up before formatting, so 29.2 shows as
        // 30.
        Text_EnemyHp.text = DoubleToText.CheckNumber(Math.Ceiling(CurrentHP));
        HP_Slider.value = 1;
        Shield_Slider.value = 1;
    }
}
