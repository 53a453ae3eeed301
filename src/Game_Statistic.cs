/*
 * Holds the clicker game's shared state in static fields and exposes the scene instance through
 * GS, so other scripts can reach both. Awake loads this state from ObscuredPrefs and sets the
 * matching UI, and Save, the two-second auto-save and the individual purchase handlers write it
 * back. Start spawns the first enemy, and FixedUpdate and Update then drive the skill cooldowns,
 * the gold check and a set of countdowns for the meteor, boss, respawn and paid effects. Kill
 * progress runs from CheckNeedKill through ToBoss, FromBoss and NewEnemy and unlocks skills in
 * CheckSkillOpen. NewWorld writes default values for progress, credits the mineral reward and
 * reloads the first scene so Awake rebuilds everything.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Advertisements;

public class Game_Statistic : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake to the instance being initialised; static callers and this class's own
	/// handlers go through it to reach inspector-set fields, so it is null until Awake has run.
	/// </summary>
	public static Game_Statistic GS;
	/// <summary>
	/// Gold and CopyGold are meant to stay equal: Update compares them every frame and, on a
	/// mismatch, lowers the larger one to the smaller. Code that adds gold must set CopyGold as
	/// well, as ActivateMoney and MeteorReward do, or Update takes the gain back.
	/// </summary>
	public static ObscuredDouble Gold;
	public static ObscuredDouble CopyGold;
	/// <summary>
	/// Premium currency spent on the special skills; each purchase here writes the new balance to
	/// the "Foxit" key straight away instead of waiting for Save.
	/// </summary>
	public static ObscuredInt Foxit;	
	/// <summary>
	/// Talent currency: RandomTalant spends it, while NewWorld and every tenth completed location
	/// from 90 on add to it.
	/// </summary>
	public static ObscuredInt Mineral;
	/// <summary>
	/// Loaded from "UsedMinerals" in Awake with a default of 0.
	/// </summary>
	public static ObscuredDouble UsedMinerals;	

	public static ObscuredDouble DamageClick;	
	public static ObscuredDouble TotalDamageClick;
	public static ObscuredDouble UpgradeClickDamage;
	public static ObscuredDouble UpgradeDPSForAll;
	public static ObscuredDouble GoldForMonster;
	public static ObscuredDouble GoldForTreasure;

	/// <summary>
	/// Base crit chance, loaded with a default of 1; StatText displays it added to
	/// Talant_12_number.
	/// </summary>
	public static ObscuredDouble ChanceCrit;
	/// <summary>
	/// Base crit multiplier, loaded with a default of 10; StatText displays it multiplied by
	/// Talant_1_number.
	/// </summary>
	public static ObscuredDouble CritDamage;
	public static ObscuredDouble PercentClickDamage;
	/// <summary>
	/// Recomputed by CheckDPS as DPS times PercentClickDamage.
	/// </summary>
	public static ObscuredDouble ValuePercentClick;

	public static ObscuredDouble DamagePerSecond;
	/// <summary>
	/// Total damage per second, rebuilt from zero in CheckDPS as the sum of every unit's DPS.
	/// </summary>
	public static ObscuredDouble DPS;
	public static ObscuredDouble BonusDamageToBoss;

	public static ObscuredInt CurrentLocation;	
	public GameObject Button_ToBoss; 
	public GameObject Button_FromBoss; 
	public UILabel Text_NeedKill;
	/// <summary>
	/// Kills counted in the current location; CheckNeedKill advances it and resets it to 0 after a
	/// boss kill.
	/// </summary>
	public static ObscuredInt CurrentMonsterKill;	
	/// <summary>
	/// Kill target for the location, taken from Talant_16_number (default 10) in Awake and again
	/// after each boss kill.
	/// </summary>
	public static ObscuredInt NeedMonsterKill;		
	public GameObject NumberOfKill;		
	/// <summary>
	/// Bosses beaten since the last NewWorld; it gates the skill unlocks, the meteor (5 or more)
	/// and the mineral drop every tenth location from 90.
	/// </summary>
	public static ObscuredInt LocationComplete;	
	public UILabel Text_TimerBoss;

	public UILabel Text_PrevLevel;
	public UILabel Text_CurrentLevel;
	public UILabel Text_NextLevel;
	public GameObject Background_PrevLevel;
	/// <summary>
	/// Cycles 1 to 5 on each boss kill and then wraps back to 1; persisted under "BossGrade".
	/// </summary>
	public static ObscuredInt BossGrade;	

	public UILabel Text_Gold;	
	public UILabel Text_Mineral_Talants;	
	/// <summary>
	/// True while a boss fight runs; Update counts timerBoss down and calls FromBoss when it runs
	/// out.
	/// </summary>
	public static ObscuredBool timerBossActive;	
	public static ObscuredFloat timerBoss;
	/// <summary>
	/// Persisted flag set when the kill target is reached outside a boss fight; Start calls
	/// FromBoss instead of NewEnemy when it is set.
	/// </summary>
	public static ObscuredBool autoMoveToBoss;

	/// <summary>
	/// True during the short pause after an enemy is replaced; ToBoss, FromBoss and the immediate
	/// destruction button do nothing while it is set, and Update clears it when
	/// TimeRessurectMonster runs out.
	/// </summary>
	public static ObscuredBool Ressurect;
	/// <summary>
	/// Hits left on the current meteor; HitMereorit lowers it and RemoveMeteorit restores it to 5.
	/// </summary>
	public static ObscuredInt HP_Meteorit = 5;		
	public Transform Meteorit;
	public static ObscuredBool MeteorActive;

	/// <summary>
	/// Skill strength values; Update reads Skill_5_effect as a percentage of the new enemy's max HP
	/// or shield.
	/// </summary>
	public static ObscuredInt Skill_2_effect = 1;
	public static ObscuredInt Skill_3_effect = 1;
	public static ObscuredInt Skill_4_effect = 0;
	public static ObscuredInt Skill_5_effect = 0;
	public static ObscuredInt Skill_6_effect = 1;

	/// <summary>
	/// Respawn pause in seconds; Update counts it down and puts it back to 0.60 each time it
	/// expires.
	/// </summary>
	public static ObscuredFloat TimeRessurectMonster = 0.60f;

	/// <summary>
	/// Seconds until the next auto-save; Save resets it to 2.
	/// </summary>
	public static ObscuredFloat Timer_Save = 2;		
	/// <summary>
	/// Seconds until the next unit visibility check; Update resets it to 1.
	/// </summary>
	public static ObscuredFloat timerCheckUnit = 1;
	/// <summary>
	/// Drives the once-per-second refresh of the play-time labels.
	/// </summary>
	public static ObscuredFloat Timer_Time = 1;
	/// <summary>
	/// Seconds until the next meteor check: 100 normally, 50 with Bonus_Mineral_3.
	/// </summary>
	public static ObscuredFloat TimerShowMeteor = 100;
	public static ObscuredFloat Timer_ShowBanner;

	public GameObject EnemyShield;
	public GameObject Foreground_Shield;

	public GameObject EnemyTreasure;
	/// <summary>
	/// Lets NewEnemy pick the treasure enemy; cleared for boss fights and set again on respawn or
	/// retreat.
	/// </summary>
	public static ObscuredBool CanCreateTreasure;

	public UISprite[] Image_Upgrade;						
	public Material ShieldMaterial;
	/// <summary>
	/// Defaults to true on a fresh save, which makes Awake run one free talent draw and then store
	/// false.
	/// </summary>
	public static ObscuredBool needRandomTalant;

	public static GameObject OpenPanel; 					// current open panel
	/// <summary>
	/// Panel that becomes OpenPanel again after the review panel is closed.
	/// </summary>
	public static GameObject PrevOpenPanel;
	public GameObject ExitPanel;
	public GameObject[] AllEnemy;							// all monsters
	public GameObject[] DamageText;						// node damage text
	public LaserShot[] GunShots;							// the gun shots that a tap on the enemy fires

	public Talant[] AllTalant;
	/// <summary>
	/// Talents not yet owned; ActivateRandomTalant draws its offers from this list.
	/// </summary>
	public List<Talant> CloseTalants;
	public List<Talant> OpenTalants;
	public UIGrid ScrollTalantGrid;
	public GameObject RandomTalant_Button;
	public GameObject BuyTalantButton;
	public GameObject PositionTalantSelect;

	private string SaveGold;
	private string SaveCopyGold;
	public static ObscuredBool LanguageSelected;

	public static ObscuredBool Music;
	public static ObscuredBool Sound;
	public UIPlaySound[] SoundGame;
	public Color almostRed;
	public Color almostYellow;
	public Color criticalColor;				// color critical damage
	private Vector3 ClosePosition = new Vector3(2000,30,0);	// hide position

	public Units[] AllUnits;
	/// <summary>
	/// Talents owned; used as the index into CostRandom, so CostRandom needs an entry for every
	/// count this can reach.
	/// </summary>
	public static ObscuredInt HaveTalants;
	public ObscuredInt[] CostOpenTalant;
	/// <summary>
	/// Mineral price of a talent draw, indexed by HaveTalants.
	/// </summary>
	public ObscuredInt[] CostRandom;
	/// <summary>
	/// True while the clamp attack runs; timer_Clamp_Attack holds its remaining seconds and is
	/// saved so a restart resumes it.
	/// </summary>
	public static ObscuredBool Activate_Clamp_Attack;
	public static ObscuredFloat timer_Clamp_Attack;
	/// <summary>
	/// True during the 3-second lockout after ActivateMoney; Timer_MoneyDonate counts it down.
	/// </summary>
	public static ObscuredBool Activate_MoneyDonate;
	/// <summary>
	/// Remaining lockout in seconds after the immediate destruction button, counted down in Update.
	/// </summary>
	public static ObscuredFloat Timer_ImmediateDestruction;
	public static ObscuredFloat Timer_MoneyDonate;
	public GameObject PrizeFromMeteor;
	public GameObject Prize_IconGold;
	public GameObject Prize_IconFoxit;
	public UILabel Text_timer_Clamp_Attack;
	public UILabel Text_MoneyDonate;
	public UILabel Text_ImmediateDestruction;								// immediate destruction timer

	/// <summary>
	/// Foxit price for clearing every skill cooldown before the half-price divisor; Update
	/// recomputes it while tab 1 is shown.
	/// </summary>
	public static ObscuredInt costResetTimeSkills;
	public static ObscuredInt positionCamera;

	#region Achievements components

	public static ObscuredInt Stat_Value_Click;	
	public static ObscuredInt Stat_Value_ShipKills;	
	public static ObscuredInt Stat_Value_CruiserKills;		
	public static ObscuredInt Stat_Value_Satellites;		
	public static ObscuredInt Stat_Value_BuyUnits;		
	public static ObscuredInt Stat_Value_Restart;	
	public static ObscuredInt Time_Sec_Current;
	public static ObscuredInt Time_Min_Current;	
	public static ObscuredInt Time_Hour_Current;	
	public static ObscuredInt Time_Sec_Total;
	public static ObscuredInt Time_Min_Total;	
	public static ObscuredInt Time_Hour_Total;	
	/// <summary>
	/// Play time in seconds for the current run; NewWorld zeroes it, while the total below keeps
	/// growing.
	/// </summary>
	public static ObscuredDouble Stat_Value_Time_in_Game;	
	public static ObscuredDouble Stat_Value_Total_Time_In_Game;
	/// <summary>
	/// Talent damage multiplier, default 1; StatText shows it as a percentage bonus, so 1.35
	/// appears as 35.
	/// </summary>
	public static ObscuredDouble Talant_Bonus_Damage;
	public static ObscuredDouble Rewardx500Video;
	/// <summary>
	/// Highest LocationComplete reached, raised in CheckNeedKill.
	/// </summary>
	public static ObscuredInt MaxLevel;
	public static ObscuredInt typeVideo;
	public static ObscuredInt Stat_Video_View;


	public static ObscuredInt Stat_Value_Collected_Mineral;
	public static ObscuredInt Stat_Value_Meteor;
	/// <summary>
	/// Stored part of the New World reward; Earned_Lvl_Mineral is the level-based part that
	/// CheckSkillOpen recomputes. Their sum times Talant_10_number is what NewWorld credits.
	/// </summary>
	public static ObscuredInt Earned_Mineral;
	public static ObscuredInt Earned_Lvl_Mineral;
	public static ObscuredInt Stat_Value_TotalBuyUnits;

	public UILabel Stat_Clicks;
	public UILabel Stat_ShipKills;
	public UILabel Stat_CruiserKills;
	public UILabel Stat_SatellitesCollect;
	public UILabel Stat_BuyUnits;
	public UILabel Stat_TotalBuyUnits;
	public UILabel Stat_CritDamage;
	public UILabel Stat_ChanceCrit;
	public UILabel Stat_MaxLevel;
	public UILabel Stat_Restart;
	public UILabel Stat_Time_in_Game;
	public UILabel Stat_Total_Time_In_Game;	
	public UILabel Stat_MeteorDestroyed;
	#endregion


	#region SkillComponets


	/// <summary>
	/// True during the 3-second lockout of the immediate destruction button.
	/// </summary>
	public static ObscuredBool SpecialSkill_4_Active;
	public GameObject Button_show_Add;

	/// <summary>
	/// True while a skill's effect runs; FixedUpdate then counts down both its use timer and its
	/// cooldown.
	/// </summary>
	public static ObscuredBool Skill_Active_1;
	public static ObscuredBool Skill_Active_2;
	public static ObscuredBool Skill_Active_3;
	public static ObscuredBool Skill_Active_4;
	public static ObscuredBool Skill_Active_5;
	public static ObscuredBool Skill_Active_6;

	/// <summary>
	/// True while a skill cools down after its effect ended; FixedUpdate clears it and calls
	/// ReadyToUse once the cooldown reaches zero.
	/// </summary>
	public static ObscuredBool WaitRestoreSkill_1;
	public static ObscuredBool WaitRestoreSkill_2;
	public static ObscuredBool WaitRestoreSkill_3;
	public static ObscuredBool WaitRestoreSkill_4;
	public static ObscuredBool WaitRestoreSkill_5;
	public static ObscuredBool WaitRestoreSkill_6;

	/// <summary>
	/// Full cooldown of each skill in seconds, set in Awake.
	/// </summary>
	public static ObscuredFloat Default_Reload_Skill_1;
	public static ObscuredFloat Default_Reload_Skill_2;
	public static ObscuredFloat Default_Reload_Skill_3;
	public static ObscuredFloat Default_Reload_Skill_4;
	public static ObscuredFloat Default_Reload_Skill_5;
	public static ObscuredFloat Default_Reload_Skill_6;

	/// <summary>
	/// Remaining cooldown per skill, saved by Save and restored in Awake; it starts falling while
	/// the effect is still running, so the cooldown counts from activation.
	/// </summary>
	public static ObscuredFloat Current_Timer_Skill_1;
	public static ObscuredFloat Current_Timer_Skill_2;
	public static ObscuredFloat Current_Timer_Skill_3;
	public static ObscuredFloat Current_Timer_Skill_4;
	public static ObscuredFloat Current_Timer_Skill_5;
	public static ObscuredFloat Current_Timer_Skill_6;

	/// <summary>
	/// Remaining effect time per skill; when it reaches zero FixedUpdate stops the skill.
	/// </summary>
	public static ObscuredFloat UseSkill_Current_1;
	public static ObscuredFloat UseSkill_Current_2;
	public static ObscuredFloat UseSkill_Current_3;
	public static ObscuredFloat UseSkill_Current_4;
	public static ObscuredFloat UseSkill_Current_5;
	public static ObscuredFloat UseSkill_Current_6;

	/// <summary>
	/// Plain float copies of the obscured timers, written each FixedUpdate just before the labels
	/// are formatted from them.
	/// </summary>
	public float t_UseSkill_Current_1;
	public float t_UseSkill_Current_2;
	public float t_UseSkill_Current_3;
	public float t_UseSkill_Current_4;
	public float t_UseSkill_Current_5;
	public float t_UseSkill_Current_6;

	public float t_Current_Timer_Skill_1;
	public float t_Current_Timer_Skill_2;
	public float t_Current_Timer_Skill_3;
	public float t_Current_Timer_Skill_4;
	public float t_Current_Timer_Skill_5;
	public float t_Current_Timer_Skill_6;

	#endregion

	#region All textLabels components


	public UILabel Text_Foxit_BuyPanel;
	public UILabel Text_Foxit_Ach;	
	public UILabel Text_Cost_NewTalant;
	public UILabel Text_Foxit_Hero_Panel;
	/// <summary>
	/// Display settings, each loaded with a default of true and flipped by its OnOff method.
	/// </summary>
	public static ObscuredBool Settings_Explosion;
	public UILabel Text_Setting_Explosion;
	public static ObscuredBool Setting_DamageText;
	public UILabel Text_Setting_ShowDamage;
	public UILabel Text_Collected_Mineral;	
	public UILabel TextDPS;
	public UILabel Text_HaveTalants;
	public UILabel Text_TalantBonusDamage;
	public UILabel Text_Cost_RandomTalant;					// cost new random talant
	public UILabel Text_Mineral_root_talant;				// number mineral
	public UILabel Text_PrizeFromMeteor;					// prize from meteor
	public UILabel Text_Prize_Meteor_Video;				// prize from meteor if see vide
	public UILabel Text_Cost_SpecialSkill_3;				// reset cd
	public UILabel Text_MoneyWaitDonate;					// timer money donate			
	public static ObscuredBool After_NewWorld;				// opend new world
	public UILabel Text_Reward_NewWorld;					// reward from new world
	public UILabel Text_Mineral_Received;					// number received minerals
	public GameObject Sprite_Black;						// black on NewWorld
	public GameObject Achievement_Line;					// achievs line
	public GameObject Mineral_Line;						// mineral line
	public UILabel Text_Setting_Laser;
	public static ObscuredBool Settings_Laser;				// laser
	public Transform WP_SettingButton;						// Google play Setting

	/// <summary>
	/// Set once the review panel has been shown, so CheckNeedKill offers it only while this is
	/// false.
	/// </summary>
	public static ObscuredBool Otziv;						// set showed panel Otziv
	public GameObject Panel_Otziv;
	public GameObject BlockRandomClickOtziv;				// block from random clicks


	public UILabel Text_First_Buy;
	public UILabel Text_First_Buy_Mineral;


	public UISprite Button_Use_Special_Click_2;					// back color
	public UISprite Button_Use_Special_Click_3;					// back color
	public UISprite Button_Use_Special_Click_4;					// back color

	public GameObject Text_Cost_SpecialSkill_1;
	public GameObject Text_Cost_SpecialSkill_2;
	public GameObject Text_Cost_SpecialSkill_4;
	public UILabel Text_Mineral_BuyPanel;

	public UILabel Text_Buy_Mineral_1;
	public UILabel Text_Buy_Mineral_2;
	public UILabel Text_Buy_Mineral_3;
	public UILabel Text_Buy_Mineral_4;
	public UILabel Text_Buy_Mineral_5;
	public UILabel Text_Buy_Mineral_6;

	public UILabel Text_Info_Bonus_Foxits;
	public UILabel Text_Info_Bonus_Mineral;
	public UILabel Text_GooglePlay;
	/// <summary>
	/// Sizes of the six mineral packs, computed in CheckMineralBuyText from the collected-minerals
	/// statistic.
	/// </summary>
	public static ObscuredInt ValueBuyMineral_1;	
	public static ObscuredInt ValueBuyMineral_2;	
	public static ObscuredInt ValueBuyMineral_3;	
	public static ObscuredInt ValueBuyMineral_4;	
	public static ObscuredInt ValueBuyMineral_5;	
	public static ObscuredInt ValueBuyMineral_6;


	/// <summary>
	/// Set to 15 at the start of every Awake.
	/// </summary>
	public static ObscuredInt DefaultCheckClick;	
	/// <summary>
	/// Bonus multipliers: each is 2 when its purchase flag is set and 1 otherwise.
	/// Bonus_Cost_Special_Skill is used as an integer divisor of Foxit prices, so 50/2 gives 25.
	/// </summary>
	public static ObscuredInt Bonus_Click_Damage_Donate;	
	public static ObscuredInt Bonus_Cost_Special_Skill;	
	public static ObscuredInt Bonus_Cost_Upgrade;
	public static ObscuredInt Bonus_Drones_Damage_Donate;

	/// <summary>
	/// Purchase flags loaded in Awake; each set flag shows its checkmark and applies its effect
	/// there.
	/// </summary>
	public static ObscuredBool Bonus_1_Ads;
	public static ObscuredBool Bonus_Mineral_2;
	public static ObscuredBool Bonus_Mineral_3;
	public static ObscuredBool Bonus_Mineral_4;
	public static ObscuredBool Bonus_Mineral_5;
	public static ObscuredBool Bonus_Mineral_6;

	public static ObscuredBool Bonus_Foxits_2;
	public static ObscuredBool Bonus_Foxits_3;
	public static ObscuredBool Bonus_Foxits_4;
	public static ObscuredBool Bonus_Foxits_5;
	public static ObscuredBool Bonus_Foxits_6;

	/// <summary>
	/// Checkmark objects shown for purchased bonuses, and icons hidden once the sixth bonus of each
	/// kind is owned.
	/// </summary>
	public GameObject 	Galka_Min_1,
						Galka_Min_2,
						Galka_Min_3,
						Galka_Min_4,
						Galka_Min_5,

						Galka_Fox_1,
						Galka_Fox_2,
						Galka_Fox_3,
						Galka_Fox_4,
						Galka_Fox_5,



		                Icon_Bonus_Mineral_6,
						Icon_Bonus_Fox_6,
						Icon_ADS_Min,
						Icon_ADS_Fox;

	#endregion



						
	public GameObject Skill_1_Button;
	public GameObject Skill_2_Button;
	public GameObject Skill_3_Button;
	public GameObject Skill_4_Button;
	public GameObject Skill_5_Button;
	public GameObject Skill_6_Button;

	public ObscuredFloat[] percentInscreased;
	public GameObject Button_NewWorld;
	public GameObject Shield;

	public GameObject Scroll_Settings; 
	public GameObject Scroll_Settings_iOS;



	public SkillUse SU_1;
	public SkillUse SU_2;
	public SkillUse SU_3;
	public SkillUse SU_4;
	public SkillUse SU_5;
	public SkillUse SU_6;
	public GameObject Skill_info_1;
	public GameObject Skill_info_2;
	public GameObject Skill_info_3;
	public GameObject Skill_info_4;
	public GameObject Skill_info_5;
	public GameObject Skill_info_6;
	public GameObject Skill_need_15;
	public GameObject Skill_need_30;
	public GameObject Skill_need_45;
	public GameObject Skill_need_60;
	public GameObject Skill_need_75;
	public GameObject Skill_need_90;

	/// <summary>
	/// Per-talent values; Awake loads each one with its own default, such as 10 for the kill target
	/// (16) and 1 for the treasure chance (30).
	/// </summary>
	public static ObscuredFloat Talant_1_number;
	public static ObscuredFloat Talant_2_number;
	public static ObscuredFloat Talant_3_number;
	public static ObscuredFloat Talant_4_number;
	public static ObscuredFloat Talant_5_number;
	public static ObscuredFloat Talant_6_number;
	public static ObscuredFloat Talant_7_number;
	public static ObscuredFloat Talant_8_number;
	public static ObscuredFloat Talant_9_number;
	public static ObscuredFloat Talant_10_number;
	public static ObscuredFloat Talant_11_number;
	public static ObscuredFloat Talant_12_number;
	public static ObscuredFloat Talant_13_number;
	public static ObscuredFloat Talant_14_number;
	public static ObscuredFloat Talant_15_number;
	public static ObscuredFloat Talant_16_number;
	public static ObscuredFloat Talant_17_number;
	public static ObscuredFloat Talant_18_number;
	public static ObscuredFloat Talant_19_number;
	public static ObscuredFloat Talant_20_number;
	public static ObscuredFloat Talant_21_number;
	public static ObscuredFloat Talant_22_number;
	public static ObscuredFloat Talant_23_number;
	public static ObscuredFloat Talant_24_number;
	public static ObscuredFloat Talant_25_number;
	public static ObscuredFloat Talant_26_number;
	public static ObscuredFloat Talant_27_number;
	public static ObscuredFloat Talant_28_number;
	public static ObscuredFloat Talant_29_number;
	public static ObscuredFloat Talant_30_number;


	public GameObject Panel_Upgrade_Talant;




	public GameObject InfoHowGet;

	public GameObject GooglePlaySettings;
	public Transform Texture_Select_Buy_Mineral;
	public Transform Texture_Select_Buy_Foxit;
	public GameObject ShowVideoPanel;
	public GameObject ButtonExit;
	public GameObject Texture_Foxit_Video;
	public GameObject Texture_Gold_Video;
	/// <summary>
	/// The four offer slots that ActivateRandomTalant fills.
	/// </summary>
	public PositionTalantsSelect[] positionTalants;


	public Camera ActionCamera;
	public AnimationClip animCamera_1;
	public AnimationClip animCamera_2;
	public AnimationClip animCamera_3;
	public AnimationClip animCamera_4;


	public UISprite Icon_GameCenter;


	/// <summary>
	/// Runs before any Start, so GS and the loaded values are ready for other scripts. It restores
	/// persisted state, applies purchased bonuses to flags and UI, and ends by refreshing the
	/// stats, the skill unlocks, the Foxit price colours and the mineral pack sizes.
	/// </summary>
	void Awake()
	{
		DefaultCheckClick = 15;
		// All game class variables can be referenced (global variable) 
		GS = this;

	
		// A missing key falls back to the given default, so a fresh save starts with multipliers
		// of 1 and additive bonuses of 0.
		Talant_1_number = ObscuredPrefs.GetFloat("Talant_1_number", 1); 
		Talant_5_number = ObscuredPrefs.GetFloat("Talant_5_number", 1); 
		Talant_6_number = ObscuredPrefs.GetFloat("Talant_6_number", 1); 
		Talant_7_number = ObscuredPrefs.GetFloat("Talant_7_number", 1); 
		Talant_8_number = ObscuredPrefs.GetFloat("Talant_8_number", 1); 
		Talant_9_number = ObscuredPrefs.GetFloat("Talant_9_number", 1); 
		Talant_10_number = ObscuredPrefs.GetFloat("Talant_10_number", 1); 
		Talant_11_number = ObscuredPrefs.GetFloat("Talant_11_number", 1); 
		Talant_12_number = ObscuredPrefs.GetFloat("Talant_12_number", 0); 
		Talant_13_number = ObscuredPrefs.GetFloat("Talant_13_number", 0); 
		Talant_14_number = ObscuredPrefs.GetFloat("Talant_14_number", 0); 
		Talant_15_number = ObscuredPrefs.GetFloat("Talant_15_number", 0);
		Talant_16_number = ObscuredPrefs.GetFloat("Talant_16_number", 10); 
		Talant_17_number = ObscuredPrefs.GetFloat("Talant_17_number", 0); 
		Talant_18_number = ObscuredPrefs.GetFloat("Talant_18_number", 0); 
		Talant_19_number = ObscuredPrefs.GetFloat("Talant_19_number", 1); 
		Talant_20_number = ObscuredPrefs.GetFloat("Talant_20_number", 1); 
		Talant_21_number = ObscuredPrefs.GetFloat("Talant_21_number", 1); 
		Talant_22_number = ObscuredPrefs.GetFloat("Talant_22_number", 1); 
		Talant_23_number = ObscuredPrefs.GetFloat("Talant_23_number", 1);
		Talant_24_number = ObscuredPrefs.GetFloat("Talant_24_number", 1); 
		Talant_25_number = ObscuredPrefs.GetFloat("Talant_25_number", 0); 
		Talant_26_number = ObscuredPrefs.GetFloat("Talant_26_number", 1); 
		Talant_27_number = ObscuredPrefs.GetFloat("Talant_27_number", 1); 
		Talant_28_number = ObscuredPrefs.GetFloat("Talant_28_number", 0);
		Talant_29_number = ObscuredPrefs.GetFloat("Talant_29_number", 0);
		Talant_30_number = ObscuredPrefs.GetFloat("Talant_30_number", 1);

		// Each purchase flag defaults to false; the checks below show the checkmark and set the
		// effect for every owned one.
		Bonus_1_Ads = ObscuredPrefs.GetBool("Bonus_1_Ads", false);

		Bonus_Mineral_2 = ObscuredPrefs.GetBool("Bonus_Mineral_2", false);
		Bonus_Mineral_3 = ObscuredPrefs.GetBool("Bonus_Mineral_3", false);
		Bonus_Mineral_4 = ObscuredPrefs.GetBool("Bonus_Mineral_4", false);
		Bonus_Mineral_5 = ObscuredPrefs.GetBool("Bonus_Mineral_5", false);
		Bonus_Mineral_6 = ObscuredPrefs.GetBool("Bonus_Mineral_6", false);

		Bonus_Foxits_2 = ObscuredPrefs.GetBool("Bonus_Foxits_2", false);
		Bonus_Foxits_3 = ObscuredPrefs.GetBool("Bonus_Foxits_3", false);
		Bonus_Foxits_4 = ObscuredPrefs.GetBool("Bonus_Foxits_4", false);
		Bonus_Foxits_5 = ObscuredPrefs.GetBool("Bonus_Foxits_5", false);
		Bonus_Foxits_6 = ObscuredPrefs.GetBool("Bonus_Foxits_6", false);


		// This bonus ticks both checkmarks, on the mineral list and on the Foxit list.
		if(Bonus_1_Ads)
		{
			NGUITools.SetActive(Galka_Min_1, true);
			NGUITools.SetActive(Galka_Fox_1, true);

		}

		// Points the store icon and label at Google Play.
		Icon_GameCenter.spriteName = "googleplay";
		Icon_GameCenter.MarkAsChanged();

		Text_GooglePlay.text = "Google Play";

		// Keeps the device screen from sleeping while the bonus is owned.
		if(Bonus_Mineral_2)
		{
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			NGUITools.SetActive(Galka_Min_2, true);
		}

		// Halves the meteor interval from 100 to 50 seconds; Update applies the same test each
		// time it restarts the timer.
		if(Bonus_Mineral_3)
		{
			TimerShowMeteor = 50;
			NGUITools.SetActive(Galka_Min_3, true);
		}

		// The multiplier is set in both branches, so it is 2 with the bonus and 1 without.
		if(Bonus_Mineral_4)
		{
			Bonus_Click_Damage_Donate = 2;
			NGUITools.SetActive(Galka_Min_4, true);

		}
		else
		{
			Bonus_Click_Damage_Donate = 1;
		}

		// With Bonus_Mineral_5 the clamp attack defaults to on, its timer label is blanked and its
		// cost hidden. Update's countdown requires this bonus to be missing, so the effect does
		// not expire.
		if(Bonus_Mineral_5)
		{
			Activate_Clamp_Attack = ObscuredPrefs.GetBool("Activate_Clamp_Attack", true);
			GS.Text_timer_Clamp_Attack.transform.parent.GetComponent<UISprite>().color = Color.yellow;
			GS.Text_timer_Clamp_Attack.text = string.Empty;
			NGUITools.SetActive(Text_Cost_SpecialSkill_1, false);

			NGUITools.SetActive(Galka_Min_5, true);
		}
		else
		{
			// Without the bonus a clamp attack saved as running is resumed: the cost stays hidden
			// and the button yellow while Update counts down timer_Clamp_Attack. An inactive one
			// just gets an empty timer label.
			Activate_Clamp_Attack = ObscuredPrefs.GetBool("Activate_Clamp_Attack", false);

			if(Activate_Clamp_Attack == false)
			{
				Text_timer_Clamp_Attack.text = string.Empty;
			}
			else
			{
				NGUITools.SetActive(Text_Cost_SpecialSkill_1, false);
				GS.Text_timer_Clamp_Attack.transform.parent.GetComponent<UISprite>().color = Color.yellow;
			}

		}

		// Owning the sixth mineral bonus hides its offer icon.
		if(Bonus_Mineral_6)
		{
			NGUITools.SetActive(Icon_Bonus_Mineral_6, false);
		}
		// Bonus_Cost_Upgrade becomes 2 with this bonus and 1 without.
		if(Bonus_Foxits_2)
		{
			Bonus_Cost_Upgrade = 2;
			NGUITools.SetActive(Galka_Fox_2, true);
		}
		else
		{
			Bonus_Cost_Upgrade = 1;
		}

		if(Bonus_Foxits_3)
		{
			NGUITools.SetActive(Galka_Fox_3, true);
		}

		// Bonus_Drones_Damage_Donate becomes 2 with this bonus and 1 without.
		if(Bonus_Foxits_4)
		{
			Bonus_Drones_Damage_Donate = 2;
			NGUITools.SetActive(Galka_Fox_4, true);
		}
		else
		{
			Bonus_Drones_Damage_Donate = 1;
		}

		// Halves special-skill prices through the divisor and rewrites the cost labels to 25, 50
		// and 25. The clamp label is skipped when that effect is already running, because it is
		// hidden then.
		if(Bonus_Foxits_5)
		{
			Bonus_Cost_Special_Skill = 2;
			if(Activate_Clamp_Attack == false)
			{
				GS.Text_Cost_SpecialSkill_1.GetComponent<UILabel>().text = string.Empty + 25;
			}
			GS.Text_Cost_SpecialSkill_2.GetComponent<UILabel>().text = string.Empty + 50;
			GS.Text_Cost_SpecialSkill_4.GetComponent<UILabel>().text = string.Empty + 25;

			NGUITools.SetActive(Galka_Fox_5, true);
		}
		else
		{
			Bonus_Cost_Special_Skill = 1;
		}

		if(Bonus_Foxits_6)
		{
			NGUITools.SetActive(Icon_Bonus_Fox_6, false);
		}
		// Full cooldowns of 10, 15, 20, 30, 50 and 60 minutes.
		Default_Reload_Skill_1 = 600;//600
		Default_Reload_Skill_2 = 900;//900
		Default_Reload_Skill_3 = 1200;//1200
		Default_Reload_Skill_4 = 1800;//1800
		Default_Reload_Skill_5 = 3000;//3000
		Default_Reload_Skill_6 = 3600;

		// Saved cooldown remainders; they default to 0, which means ready.
		Current_Timer_Skill_1 = ObscuredPrefs.GetFloat("Current_Timer_Skill_1", 0);
		Current_Timer_Skill_2 = ObscuredPrefs.GetFloat("Current_Timer_Skill_2", 0);
		Current_Timer_Skill_3 = ObscuredPrefs.GetFloat("Current_Timer_Skill_3", 0);
		Current_Timer_Skill_4 = ObscuredPrefs.GetFloat("Current_Timer_Skill_4", 0);
		Current_Timer_Skill_5 = ObscuredPrefs.GetFloat("Current_Timer_Skill_5", 0);
		Current_Timer_Skill_6 = ObscuredPrefs.GetFloat("Current_Timer_Skill_6", 0);

		// A skill with cooldown left is greyed and its collider disabled, and WaitRestoreSkill is
		// set so FixedUpdate resumes the countdown and calls ReadyToUse at zero.
		if(Current_Timer_Skill_1 > 0)
		{
			SU_1.Icon.color = SU_1.RootIcon.color = Color.gray;
			SU_1.GetComponent<Collider>().enabled = false;
			WaitRestoreSkill_1 = true;
		}
		if(Current_Timer_Skill_2 > 0)
		{
			SU_2.Icon.color = SU_2.RootIcon.color = Color.gray;
			SU_2.GetComponent<Collider>().enabled = false;
			WaitRestoreSkill_2 = true;
		}
		if(Current_Timer_Skill_3 > 0)
		{
			SU_3.Icon.color = SU_3.RootIcon.color = Color.gray;
			SU_3.GetComponent<Collider>().enabled = false;
			WaitRestoreSkill_3 = true;
		}
		if(Current_Timer_Skill_4 > 0)
		{
			SU_4.Icon.color = SU_4.RootIcon.color = Color.gray;
			SU_4.GetComponent<Collider>().enabled = false;
			WaitRestoreSkill_4 = true;
		}
		if(Current_Timer_Skill_5 > 0)
		{
			SU_5.Icon.color = SU_5.RootIcon.color = Color.gray;
			SU_5.GetComponent<Collider>().enabled = false;
			WaitRestoreSkill_5 = true;
		}
		if(Current_Timer_Skill_6 > 0)
		{
			SU_6.Icon.color = SU_6.RootIcon.color = Color.gray;
			SU_6.GetComponent<Collider>().enabled = false;
			WaitRestoreSkill_6 = true;
		}
		// Shows the black cover at full colour; HideSpriteBlack fades it once Start has scheduled
		// it.
		Sprite_Black.GetComponent<UISprite>().color = Color.white;

		UsedMinerals = ObscuredPrefs.GetDouble("UsedMinerals", 0);
		After_NewWorld = ObscuredPrefs.GetBool("After_NewWorld", false);
		Earned_Mineral = ObscuredPrefs.GetInt("Earned_Mineral", 0);
		Otziv = ObscuredPrefs.GetBool("Otziv", false);

		Settings_Explosion = ObscuredPrefs.GetBool("Settings_Explosion", true);
		Settings_Laser = ObscuredPrefs.GetBool("Settings_Laser", true);
		Setting_DamageText = ObscuredPrefs.GetBool("Setting_DamageText", true);


		Stat_Value_Collected_Mineral = ObscuredPrefs.GetInt("Stat_Value_Collected_Mineral", 0);
		Talant_Bonus_Damage	= ObscuredPrefs.GetDouble("Talant_Bonus_Damage", 1);
		timer_Clamp_Attack = ObscuredPrefs.GetFloat("timer_Clamp_Attack", 0);
		// Once any talent is owned the explanation of how to get one is hidden.
		HaveTalants = ObscuredPrefs.GetInt("HaveTalants", 0); 
		if(HaveTalants > 0)
		{
			NGUITools.SetActive(InfoHowGet, false);
		}


		// Lays out the talent grid after its children are in place.
		ScrollTalantGrid.Reposition();

		// Shows the price of the next draw; CostRandom is indexed by the number of talents owned.
		Text_Cost_RandomTalant.text = string.Empty + CostRandom[HaveTalants];

		MaxLevel = ObscuredPrefs.GetInt("MaxLevel", 0);
		Stat_Value_Click = ObscuredPrefs.GetInt("Stat_Value_Click", 0);
		Stat_Value_ShipKills = ObscuredPrefs.GetInt("Stat_Value_ShipKills", 0);
		Stat_Value_CruiserKills	= ObscuredPrefs.GetInt("Stat_Value_CruiserKills", 0);
		Stat_Value_Satellites = ObscuredPrefs.GetInt("Stat_Value_Satellites", 0);
		Stat_Value_BuyUnits	= ObscuredPrefs.GetInt("Stat_Value_BuyUnits", 0);
		Stat_Value_TotalBuyUnits = ObscuredPrefs.GetInt("Stat_Value_TotalBuyUnits", 0);
		Stat_Value_Time_in_Game	= ObscuredPrefs.GetDouble("Stat_Value_Time_in_Game", 0);
		Stat_Value_Total_Time_In_Game = ObscuredPrefs.GetDouble("Stat_Value_Total_Time_In_Game", 0);
		Stat_Video_View = ObscuredPrefs.GetInt("Stat_Video_View", 0);
		Stat_Value_Restart = ObscuredPrefs.GetInt("Stat_Value_Restart", 0);
		Stat_Value_Meteor = ObscuredPrefs.GetInt("Stat_Value_Meteor", 0);
		// Upgrade values load with their neutral defaults, which are the same values NewWorld
		// writes back.
		BonusDamageToBoss = ObscuredPrefs.GetDouble("BonusDamageToBoss", 1);
		PercentClickDamage = ObscuredPrefs.GetDouble("PercentClickDamage", 0);		
		ChanceCrit = ObscuredPrefs.GetDouble("ChanceCrit", 1);		
		CritDamage = ObscuredPrefs.GetDouble("CritDamage", 10);		
		UpgradeClickDamage = ObscuredPrefs.GetDouble("UpgradeClickDamage", 1);
		GoldForMonster = ObscuredPrefs.GetDouble("GoldForMonster", 1);		
		GoldForTreasure = ObscuredPrefs.GetDouble("GoldForTreasure", 1);		
		UpgradeDPSForAll = ObscuredPrefs.GetDouble("UpgradeDPSForAll", 1);		
		// On a fresh save this deals one free draw, false meaning no minerals are charged, and
		// stores false so it happens once.
		needRandomTalant = ObscuredPrefs.GetBool("needRandomTalant", true);
		if(needRandomTalant == true)
		{
			RandomTalant(false);
			needRandomTalant = false;	
			ObscuredPrefs.SetBool("needRandomTalant", false);	
		}

		// Gold and its copy are stored as strings and parsed back here; Save writes them with
		// ToString.
		Gold = System.Convert.ToDouble(ObscuredPrefs.GetString("Gold", "0"));
		CopyGold = System.Convert.ToDouble(ObscuredPrefs.GetString("Gold_Copy", "0"));	
		Text_Gold.text = DoubleToText.CheckNumber(Gold);

		Mineral = ObscuredPrefs.GetInt("Mineral", 0);
		// "{0:#,###0}" inserts group separators, so 12345 shows as 12,345 under a culture that
		// uses commas.
		string mineralS = string.Format("{0:#,###0}",Mineral);
		Text_Mineral_Talants.text = Text_Mineral_BuyPanel.text = Text_Mineral_root_talant.text = mineralS;

		Foxit = ObscuredPrefs.GetInt("Foxit", 0);		
		TextFoxit();


		// Progress defaults to location 1 with no kills and no completed locations.
		CurrentLocation = ObscuredPrefs.GetInt("CurrentLocation", 1);
		CurrentMonsterKill = ObscuredPrefs.GetInt("CurrentMonsterKill", 0);
		LocationComplete = ObscuredPrefs.GetInt("LocationComplete", 0);

		// The kill target follows talent 16, so a change to that talent takes effect on the next
		// load or boss kill.
		NeedMonsterKill = (int)Talant_16_number;
		
		Text_NeedKill.text = CurrentMonsterKill + " / " + NeedMonsterKill;

		// The saved flag decides in Start whether the game resumes through FromBoss.
		autoMoveToBoss = 	ObscuredPrefs.GetBool("autoMoveToBoss", false);
		BossGrade = ObscuredPrefs.GetInt("BossGrade", 1);
		Text_TimerBoss.text = string.Empty;

		HaveTalants = ObscuredPrefs.GetInt("HaveTalants", 0);

		// These run last because they read the values loaded above; CheckSkillOpen also fills the
		// New World reward text.
		StatText();

		CheckSkillOpen();
		CheckAvailableBuyForFoxit();

		CheckMineralBuyText();
	}
	/// <summary>
	/// Rewrites every statistics label from the static counters through localized format strings;
	/// call it after those counters change.
	/// </summary>
	public void StatText()
	{
		Text_Collected_Mineral.text = string.Format(Localization.Get("stat_Collected_Mineral"), string.Format("{0:#,###0}", Stat_Value_Collected_Mineral));
		Text_HaveTalants.text 		= string.Format(Localization.Get("stat_HaveTalants"), HaveTalants);
		// Shows the talent multiplier as a percentage bonus: 1.35 gives round(135) - 100 = 35.
		Text_TalantBonusDamage.text = string.Format(Localization.Get("bonus_damage_talant"),  System.Math.Round(Talant_Bonus_Damage * 100) - 100);
		
		Stat_Clicks.text 			= string.Format(Localization.Get("stat_click"), string.Format("{0:#,###0}", Stat_Value_Click));
		Stat_ShipKills.text 		= string.Format(Localization.Get("stat_ShipKills"), string.Format("{0:#,###0}", Stat_Value_ShipKills));
		Stat_CruiserKills.text 		= string.Format(Localization.Get("stat_CruiserKills"), string.Format("{0:#,###0}", Stat_Value_CruiserKills));
		Stat_SatellitesCollect.text = string.Format(Localization.Get("stat_Satellites"), string.Format("{0:#,###0}", Stat_Value_Satellites));
		Stat_BuyUnits.text 			= string.Format(Localization.Get("stat_BuyUnits"), string.Format("{0:#,###0}", Stat_Value_BuyUnits));
		Stat_TotalBuyUnits.text 	= string.Format(Localization.Get("stat_BuyUnitsTotal"), string.Format("{0:#,###0}", Stat_Value_TotalBuyUnits));
		Stat_MaxLevel.text 			= string.Format(Localization.Get("stat_MaxLevel"), string.Format("{0:#,###0}", MaxLevel));
		Stat_Restart.text 			= string.Format(Localization.Get("stat_Restart"), string.Format("{0:#,###0}", Stat_Value_Restart));
		Stat_MeteorDestroyed.text 	= string.Format(Localization.Get("stat_MeteorDestroy"), string.Format("{0:#,###0}", Stat_Value_Meteor));
		// Displayed crit chance is the base plus talent 12, for example 1 + 2 = 3.
		Stat_ChanceCrit.text 		= string.Format(Localization.Get("stat_Chance_Crit"), (ChanceCrit + Talant_12_number));
		// Displayed crit damage is the base times talent 1 with up to two decimals, for example 10
		// * 1.5 = 15.
		Stat_CritDamage.text 		= string.Format(Localization.Get("stat_CritDamage"), string.Format("{0:#0.##}",CritDamage * Talant_1_number));
	}


	/// <summary>
	/// Invoked from Start after 0.3 s. It plays the cover's fade, shows the mineral reward once
	/// after a New World and deactivates the cover 0.7 s later.
	/// </summary>
	void HideSpriteBlack()
	{
		Sprite_Black.GetComponent<Animation>().Play();


		// After_NewWorld was stored by NewWorld before the scene reload, so this branch runs once
		// per New World and then clears the flag.
		if(After_NewWorld == true)
		{
			if(Earned_Mineral + Earned_Lvl_Mineral != 0)
			{
				// Uses the same formula NewWorld credits, truncated to int: (40 + 10) * 1.2 = 60.
				Text_Mineral_Received.text = string.Format("{0:#,###0}", (int)((Earned_Mineral + Earned_Lvl_Mineral) * Talant_10_number));
				Mineral_Line.GetComponent<Animation>().Play();
				// Clearing both parts and the stored key keeps the reward from being shown again.
				Earned_Mineral = Earned_Lvl_Mineral = 0;
				ObscuredPrefs.SetInt("Earned_Mineral", 0);

			}
			After_NewWorld = false;
			ObscuredPrefs.SetBool("After_NewWorld", false);
		}

		Invoke("DestroyBlackSprite", 0.7f);
	}
	public void DestroyBlackSprite()
	{
		NGUITools.SetActive(Sprite_Black, false);
	}


	/// <summary>
	/// Runs after every Awake, so the loaded state and the singleton are ready.
	/// </summary>
	void Start()
	{
		// Prefetches an interstitial and hides the video button until Save finds an ad ready.
		GoogleMobileAdsScript.GMAS.RequestInterstitial();
		NGUITools.SetActive(Button_show_Add, false);
		//Инвокаем задержку на скрытие спрайта
		Invoke("HideSpriteBlack", 0.300f);
		// A saved autoMoveToBoss resumes through FromBoss, which also enters the respawn pause;
		// otherwise a normal enemy is spawned.
		if(autoMoveToBoss == true)
		{
			FromBoss();
		}
		else
		{
			//создаём противника
			NewEnemy();
		}
		// Draws the level bar, then computes DPS from the units.
		ViewLevelBar();
		//проверка дпс
		CheckDPS();
		// One-time grant for a single fixed player id.
		if(Player_ID.ID_Player == 596086863)
		{
			// The "FreeGift_user1" key makes the grant run once: it adds 5500 minerals and applies
			// the Bonus_Mineral_5 clamp-attack effects the same way Awake does.
			bool giftTaken = ObscuredPrefs.GetBool("FreeGift_user1", false);
			if(giftTaken == false)
			{
				Mineral += 5500;
				ObscuredPrefs.SetInt("Mineral", Mineral);
				Bonus_Mineral_5 = true;
				ObscuredPrefs.SetBool("Bonus_Mineral_5", true);
				ObscuredPrefs.SetBool("FreeGift_user1", true);
				string mineralS = string.Format("{0:#,###0}",Mineral);
				Text_Mineral_Talants.text = Text_Mineral_BuyPanel.text = Text_Mineral_root_talant.text = mineralS;
				NGUITools.SetActive(Galka_Min_5, true);
				Activate_Clamp_Attack = true;
				ObscuredPrefs.SetBool("Activate_Clamp_Attack", true);
				GS.Text_timer_Clamp_Attack.transform.parent.GetComponent<UISprite>().color = Color.yellow;
				GS.Text_timer_Clamp_Attack.text = string.Empty;
				NGUITools.SetActive(GS.Text_Cost_SpecialSkill_1, false);
				
				Bonus_Mineral_5 = true;
			}
		}
	}

	/// <summary>
	/// Time.deltaTime inside FixedUpdate returns the fixed step, so these timers advance in game
	/// seconds at a steady rate.
	/// </summary>
	void FixedUpdate () 
	{
		Stat_Value_Time_in_Game += Time.deltaTime;	
		Stat_Value_Total_Time_In_Game += Time.deltaTime;
		// if meteor is on game...
		if(MeteorActive == true)
		{
			// Spins the active meteor at 120 degrees per second.
			Meteorit.transform.Rotate(Vector3.forward * 120 * Time.deltaTime);			
		}	
		// Each skill has two phases. While active, the use timer and the cooldown both drop; when
		// the use timer reaches zero StopSkill ends the effect and the waiting phase starts. The
		// cooldown then keeps falling until zero, when ReadyToUse restores the button.
		if(Skill_Active_1 == true)
		{
			UseSkill_Current_1 -= Time.deltaTime;
			Current_Timer_Skill_1 -= Time.deltaTime;
			t_UseSkill_Current_1 = UseSkill_Current_1;
			// Skill 1's use timer is shown as whole seconds within the minute, for example 42.7
			// gives 42.
			SU_1.TextTime.text = string.Format("{0:#0}",((int)(t_UseSkill_Current_1 % 60)));
			if(UseSkill_Current_1  <= 0)
			{					
				SU_1.StopSkill_1();
				WaitRestoreSkill_1 = true;							
			}
		}
		else if(WaitRestoreSkill_1 == true)
		{
			if(Current_Timer_Skill_1 > 0)
			{
				Current_Timer_Skill_1 -= Time.deltaTime;
				t_Current_Timer_Skill_1 = Current_Timer_Skill_1;
				// Cooldown label as m:ss: 754.3 s gives 754.3 / 60 = 12 and 754.3 % 60 = 34, shown
				// as 12:34.
				SU_1.TextTime.text = ((int)(t_Current_Timer_Skill_1 / 60) + ":" + (string.Format("{0:#00}", (int)(t_Current_Timer_Skill_1 % 60))));
			}
			else
			{
				WaitRestoreSkill_1 = false;
				SU_1.ReadyToUse();
			}
		}

		// Skills 2 to 6 repeat the same two-phase pattern, each with its own StopSkill method.
		if(Skill_Active_2 == true)
		{
			UseSkill_Current_2 -= Time.deltaTime;				
			Current_Timer_Skill_2 -= Time.deltaTime;
			t_UseSkill_Current_2 = UseSkill_Current_2;
			// Skills 2 to 6 show their use time as m:ss, the same way as the cooldown.
			SU_2.TextTime.text = ((int)(t_UseSkill_Current_2 / 60) + ":" + (string.Format("{0:#00}", (int)(t_UseSkill_Current_2 % 60))));
			if(UseSkill_Current_2  <= 0)
			{					
				SU_2.StopSkill_2();
				WaitRestoreSkill_2 = true;							
			}
		}
		else if(WaitRestoreSkill_2 == true)
		{
			if(Current_Timer_Skill_2 > 0)
			{
				Current_Timer_Skill_2 -= Time.deltaTime;
				t_Current_Timer_Skill_2 = Current_Timer_Skill_2;
				SU_2.TextTime.text = ((int)(t_Current_Timer_Skill_2 / 60) + ":" + (string.Format("{0:#00}", (int)(t_Current_Timer_Skill_2 % 60))));
			}
			else
			{
				WaitRestoreSkill_2 = false;
				SU_2.ReadyToUse();
			}
		}
		if(Skill_Active_3 == true)
		{
			UseSkill_Current_3 -= Time.deltaTime;				
			Current_Timer_Skill_3 -= Time.deltaTime;
			t_UseSkill_Current_3 = UseSkill_Current_3;
			SU_3.TextTime.text = ((int)(t_UseSkill_Current_3 / 60) + ":" + (string.Format("{0:#00}", (int)(t_UseSkill_Current_3 % 60))));

			if(UseSkill_Current_3  <= 0)
			{					
				SU_3.StopSkill_3();
				WaitRestoreSkill_3 = true;							
			}
		}
		else if(WaitRestoreSkill_3 == true)
		{
			if(Current_Timer_Skill_3 > 0)
			{
				Current_Timer_Skill_3 -= Time.deltaTime;
				t_Current_Timer_Skill_3 = Current_Timer_Skill_3;
				SU_3.TextTime.text = ((int)(t_Current_Timer_Skill_3 / 60) + ":" + (string.Format("{0:#00}", (int)(t_Current_Timer_Skill_3 % 60))));

			}
			else
			{
				WaitRestoreSkill_3 = false;
				SU_3.ReadyToUse();
			}
		}
		if(Skill_Active_4 == true)
		{
			UseSkill_Current_4 -= Time.deltaTime;				
			Current_Timer_Skill_4 -= Time.deltaTime;
			t_UseSkill_Current_4 = UseSkill_Current_4;
			SU_4.TextTime.text = ((int)(t_UseSkill_Current_4 / 60) + ":" + (string.Format("{0:#00}", (int)(t_UseSkill_Current_4 % 60))));
			if(UseSkill_Current_4  <= 0)
			{					
				SU_4.StopSkill_4();
				WaitRestoreSkill_4 = true;							
			}
		}

		else if(WaitRestoreSkill_4 == true)
		{
			if(Current_Timer_Skill_4 > 0)
			{
				Current_Timer_Skill_4 -= Time.deltaTime;
				t_Current_Timer_Skill_4 = Current_Timer_Skill_4;
				SU_4.TextTime.text = ((int)(t_Current_Timer_Skill_4 / 60) + ":" + (string.Format("{0:#00}", (int)(t_Current_Timer_Skill_4 % 60))));
			}
			else
			{
				WaitRestoreSkill_4 = false;
				SU_4.ReadyToUse();
			}
		}
		if(Skill_Active_5 == true)
		{
			UseSkill_Current_5 -= Time.deltaTime;				
			Current_Timer_Skill_5 -= Time.deltaTime;
			t_UseSkill_Current_5 = UseSkill_Current_5;
			SU_5.TextTime.text = ((int)(t_UseSkill_Current_5 / 60) + ":" + (string.Format("{0:#00}", (int)(t_UseSkill_Current_5 % 60))));
			if(UseSkill_Current_5  <= 0)
			{					
				SU_5.StopSkill_5();
				WaitRestoreSkill_5 = true;							
			}
		}
		else if(WaitRestoreSkill_5 == true)
		{
			if(Current_Timer_Skill_5 > 0)
			{
				Current_Timer_Skill_5 -= Time.deltaTime;
				t_Current_Timer_Skill_5 = Current_Timer_Skill_5;
				SU_5.TextTime.text = ((int)(t_Current_Timer_Skill_5 / 60) + ":" + (string.Format("{0:#00}", (int)(t_Current_Timer_Skill_5 % 60))));
			}
			else
			{
				WaitRestoreSkill_5 = false;
				SU_5.ReadyToUse();
			}
		}
		if(Skill_Active_6 == true)
		{
			UseSkill_Current_6 -= Time.deltaTime;				
			Current_Timer_Skill_6 -= Time.deltaTime;
			t_UseSkill_Current_6 = UseSkill_Current_6;
			SU_6.TextTime.text = ((int)(t_UseSkill_Current_6 / 60) + ":" + (string.Format("{0:#00}", (int)(t_UseSkill_Current_6 % 60))));
			if(UseSkill_Current_6  <= 0)
			{					
				SU_6.StopSkill_6();
				WaitRestoreSkill_6 = true;							
			}
		}
		else if(WaitRestoreSkill_6 == true)
		{						
			if(Current_Timer_Skill_6 > 0)
			{
				Current_Timer_Skill_6 -= Time.deltaTime;
				t_Current_Timer_Skill_6 = Current_Timer_Skill_6;
				SU_6.TextTime.text = ((int)(t_Current_Timer_Skill_6 / 60) + ":" + (string.Format("{0:#00}", (int)(t_Current_Timer_Skill_6 % 60))));
			}
			else
			{
				WaitRestoreSkill_6 = false;
				SU_6.ReadyToUse();
			}
		}
		
	}

	/// <summary>
	/// Per-frame work: the gold check, the reset-price display, Escape handling, then countdowns
	/// for auto-save, meteor, clamp attack, play-time labels, boss, respawn, unit checks and the
	/// two special-skill lockouts.
	/// </summary>
	void Update()
	{
		// check Gold against its copy
		if(Gold != CopyGold)
		{
			// A mismatch is settled toward the smaller value: Gold 500 with a copy of 300 leaves
			// both at 300. The label and a save follow so the stored copies agree again.
			if(Gold > CopyGold)
			{
				Gold = CopyGold;
			}
			else if(CopyGold > Gold)
			{
				CopyGold = Gold;
			}
			Text_Gold.text = DoubleToText.CheckNumber(Gold);
			Save();
		}

		// The reset price is only recomputed while tab 1 is shown.
		if(Tab.numberCurrentTab == 1)
		{
			// Each remaining cooldown is divided by its own rate, the results are summed and then
			// rounded up. With 400 s left on skill 1 and 90 s on skill 2 the price is 10 + 2 = 12
			// Foxit, shown as 6 with the half-price bonus.
			costResetTimeSkills = (int)System.Math.Ceiling((Current_Timer_Skill_1 / 40) + (Current_Timer_Skill_2 / 45) + (Current_Timer_Skill_3 / 48) + (Current_Timer_Skill_4 / 60) + (Current_Timer_Skill_5 / 68.5f) + (Current_Timer_Skill_6 / 90));
			// Cooldowns can end slightly below zero after the last step, so a negative price is
			// clamped to 0.
			if(costResetTimeSkills <= 0)
			{
				costResetTimeSkills = 0;
			}
			Text_Cost_SpecialSkill_3.text = string.Empty + costResetTimeSkills/Bonus_Cost_Special_Skill;

			// The price label is white when affordable and almostRed otherwise; colours are set
			// only on change.
			if(Foxit >= costResetTimeSkills/Bonus_Cost_Special_Skill)
			{
				if(Text_Cost_SpecialSkill_3.color != Color.white)
				{
					Text_Cost_SpecialSkill_3.color = Color.white;
				}
			}
			else if(Text_Cost_SpecialSkill_3.color != Game_Statistic.GS.almostRed)
			{
				Text_Cost_SpecialSkill_3.color = Game_Statistic.GS.almostRed;
			}
			// The reset button is greyed when there is nothing to reset and white again once a
			// cooldown is running.
			if(costResetTimeSkills == 0)
			{
				if(Button_Use_Special_Click_3.color == Color.white)
				{
					Button_Use_Special_Click_3.color = Color.gray;
				}
			}
			else if(Button_Use_Special_Click_3.color == Color.gray)
			{
				Button_Use_Special_Click_3.color = Color.white;
			}
		}
		// key Esc catch...
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape, which is also the Android back button, plays a click. With no panel open it
			// shows the exit panel; otherwise it closes the review panel or any panel tagged
			// "Panel" through its ControlPanel.
			SoundGame[0].Play();
			if(OpenPanel == null)
			{
				NGUITools.SetActive(ExitPanel, true);
				OpenPanel = ExitPanel;
				OpenPanel.transform.localPosition = Vector3.zero;
			}
			else if(OpenPanel != null)
			{
				if(OpenPanel.name == "Panel_Otziv")
				{
					Canel_Otziv();
					

				}
				else if(OpenPanel.tag == "Panel")
				{
					OpenPanel.GetComponent<ControlPanel>().ClosePanel();
				}
			}
		}
		
		//Secund Timers
		Timer_Time -= Time.deltaTime;

		//Timer of save data
		Timer_Save -= Time.deltaTime;
		//timer show meteor
		TimerShowMeteor -= Time.deltaTime;
		//timer show banner
		Timer_ShowBanner += Time.deltaTime;
		//Timer of show meteor
		if(TimerShowMeteor < 0)
		{
			// The meteor appears only after 5 completed locations and removes itself after 10 s
			// unless destroyed first. The timer restarts either way, so before that level the
			// check just repeats.
			if(LocationComplete >= 5)
			{
				Invoke("RemoveMeteorit", 10);
				NGUITools.SetActive(Meteorit.gameObject, true);
				Meteorit.GetComponent<Animation>().Play();
				MeteorActive = true;
			}
			if(Bonus_Mineral_3)
			{
				TimerShowMeteor = 50;
			}
			else
			{
				TimerShowMeteor = 100;
			}
		}
		//Timer of clamp attack
		if(Activate_Clamp_Attack == true && Bonus_Mineral_5 == false)
		{
			// Counts down a paid clamp attack; on expiry the stored flag is cleared, the cost
			// label returns and the button goes back to white.
			if(timer_Clamp_Attack > 0)
			{
				timer_Clamp_Attack -= Time.deltaTime;
				// Shown as m:ss, so 125 s reads 2:05.
				Text_timer_Clamp_Attack.text = ((int)(timer_Clamp_Attack / 60) + ":" + (string.Format("{0:#00}", ((int)timer_Clamp_Attack % 60))));
			}
			else
			{
				ObscuredPrefs.SetBool("Activate_Clamp_Attack", false);
				Activate_Clamp_Attack = false;
				NGUITools.SetActive(Text_Cost_SpecialSkill_1, true);

				
				Text_timer_Clamp_Attack.text = string.Empty;
				GS.Text_timer_Clamp_Attack.transform.parent.GetComponent<UISprite>().color = Color.white;
			}
		}
		//Timer of auto save
		if(Timer_Save < 0)
		{
			// Auto-save every 2 seconds; Save resets the timer.
			Save();
		}
		//Timer of time in game - acsh
		if(Timer_Time < 0)
		{
			// Play-time labels refresh once a second, but only while tab 4 is shown. Timer_Time is
			// reset only inside this branch, so on other tabs it stays negative and the labels
			// update as soon as tab 4 opens.
			if(Tab.numberCurrentTab == 4)
			{
				// Splits seconds into parts: 93784 s gives 26 h, which is 2 after % 24, then 1563
				// min, which is 3 after % 60, and 4 s.
				Time_Hour_Current = (int)(Stat_Value_Time_in_Game / 3600);				
				Time_Hour_Current = Time_Hour_Current % 24;
				if(Time_Hour_Current >= 24)
				{
					Time_Hour_Current = 0;
				}
				Time_Min_Current = (int)(Stat_Value_Time_in_Game / 60);
				Time_Min_Current = Time_Min_Current % 60;
				if(Time_Min_Current >= 60)
				{
					Time_Min_Current = 0;
				}
				Time_Sec_Current = (int)(Stat_Value_Time_in_Game % 60);
				if(Time_Sec_Current >= 60)
				{
					Time_Sec_Current = 0;
				}

				// The format depends on size: with a day or more it is dd:hh:mm:ss, so 93784 s
				// shows 01:02:03:04; with an hour or more hh:mm:ss; otherwise mm:ss.
				if(Stat_Value_Time_in_Game >= 86400)
				{
					Stat_Time_in_Game.text  = Localization.Get("stat_Time_Current") + string.Format("{0:#00}", (int)(Stat_Value_Time_in_Game/86400)) + ":" + string.Format("{0:#00}",Time_Hour_Current) + ":" + string.Format("{0:#00}",Time_Min_Current) + ":" + string.Format("{0:#00}",Time_Sec_Current) ;
				}
				else if(Stat_Value_Time_in_Game >= 3600)
				{
					Stat_Time_in_Game.text  = Localization.Get("stat_Time_Current") + string.Format("{0:#00}",Time_Hour_Current) + ":" + string.Format("{0:#00}",Time_Min_Current) + ":" + string.Format("{0:#00}",Time_Sec_Current) ;
				}
				else 
				{
					Stat_Time_in_Game.text  = Localization.Get("stat_Time_Current") + string.Format("{0:#00}",Time_Min_Current) + ":" + string.Format("{0:#00}",Time_Sec_Current) ;
				}

				// The total play time is split and formatted the same way.
				Time_Hour_Total = (int)(Stat_Value_Total_Time_In_Game / 3600);
				Time_Hour_Total = Time_Hour_Total % 24;
				if(Time_Hour_Total >= 24)
				{
					Time_Hour_Total = 0;
				}
				Time_Min_Total = (int)(Stat_Value_Total_Time_In_Game / 60);
				Time_Min_Total = Time_Min_Total % 60;
				if(Time_Min_Total >= 60)
				{
					Time_Min_Total = 0;
				}

				Time_Sec_Total = (int)(Stat_Value_Total_Time_In_Game % 60);
				if(Time_Sec_Total >= 60)
				{
					Time_Sec_Total = 0;
				}

				if(Stat_Value_Total_Time_In_Game >= 86400)
				{
					Stat_Total_Time_In_Game.text  = Localization.Get("stat_Time_Total") + string.Format("{0:#00}", (int)(Stat_Value_Total_Time_In_Game/86400)) + ":" + string.Format("{0:#00}",Time_Hour_Total) + ":" + string.Format("{0:#00}",Time_Min_Total) + ":" + string.Format("{0:#00}", Time_Sec_Total) ;
				}
				else if(Stat_Value_Total_Time_In_Game >= 3600)
				{
					Stat_Total_Time_In_Game.text  = Localization.Get("stat_Time_Total") + string.Format("{0:#00}",Time_Hour_Total) + ":" + string.Format("{0:#00}",Time_Min_Total) + ":" + string.Format("{0:#00}", Time_Sec_Total);
				}
				else
				{
					Stat_Total_Time_In_Game.text  = Localization.Get("stat_Time_Total") + string.Format("{0:#00}",Time_Min_Total) + ":" + string.Format("{0:#00}", Time_Sec_Total);
				}
				Timer_Time = 1;
			}
		}
		//Timer of boss
		if(timerBossActive == true)
		{
			// The boss timer shows one decimal place; when it runs out, FromBoss retreats to
			// normal enemies.
			if(timerBoss > 0)
			{
				timerBoss -= Time.deltaTime;
				Text_TimerBoss.text = string.Format("{0:#0.0}",timerBoss);
			}
			else
			{
				FromBoss();
			}
		}
		//Timer of Ressurect (when death the enemy)
		if(Ressurect == true)
		{
			// The respawn pause runs until TimeRessurectMonster drops below zero and then finishes
			// the switch.
			if(TimeRessurectMonster >= 0)
			{
				TimeRessurectMonster -= Time.deltaTime;
			}
			else
			{
				// Outside a boss fight, treasure may appear again and the boss button shows once
				// the kill target is met. During a boss fight the retreat button and the shield
				// show instead.
				if(timerBossActive == false)
				{
					CanCreateTreasure = true;
					if(CurrentMonsterKill >= NeedMonsterKill)
					{
						Button_ToBoss.SetActive(true);
					}
					
				}
				else 
				{	
					Button_FromBoss.SetActive(true);
					NGUITools.SetActive(Shield, true);
				}
				TimeRessurectMonster = 0.60f;
				Ressurect = false;
				// The HP text is refreshed only now, after the pause, for the newly active enemy.
				Enemy.CurrentEnemy.Text_HP_Check();
				// While skill 5 is active, each new enemy takes Skill_5_effect percent of its max
				// shield in a boss fight, or of its max HP otherwise: an effect of 10 on 5000 HP
				// deals 500.
				if(Skill_Active_5 == true)
				{
					if(timerBossActive == true)
					{
						Enemy.CurrentEnemy.Damage(Enemy.CurrentEnemy.MaxShield*(Skill_5_effect * 0.01f));
					}
					else 
					{
						Enemy.CurrentEnemy.Damage(Enemy.CurrentEnemy.MaxHP*(Skill_5_effect * 0.01f));
					}
				}

			}
		}
		//Timer of check Units, how much show
		if(timerCheckUnit > 0)
		{
			timerCheckUnit-= Time.deltaTime;
		}
		else
		{
			// Once a second each unit decides whether it is shown, and the upgrade panel, if open,
			// and the hero refresh their affordability colours.
			foreach (Units unit in AllUnits)
			{
				unit.CheckHide();
			}	
			if(OpenPanel == Upgrade_Unit_Panel.UP.Panel)
			{
				Upgrade_Unit_Panel.UP.CheckColor();
			}
			Hero.hero.CheckColor();
			timerCheckUnit = 1;
		}
		//Timer of immediate destruction
		if(SpecialSkill_4_Active == true)
		{			
			// The immediate destruction button stays locked for 3 s, showing whole seconds, then
			// turns white and shows its cost again.
			if(Timer_ImmediateDestruction > 0)
			{
				Timer_ImmediateDestruction -= Time.deltaTime;
				Text_ImmediateDestruction.text = string.Empty + (int)Timer_ImmediateDestruction;
			}
			else
			{
				Button_Use_Special_Click_4.color = Color.white;
				Text_ImmediateDestruction.text = string.Empty;
				NGUITools.SetActive(Text_Cost_SpecialSkill_4, true);
				SpecialSkill_4_Active = false;
			}
		}
		//Timer of MoneyDonate
		if(Activate_MoneyDonate == true)
		{			
			// The money button stays locked the same way for 3 s after ActivateMoney.
			if(Timer_MoneyDonate > 0)
			{
				Timer_MoneyDonate -= Time.deltaTime;
				Text_MoneyWaitDonate.text = string.Empty + (int)Timer_MoneyDonate;
			}
			else
			{
				Button_Use_Special_Click_2.color = Color.white;
				Text_MoneyWaitDonate.text = string.Empty;
				NGUITools.SetActive(Text_Cost_SpecialSkill_2, true);
				Activate_MoneyDonate = false;
			}
		}
	}

	/// <summary>
	/// Sizes the six mineral packs from lifetime collected minerals: a base of 100 plus one for
	/// every 60 collected, times 0.5, 1.5, 4, 10, 25 and 60, each rounded up. With 1200 collected
	/// the base is 120, giving 60, 180, 480, 1200, 3000 and 7200.
	/// </summary>
	public void CheckMineralBuyText()
	{
		double value = Stat_Value_Collected_Mineral;
		ValueBuyMineral_1 = (int)System.Math.Ceiling((100 + value/60) * 0.5);
		ValueBuyMineral_2 = (int)System.Math.Ceiling((100 + value/60) * 1.5);
		ValueBuyMineral_3 = (int)System.Math.Ceiling((100 + value/60) * 4);
		ValueBuyMineral_4 = (int)System.Math.Ceiling((100 + value/60) * 10);
		ValueBuyMineral_5 = (int)System.Math.Ceiling((100 + value/60) * 25);
		ValueBuyMineral_6 = (int)System.Math.Ceiling((100 + value/60) * 60);
		// A double too large for int can cast to a negative value, so negative sizes are capped at
		// 2147483646.
		if(ValueBuyMineral_1 < 0) ValueBuyMineral_1 = 2147483646;
		if(ValueBuyMineral_2 < 0) ValueBuyMineral_2 = 2147483646;
		if(ValueBuyMineral_3 < 0) ValueBuyMineral_3 = 2147483646;
		if(ValueBuyMineral_4 < 0) ValueBuyMineral_4 = 2147483646;
		if(ValueBuyMineral_5 < 0) ValueBuyMineral_5 = 2147483646;
		if(ValueBuyMineral_6 < 0) ValueBuyMineral_6 = 2147483646;
		Text_Buy_Mineral_1.text = "+" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(ValueBuyMineral_1));
		Text_Buy_Mineral_2.text = "+" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(ValueBuyMineral_2));
		Text_Buy_Mineral_3.text = "+" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(ValueBuyMineral_3));
		Text_Buy_Mineral_4.text = "+" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(ValueBuyMineral_4));
		Text_Buy_Mineral_5.text = "+" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(ValueBuyMineral_5));
		Text_Buy_Mineral_6.text = "+" + string.Format("{0:#,###0}",  DoubleToText.CheckNumber(ValueBuyMineral_6));
	}
	/// <summary>
	/// Call after any change to unit DPS or PercentClickDamage: it rebuilds DPS from zero, derives
	/// the click bonus (2000 * 0.05 = 100), updates the label and has Hero recompute click damage.
	/// </summary>
	public void CheckDPS()
	{
		//считается
		DPS = 0;
		foreach (Units unit in AllUnits)
		{
			DPS += unit.DPS;
		}
		ValuePercentClick = DPS * PercentClickDamage;
		TextDPS.text = string.Format(Localization.Get("stat_TextDPS"), DoubleToText.CheckNumber(DPS));
		Hero.hero.CheckClickDamage();
	}
	/// <summary>
	/// Hides the current enemy and clears the reference before picking the next one, so only one
	/// enemy is active.
	/// </summary>
	public void NewEnemy()
	{
		if(Enemy.CurrentEnemy != null)
		{
			Enemy.CurrentEnemy.gameObject.SetActive(false);
		}
		Enemy.CurrentEnemy = null;
		float randomAllEnemy = Random.Range(0, 100f);

		// Treasure needs CanCreateTreasure, no boss fight, and a roll from 0 to 100 below
		// Talant_30_number; that talent is therefore a percent chance, 1 % by default.
		if(CanCreateTreasure == true && timerBossActive == false && randomAllEnemy < Talant_30_number)
		{
			Enemy.CurrentEnemy = EnemyTreasure.GetComponent<Enemy>();
			Enemy.CurrentEnemy.SelectEnemy(true);
		}
		else
		{
			// The integer Random.Range excludes its upper bound, so any index into AllEnemy is
			// valid; the array must not be empty.
			Enemy.CurrentEnemy = AllEnemy[Random.Range(0, AllEnemy.Length)].GetComponent<Enemy>();
			Enemy.CurrentEnemy.SelectEnemy(false);
		}
		// The chosen enemy is activated and starts its fly-in animation.
		Enemy.CurrentEnemy.gameObject.SetActive(true);		
		Enemy.CurrentEnemy.anim.Play("Enemy_Fly");
	}

	// check Need Kill
	public void CheckNeedKill(bool fromTalantBuy)
	{
		// With fromTalantBuy true the count is not advanced, only the label is redrawn; the count
		// stops rising once it reaches the target.
		if(CurrentMonsterKill < NeedMonsterKill)
		{
			if(fromTalantBuy == false)
			{
				CurrentMonsterKill ++;
			}
			Text_NeedKill.text = CurrentMonsterKill + " / " + NeedMonsterKill;

		}
		// Once the target is met there are two paths: a dead boss during a boss fight completes
		// the location, and otherwise the first arrival at the target starts the boss fight.
		if(CurrentMonsterKill >= NeedMonsterKill)
		{
			if(timerBossActive == true && Enemy.CurrentEnemy.CurrentHP <= 0)
			{
				// Boss grade goes 1, 2, 3, 4, 5 and then back to 1.
				if(BossGrade < 5)
				{
					BossGrade ++;
				}
				else
				{
					BossGrade = 1;
				}
				ObscuredPrefs.SetInt("BossGrade", BossGrade);
				
				Text_TimerBoss.text = string.Empty;
				autoMoveToBoss = false;
				ObscuredPrefs.SetBool("autoMoveToBoss", false);
				timerBossActive = false;
				NGUITools.SetActive(EnemyShield, false);
				NGUITools.SetActive(Foreground_Shield, false);				
				// Completing a location advances both counters, resets the kills and stores each
				// value at once.
				LocationComplete ++;
				ObscuredPrefs.SetInt("LocationComplete", LocationComplete);
				CurrentMonsterKill = 0;
				CurrentLocation ++;
				ObscuredPrefs.SetInt("CurrentLocation", CurrentLocation);
				// The review panel is offered once, when location 21 is reached.
				if(Otziv == false)
				{
					if(CurrentLocation == 21)
					{
						ShowOtziv();
					}
				}
				// Completed locations 90, 100, 110 and so on each grant one mineral.
				if(LocationComplete % 10 == 0 && LocationComplete >= 90)
				{
					Mineral ++;
					// An increment past the int maximum wraps to a large negative value; that is
					// caught and capped at 2147483646.
					if(Mineral < -1)
					{
						Mineral = 2147483646;
					}	
					Stat_Value_Collected_Mineral ++;
					if(Stat_Value_Collected_Mineral < -1)
					{
						Stat_Value_Collected_Mineral = 2147483646;
					}
					CheckMineralBuyText();
					ObscuredPrefs.SetInt("Mineral", Mineral);	
					ObscuredPrefs.SetInt("Stat_Value_Collected_Mineral", Stat_Value_Collected_Mineral);			
					string mineralS = string.Format("{0:#,###0}",Mineral);
					Text_Mineral_Talants.text = Text_Mineral_BuyPanel.text = Text_Mineral_root_talant.text = mineralS;
					Text_Mineral_Received.text = "1";
					Mineral_Line.GetComponent<Animation>().Play();
					StatText();
				}
				// Keeps MaxLevel as the highest completed-location count and updates its label.
				if(LocationComplete > MaxLevel)
				{
					MaxLevel = LocationComplete;
					ObscuredPrefs.SetInt("MaxLevel", MaxLevel);
					Stat_MaxLevel.text = string.Format(Localization.Get("stat_MaxLevel"), MaxLevel);
				}
				// Reaching a multiple of 15 can unlock the next skill.
				CheckSkillOpen();

				// The target is reread from talent 16 so talent changes apply from the next
				// location.
				NeedMonsterKill = (int)Talant_16_number;
				Text_NeedKill.text = CurrentMonsterKill + " / " + NeedMonsterKill;
				// After a win the kill counter comes back and the retreat button goes away.
				if(Button_FromBoss.activeSelf == true)
				{
					NumberOfKill.SetActive(true);
					Button_FromBoss.SetActive(false);
				}
				SoundGame[1].Play();
				ViewLevelBar();
			}
			else if (autoMoveToBoss == false)
			{
				// The flag keeps later kills from repeating this. ToBoss returns early while
				// Ressurect is set; in that case the boss button appears after the respawn pause,
				// because the kill target is met.
				autoMoveToBoss = true;
				ObscuredPrefs.SetBool("autoMoveToBoss", true);
				ToBoss();
				NumberOfKill.SetActive(false);
			}
		}
		// The kill count is stored on every call, including the talent-purchase path.
		ObscuredPrefs.SetInt("CurrentMonsterKill", CurrentMonsterKill);
	}
	// check skills is open
	public void CheckSkillOpen()
	{
		// Unlocks one skill for every 15 completed locations (15, 30, 45, 60, 75, 90) and shows
		// the "need" label for each one still locked. From 90 on all six are open and the New
		// World button appears.
		if(LocationComplete < 15)
		{
			NGUITools.SetActive(Skill_1_Button, false);
			NGUITools.SetActive(Skill_2_Button, false);
			NGUITools.SetActive(Skill_3_Button, false);
			NGUITools.SetActive(Skill_4_Button, false);
			NGUITools.SetActive(Skill_5_Button, false);
			NGUITools.SetActive(Skill_6_Button, false);
			NGUITools.SetActive(Button_NewWorld, false);

			NGUITools.SetActive(Skill_need_15, true);
			NGUITools.SetActive(Skill_need_30, true);
			NGUITools.SetActive(Skill_need_45, true);
			NGUITools.SetActive(Skill_need_60, true);
			NGUITools.SetActive(Skill_need_75, true);
			NGUITools.SetActive(Skill_need_90, true);

			NGUITools.SetActive(Skill_info_1, false);
			NGUITools.SetActive(Skill_info_2, false);
			NGUITools.SetActive(Skill_info_3, false);
			NGUITools.SetActive(Skill_info_4, false);
			NGUITools.SetActive(Skill_info_5, false);
			NGUITools.SetActive(Skill_info_6, false);
		}
		else if(LocationComplete >= 15 && LocationComplete < 30)
		{
			NGUITools.SetActive(Skill_1_Button, true);
			NGUITools.SetActive(Skill_2_Button, false);
			NGUITools.SetActive(Skill_3_Button, false);
			NGUITools.SetActive(Skill_4_Button, false);
			NGUITools.SetActive(Skill_5_Button, false);
			NGUITools.SetActive(Skill_6_Button, false);
			NGUITools.SetActive(Button_NewWorld, false);

			NGUITools.SetActive(Skill_need_15, false);
			NGUITools.SetActive(Skill_need_30, true);
			NGUITools.SetActive(Skill_need_45, true);
			NGUITools.SetActive(Skill_need_60, true);
			NGUITools.SetActive(Skill_need_75, true);
			NGUITools.SetActive(Skill_need_90, true);

			NGUITools.SetActive(Skill_info_1, true);
			NGUITools.SetActive(Skill_info_2, false);
			NGUITools.SetActive(Skill_info_3, false);
			NGUITools.SetActive(Skill_info_4, false);
			NGUITools.SetActive(Skill_info_5, false);
			NGUITools.SetActive(Skill_info_6, false);
		}
		else if(LocationComplete >= 30 && LocationComplete < 45)
		{
			NGUITools.SetActive(Skill_1_Button, true);
			NGUITools.SetActive(Skill_2_Button, true);
			NGUITools.SetActive(Skill_3_Button, false);
			NGUITools.SetActive(Skill_4_Button, false);
			NGUITools.SetActive(Skill_5_Button, false);
			NGUITools.SetActive(Skill_6_Button, false);
			NGUITools.SetActive(Button_NewWorld, false);

			NGUITools.SetActive(Skill_need_15, false);
			NGUITools.SetActive(Skill_need_30, false);
			NGUITools.SetActive(Skill_need_45, true);
			NGUITools.SetActive(Skill_need_60, true);
			NGUITools.SetActive(Skill_need_75, true);
			NGUITools.SetActive(Skill_need_90, true);

			NGUITools.SetActive(Skill_info_1, true);
			NGUITools.SetActive(Skill_info_2, true);
			NGUITools.SetActive(Skill_info_3, false);
			NGUITools.SetActive(Skill_info_4, false);
			NGUITools.SetActive(Skill_info_5, false);
			NGUITools.SetActive(Skill_info_6, false);
		}
		else if(LocationComplete >= 45 && LocationComplete < 60)
		{
			NGUITools.SetActive(Skill_1_Button, true);
			NGUITools.SetActive(Skill_2_Button, true);
			NGUITools.SetActive(Skill_3_Button, true);
			NGUITools.SetActive(Skill_4_Button, false);
			NGUITools.SetActive(Skill_5_Button, false);
			NGUITools.SetActive(Skill_6_Button, false);
			NGUITools.SetActive(Button_NewWorld, false);

			NGUITools.SetActive(Skill_need_15, false);
			NGUITools.SetActive(Skill_need_30, false);
			NGUITools.SetActive(Skill_need_45, false);
			NGUITools.SetActive(Skill_need_60, true);
			NGUITools.SetActive(Skill_need_75, true);
			NGUITools.SetActive(Skill_need_90, true);

			NGUITools.SetActive(Skill_info_1, true);
			NGUITools.SetActive(Skill_info_2, true);
			NGUITools.SetActive(Skill_info_3, true);
			NGUITools.SetActive(Skill_info_4, false);
			NGUITools.SetActive(Skill_info_5, false);
			NGUITools.SetActive(Skill_info_6, false);
		}
		else if(LocationComplete >= 60 && LocationComplete < 75)
		{
			NGUITools.SetActive(Skill_1_Button, true);
			NGUITools.SetActive(Skill_2_Button, true);
			NGUITools.SetActive(Skill_3_Button, true);
			NGUITools.SetActive(Skill_4_Button, true);
			NGUITools.SetActive(Skill_5_Button, false);
			NGUITools.SetActive(Skill_6_Button, false);
			NGUITools.SetActive(Button_NewWorld, false);

			NGUITools.SetActive(Skill_need_15, false);
			NGUITools.SetActive(Skill_need_30, false);
			NGUITools.SetActive(Skill_need_45, false);
			NGUITools.SetActive(Skill_need_60, false);
			NGUITools.SetActive(Skill_need_75, true);
			NGUITools.SetActive(Skill_need_90, true);

			NGUITools.SetActive(Skill_info_1, true);
			NGUITools.SetActive(Skill_info_2, true);
			NGUITools.SetActive(Skill_info_3, true);
			NGUITools.SetActive(Skill_info_4, true);
			NGUITools.SetActive(Skill_info_5, false);
			NGUITools.SetActive(Skill_info_6, false);
		}
		else if(LocationComplete >= 75 && LocationComplete < 90)
		{
			NGUITools.SetActive(Skill_1_Button, true);
			NGUITools.SetActive(Skill_2_Button, true);
			NGUITools.SetActive(Skill_3_Button, true);
			NGUITools.SetActive(Skill_4_Button, true);
			NGUITools.SetActive(Skill_5_Button, true);
			NGUITools.SetActive(Skill_6_Button, false);
			NGUITools.SetActive(Button_NewWorld, false);

			NGUITools.SetActive(Skill_need_15, false);
			NGUITools.SetActive(Skill_need_30, false);
			NGUITools.SetActive(Skill_need_45, false);
			NGUITools.SetActive(Skill_need_60, false);
			NGUITools.SetActive(Skill_need_75, false);
			NGUITools.SetActive(Skill_need_90, true);

			NGUITools.SetActive(Skill_info_1, true);
			NGUITools.SetActive(Skill_info_2, true);
			NGUITools.SetActive(Skill_info_3, true);
			NGUITools.SetActive(Skill_info_4, true);
			NGUITools.SetActive(Skill_info_5, true);
			NGUITools.SetActive(Skill_info_6, false);
		}
		else
		{
			NGUITools.SetActive(Skill_1_Button, true);
			NGUITools.SetActive(Skill_2_Button, true);
			NGUITools.SetActive(Skill_3_Button, true);
			NGUITools.SetActive(Skill_4_Button, true);
			NGUITools.SetActive(Skill_5_Button, true);
			NGUITools.SetActive(Skill_6_Button, true);
			// From 90 completed locations the New World button appears and its reward is computed
			// below.
			NGUITools.SetActive(Button_NewWorld, true);

			NGUITools.SetActive(Skill_need_15, false);
			NGUITools.SetActive(Skill_need_30, false);
			NGUITools.SetActive(Skill_need_45, false);
			NGUITools.SetActive(Skill_need_60, false);
			NGUITools.SetActive(Skill_need_75, false);
			NGUITools.SetActive(Skill_need_90, false);

			NGUITools.SetActive(Skill_info_1, true);
			NGUITools.SetActive(Skill_info_2, true);
			NGUITools.SetActive(Skill_info_3, true);
			NGUITools.SetActive(Skill_info_4, true);
			NGUITools.SetActive(Skill_info_5, true);
			NGUITools.SetActive(Skill_info_6, true);

			// The New World reward grows with the level from 100 on: Mineral holds entry k for
			// level k + 100.
			if(LocationComplete >= 100)
			{
				Earned_Lvl_Mineral = (int)EnemyStat.Mineral[LocationComplete - 100];
			}
			else
			{
				Earned_Lvl_Mineral = 0;
			}
			// Reward text, for example (0 + 300) * 1.5 = 450 minerals.
			Text_Reward_NewWorld.text = string.Format("{0:#,###0}", (int)((Earned_Mineral + Earned_Lvl_Mineral) * Talant_10_number));
		}
	}
	// view level bar
	public void ViewLevelBar()
	{
		// The previous-level box is hidden at location 1 so it does not show 0.
		if(CurrentLocation == 1)
		{
			Background_PrevLevel.SetActive(false);
		}
		else if(Background_PrevLevel.activeSelf == false)
		{
			Background_PrevLevel.SetActive(true);
		}
		Text_PrevLevel.text = string.Empty + (CurrentLocation - 1);
		Text_CurrentLevel.text = string.Empty + CurrentLocation;
		Text_NextLevel.text = string.Empty + (CurrentLocation + 1);
	}
	// to boss
	public void ToBoss()
	{
		// Starts a boss fight unless the respawn pause is running. It turns treasure off, sets the
		// boss timer, shows the shield, spawns the next enemy with timerBossActive already true
		// (which NewEnemy reads to rule out treasure) and enters the 0.6 s pause.
		if(Ressurect == false)
		{
			CanCreateTreasure = false;
			// Boss time is 30 s plus talent 28, so a value of 5 gives 35 s.
			timerBoss = 30 + Talant_28_number;			
			timerBossActive = true;
			Button_ToBoss.SetActive(false);
			NGUITools.SetActive(EnemyShield, true);
			NewEnemy();
			Ressurect = true;
			TimeRessurectMonster = 0.60f;
			Enemy.CurrentEnemy.Text_HP_Check();
		}
	}
	// from boss
	public void FromBoss()
	{
		// Called by Update when the boss timer runs out and by Start on resume. Unless a respawn
		// pause is running, it ends the boss fight, re-enables treasure, hides the shield and
		// buttons and spawns a normal enemy behind a 0.6 s pause.
		if(Ressurect == false)
		{
			Ressurect = true;
			TimeRessurectMonster = 0.60f;
			CanCreateTreasure = true;

			Text_TimerBoss.text = string.Empty;
			timerBossActive = false;
			Button_FromBoss.SetActive(false);
			NumberOfKill.SetActive(false);

			NGUITools.SetActive(EnemyShield, false);
			NGUITools.SetActive(Foreground_Shield, false);
			NewEnemy ();
			Enemy.CurrentEnemy.Text_HP_Check();
		}
	}
	//all save..
	public void Save()
	{
		// Writes gold as strings, the counters, the clamp timer and all six cooldowns. Mineral,
		// Foxit and progress are stored where they change instead.
		SaveGold = Gold.ToString();
		SaveCopyGold = CopyGold.ToString();
		ObscuredPrefs.SetString("Gold", SaveGold);
		ObscuredPrefs.SetString("Gold_Copy", SaveCopyGold);



		ObscuredPrefs.SetInt("Stat_Value_Click", Stat_Value_Click);
		ObscuredPrefs.SetInt("Stat_Value_ShipKills", Stat_Value_ShipKills);
		ObscuredPrefs.SetInt("Stat_Value_CruiserKills", Stat_Value_CruiserKills);
		ObscuredPrefs.SetInt("Stat_Value_Satellites", Stat_Value_Satellites);
		ObscuredPrefs.SetDouble("Stat_Value_Time_in_Game", Stat_Value_Time_in_Game);
		ObscuredPrefs.SetDouble("Stat_Value_Total_Time_In_Game", Stat_Value_Total_Time_In_Game);


		ObscuredPrefs.SetFloat("timer_Clamp_Attack", timer_Clamp_Attack);

		ObscuredPrefs.SetFloat("Current_Timer_Skill_1", Current_Timer_Skill_1);
		ObscuredPrefs.SetFloat("Current_Timer_Skill_2", Current_Timer_Skill_2);
		ObscuredPrefs.SetFloat("Current_Timer_Skill_3", Current_Timer_Skill_3);
		ObscuredPrefs.SetFloat("Current_Timer_Skill_4", Current_Timer_Skill_4);
		ObscuredPrefs.SetFloat("Current_Timer_Skill_5", Current_Timer_Skill_5);
		ObscuredPrefs.SetFloat("Current_Timer_Skill_6", Current_Timer_Skill_6);

		// Restarts the 2-second auto-save countdown.
		Timer_Save = 2;
		// Requests a new interstitial whenever none is loaded.
		if(GoogleMobileAdsScript.GMAS.interstitial.IsLoaded() == false)
		{
			GoogleMobileAdsScript.GMAS.RequestInterstitial();
		}
		// The video button appears once Unity Ads reports an ad ready.
		if(Button_show_Add.activeSelf == false)
		{
			if(Advertisement.IsReady())
			{
				NGUITools.SetActive(Button_show_Add, true);
			}
		}


		// Flushes everything written to ObscuredPrefs.
		ObscuredPrefs.Save();
	}



	// text foxit render
	public void TextFoxit()
	{
		// Puts the same formatted Foxit count on all three Foxit labels.
		string foxit = string.Format("{0:#,###0}",Foxit);
		Text_Foxit_Ach.text = Text_Foxit_Hero_Panel.text = Text_Foxit_BuyPanel.text = foxit;
	}
	// main button talant random
	public void ButtonRandomTalant()
	{
		RandomTalant(true);
	}
	// Random Talant + cost
	public void RandomTalant(bool GetMineral)
	{
		// A paid draw (true) needs minerals at least equal to the current price, otherwise nothing
		// happens; a free draw (false) skips payment.
		if(GetMineral == true)
		{
			if(Mineral >= CostRandom[HaveTalants])
			{
				NGUITools.SetActive(PositionTalantSelect, false);
				SoundGame[2].Play();
				Mineral = Mineral - CostRandom[HaveTalants];
				ObscuredPrefs.SetInt("Mineral", Mineral);
				string mineralS = string.Format("{0:#,###0}",Mineral);
				Text_Mineral_Talants.text = Text_Mineral_BuyPanel.text = Text_Mineral_root_talant.text = mineralS;
				Text_Cost_RandomTalant.text = string.Empty + CostRandom[HaveTalants];
				ActivateRandomTalant();		
			}
		}
		else 
		{
			// The free draw from Awake's first-run path reaches the offer directly.
			ActivateRandomTalant();
		}
	}
	// Can active talant?
	public void ActivateRandomTalant()
	{

		// Fills up to four slots with different talents from CloseTalants, after clearing the
		// first slot's texts. Each choice's number minus one is stored under position_number_1 to
		// position_number_4. Slots beyond the list size are hidden.
		positionTalants[0].text_info_talant.text = string.Empty;
		positionTalants[0].text_name_talant.text = string.Empty;

		NGUITools.SetActive(BuyTalantButton, false);
		if(CloseTalants.Count > 0)
		{
			
			positionTalants[0].talant = CloseTalants[Random.Range(0, CloseTalants.Count)];
			ObscuredPrefs.SetInt("position_number_1", positionTalants[0].talant.number - 1);
			positionTalants[0].Texture_Talant.spriteName = positionTalants[0].talant.Icon_Talant.spriteName;
			positionTalants[0].Texture_Talant.MarkAsChanged();
		}

		if(CloseTalants.Count > 1)
		{
			positionTalants[1].talant = CloseTalants[Random.Range(0, CloseTalants.Count)];
			// Redraws until this slot differs from the earlier ones; the loop ends because this
			// branch runs only when the list has more entries than the slots already filled.
			while(positionTalants[1].talant == positionTalants[0].talant)
			{
				positionTalants[1].talant = CloseTalants[Random.Range(0, CloseTalants.Count)];
			}
			ObscuredPrefs.SetInt("position_number_2", positionTalants[1].talant.number - 1);
			positionTalants[1].Texture_Talant.spriteName = positionTalants[1].talant.Icon_Talant.spriteName;
			positionTalants[1].Texture_Talant.MarkAsChanged();
		}
		else
		{
			NGUITools.SetActive(positionTalants[1].gameObject, false);
		}
		if(CloseTalants.Count > 2)
		{
			positionTalants[2].talant = CloseTalants[Random.Range(0, CloseTalants.Count)];
			while(positionTalants[2].talant == positionTalants[1].talant || positionTalants[2].talant == positionTalants[0].talant)
			{
				positionTalants[2].talant = CloseTalants[Random.Range(0, CloseTalants.Count)];
			}
			ObscuredPrefs.SetInt("position_number_3", positionTalants[2].talant.number - 1);
			positionTalants[2].Texture_Talant.spriteName = positionTalants[2].talant.Icon_Talant.spriteName;
			positionTalants[2].Texture_Talant.MarkAsChanged();
		}
		else
		{
			NGUITools.SetActive(positionTalants[2].gameObject, false);
		}
		if(CloseTalants.Count > 3)
		{
			positionTalants[3].talant = CloseTalants[Random.Range(0, CloseTalants.Count)];
			while(positionTalants[3].talant == positionTalants[2].talant || positionTalants[3].talant == positionTalants[1].talant || positionTalants[3].talant == positionTalants[0].talant)
			{
				positionTalants[3].talant = CloseTalants[Random.Range(0, CloseTalants.Count)];
			}
			ObscuredPrefs.SetInt("position_number_4", positionTalants[3].talant.number - 1);
			positionTalants[3].Texture_Talant.spriteName = positionTalants[3].talant.Icon_Talant.spriteName;
			positionTalants[3].Texture_Talant.MarkAsChanged();
		}
		else
		{
			NGUITools.SetActive(positionTalants[3].gameObject, false);
		}

	}
	// New World!
	public void NewWorld()
	{
		// Prestige reset. It credits the New World minerals, resets gold to talent 15, writes
		// default values for progress, upgrades, cooldowns and every unit, saves, and reloads
		// scene 0 so Awake rebuilds state from the stored values.
		After_NewWorld = true;
		ObscuredPrefs.SetBool("After_NewWorld", true);

		// The credit is truncated to int: (50 + 101) * 1.1 = 166.1 gives 166.
		Mineral +=(int) ((Earned_Mineral + Earned_Lvl_Mineral) * Talant_10_number);

		Stat_Value_Collected_Mineral += (int)((Earned_Mineral + Earned_Lvl_Mineral) * Talant_10_number);
		ObscuredPrefs.SetInt("Stat_Value_Collected_Mineral", Stat_Value_Collected_Mineral);
		// Per-run statistics are reset while lifetime totals are kept, and the restart count goes
		// up.
		Stat_Value_BuyUnits = 0;
		Stat_Value_Restart ++;
		Stat_Value_Time_in_Game = 0;

		CanCreateTreasure = true;

		timerBossActive = false;
		Button_FromBoss.SetActive(false);

		// The new run starts with the gold from talent 15.
		Gold = 0;
		Gold += Talant_15_number;
		// The copy is set to match so Update does not lower Gold again.
		CopyGold = Gold;
		SaveGold = Gold.ToString();
		SaveCopyGold = CopyGold.ToString();
		ObscuredPrefs.SetInt("Stat_Value_BuyUnits", 0);
		ObscuredPrefs.SetInt("Mineral", Mineral);
		ObscuredPrefs.SetInt("Stat_Value_Restart", Stat_Value_Restart);
		ObscuredPrefs.SetString("Gold", SaveGold);
		ObscuredPrefs.SetString("Gold_Copy", SaveCopyGold);
		ObscuredPrefs.SetInt("CurrentLocation", 1);
		ObscuredPrefs.SetInt("LocationComplete", 0);
		ObscuredPrefs.SetInt("CurrentMonsterKill", 0);
	
		// These are the same defaults Awake uses when a key is missing.
		ObscuredPrefs.SetDouble("UpgradeDPSForAll", 1);
		ObscuredPrefs.SetDouble("CritDamage", 10);
		ObscuredPrefs.SetDouble("PercentClickDamage", 0);
		ObscuredPrefs.SetInt("Level_Hero", 0);
		ObscuredPrefs.SetDouble("GoldForMonster", 1);
		ObscuredPrefs.SetDouble("GoldForTreasure", 1);	
		ObscuredPrefs.SetDouble("ChanceCrit", 1);	
		ObscuredPrefs.SetDouble("BonusDamageToBoss", 1);
		ObscuredPrefs.SetDouble("UpgradeClickDamage", 1);
		ObscuredPrefs.SetDouble("Stat_Value_Time_in_Game", 0);
		ObscuredPrefs.SetBool("autoMoveToBoss", false);
		ObscuredPrefs.SetInt("BossGrade", 1);

		ObscuredPrefs.SetFloat("Current_Timer_Skill_1", 0);
		ObscuredPrefs.SetFloat("Current_Timer_Skill_2", 0);
		ObscuredPrefs.SetFloat("Current_Timer_Skill_3", 0);
		ObscuredPrefs.SetFloat("Current_Timer_Skill_4", 0);
		ObscuredPrefs.SetFloat("Current_Timer_Skill_5", 0);
		ObscuredPrefs.SetFloat("Current_Timer_Skill_6", 0);
		// Static fields keep their values across a scene load, so the skill flags in memory are
		// cleared here as well as in the stored data.
		WaitRestoreSkill_6 = false;
		WaitRestoreSkill_5 = false;
		WaitRestoreSkill_4 = false;
		WaitRestoreSkill_3 = false;
		WaitRestoreSkill_2 = false;
		WaitRestoreSkill_1 = false;
		Skill_Active_6 = false;
		Skill_Active_5 = false;
		Skill_Active_4 = false;
		Skill_Active_3 = false;
		Skill_Active_2 = false;
		Skill_Active_1 = false;
		// Every unit is set back to level 0 with no upgrades and marked hidden.
		foreach(Units unit in AllUnits)
		{
			ObscuredPrefs.SetInt("Level_Unit_" + unit.Number, 0);
			ObscuredPrefs.SetInt("LevelUpgrade_" + unit.Number, 0);
			ObscuredPrefs.SetDouble("UpgradeDps_" + unit.Number, 1);
			ObscuredPrefs.SetBool("hide_" + unit.Number, true);
		}
		ObscuredPrefs.Save();


		// Reloads scene 0; Awake then reads the values just written.
		Application.LoadLevel(0);
	}
	// activate clamp attack
	public void Clamp_Attack()
	{
		// Buys a 180-second clamp attack for 50 Foxit, or 25 with the half-price bonus, if none is
		// running. The timer is stored so a restart resumes it, and the price colours are
		// refreshed for the new balance.
		if(Activate_Clamp_Attack == false && Foxit >= 50/Bonus_Cost_Special_Skill)
		{
			NGUITools.SetActive(Text_Cost_SpecialSkill_1, false);
			GS.Text_timer_Clamp_Attack.transform.parent.GetComponent<UISprite>().color = Color.yellow;
			SoundGame[5].Play();
			Activate_Clamp_Attack = true;
			ObscuredPrefs.SetBool("Activate_Clamp_Attack", true);
			timer_Clamp_Attack = 180f;
			ObscuredPrefs.SetFloat("timer_Clamp_Attack", 180f);
			Foxit = Foxit - 50/Bonus_Cost_Special_Skill;
			ObscuredPrefs.SetInt("Foxit", Foxit);
			TextFoxit();
			CheckAvailableBuyForFoxit();
		}
	}
	//button immediate destruction
	public void Button_ImmediateDestruction()
	{
		// For 50 Foxit, or 25, it kills the current enemy outright by showing the HP text, zeroing
		// HP and shield and calling Dead. It is unavailable during the respawn pause or the
		// 3-second lockout that Update counts down.
		if(Foxit >= 50/Bonus_Cost_Special_Skill && Ressurect == false && SpecialSkill_4_Active == false)
		{
			NGUITools.SetActive(Enemy.CurrentEnemy.Text_EnemyHp.gameObject, true);
			NGUITools.SetActive(Enemy.CurrentEnemy.Text_EnemyShield.gameObject, false);
			Enemy.CurrentEnemy.HP_Slider.value = 0;
			Enemy.CurrentEnemy.Shield_Slider.value = 0;
			Enemy.CurrentEnemy.CurrentHP = 0;
			Enemy.CurrentEnemy.Dead();
			Button_Use_Special_Click_4.color = Color.gray;
			NGUITools.SetActive(Text_Cost_SpecialSkill_4, false);
			SpecialSkill_4_Active = true;
			SoundGame[5].Play();
			Timer_ImmediateDestruction = 3;
			Foxit = Foxit - 50/Bonus_Cost_Special_Skill;
			ObscuredPrefs.SetInt("Foxit", Foxit);
			TextFoxit();
			CheckAvailableBuyForFoxit();
		}
	}
	//button reset skills
	public void ResetSkills()
	{
		// Clears all six cooldowns for the price Update last computed, which must be above zero.
		// FixedUpdate then finds the cooldowns at zero and calls ReadyToUse for each waiting
		// skill.
		if(Foxit >= costResetTimeSkills/Bonus_Cost_Special_Skill && costResetTimeSkills > 0)
		{
			// The chained assignment sets all six cooldowns to 0 in one statement before the
			// stored values are cleared.
			Current_Timer_Skill_6 = Current_Timer_Skill_5 = Current_Timer_Skill_4 = Current_Timer_Skill_3 = Current_Timer_Skill_2 = Current_Timer_Skill_1 = 0;
			ObscuredPrefs.SetFloat("Current_Timer_Skill_1", 0);
			ObscuredPrefs.SetFloat("Current_Timer_Skill_2", 0);
			ObscuredPrefs.SetFloat("Current_Timer_Skill_3", 0);
			ObscuredPrefs.SetFloat("Current_Timer_Skill_4", 0);
			ObscuredPrefs.SetFloat("Current_Timer_Skill_5", 0);
			ObscuredPrefs.SetFloat("Current_Timer_Skill_6", 0);
			SoundGame[5].Play();
			Foxit = Foxit - costResetTimeSkills/Bonus_Cost_Special_Skill;
			ObscuredPrefs.SetInt("Foxit", Foxit);
			TextFoxit();

			Text_Cost_SpecialSkill_3.color = Color.white;
		}
	}
	//button active money
	public void ActivateMoney()
	{
		// For 100 Foxit, or 50, it adds Enemy.MoneyDonate gold and locks the button for 3 seconds.
		if(Foxit >= 100/Bonus_Cost_Special_Skill  && Activate_MoneyDonate == false)
		{
			Button_Use_Special_Click_2.color = Color.gray;
			NGUITools.SetActive(Text_Cost_SpecialSkill_2, false);
			Activate_MoneyDonate = true;
			Timer_MoneyDonate = 3;
			SoundGame[5].Play();
		
			Gold += Enemy.MoneyDonate;
			// CopyGold is updated too, or Update would take the new gold back.
			CopyGold = Gold;
			Text_Gold.text = DoubleToText.CheckNumber(Gold);
			Text_Gold.GetComponent<Animation>().Play();
			Save();
			Foxit = Foxit - 100/Bonus_Cost_Special_Skill;
			ObscuredPrefs.SetInt("Foxit", Foxit);
			TextFoxit();
			CheckAvailableBuyForFoxit();
		}
	}

	private void RemoveMeteorit()
	{
		// Cancels the pending 10-second removal when called after a reward, so it does not run
		// again later.
		CancelInvoke("RemoveMeteorit");
		MeteorActive = false;
		Meteorit.transform.position = ClosePosition;
		NGUITools.SetActive(Meteorit.gameObject, false);
		// Moves the meteor off screen, hides it and restores its 5 hits for the next one.
		HP_Meteorit = 5;
	}
	public void HitMereorit()
	{
		// The fifth hit on a fresh meteor pays the reward and removes it.
		HP_Meteorit --;
		if(HP_Meteorit <= 0)
		{
			MeteorReward();
		}
		SoundGame[6].Play();
	}
	public void MeteorReward()
	{

		// Counts the meteor and updates its statistic.
		Stat_Value_Meteor ++;
		Stat_MeteorDestroyed.text = string.Format(Localization.Get("stat_MeteorDestroy"), string.Format("{0:#,###0}", Stat_Value_Meteor));
		ObscuredPrefs.SetInt("Stat_Value_Meteor", Stat_Value_Meteor);
		int randomPrize;
		// The integer Random.Range(0, 2) returns 0 or 1, giving gold or Foxit with equal odds.
		if(Advertisement.IsReady() && LocationComplete >= 10) 
		{
			randomPrize = Random.Range(0, 2);
		}
		else
		{
			randomPrize = Random.Range(0, 2);
		}

		// Case 0 pays Enemy.MoneyMeteor gold and case 1 pays one Foxit; Bonus_Foxits_3 doubles
		// either, and the prize label shows the amount paid.
		switch (randomPrize)
		{
			case 0:
				NGUITools.SetActive(Prize_IconFoxit, false);
				NGUITools.SetActive(Prize_IconGold, true);
				if(Bonus_Foxits_3)
				{
					Gold += (Enemy.MoneyMeteor * 2);
				}
				else
				{
					Gold += Enemy.MoneyMeteor;
				}
				// Copies Gold so Update keeps the prize.
				CopyGold = Gold;
				if(Bonus_Foxits_3)
				{
					Text_PrizeFromMeteor.text = DoubleToText.CheckNumber(Enemy.MoneyMeteor * 2);
				}
				else
				{
					Text_PrizeFromMeteor.text = DoubleToText.CheckNumber(Enemy.MoneyMeteor);
				}
				Text_Gold.text = DoubleToText.CheckNumber(Gold);
				Text_Gold.GetComponent<Animation>().Play();
				Save();
				PrizeFromMeteor.GetComponent<Animation>().Play();
				
				break;
			case 1:
				NGUITools.SetActive(Prize_IconFoxit, true);
				NGUITools.SetActive(Prize_IconGold, false);
				if(Bonus_Foxits_3)
				{
					Foxit += 2;
				}
				else
				{
					Foxit ++;
				}
				// Foxit is stored at once; Save does not write it.
				ObscuredPrefs.SetInt("Foxit", Foxit);
				if(Bonus_Foxits_3)
				{
					Text_PrizeFromMeteor.text = "2";
				}
				else
				{
					Text_PrizeFromMeteor.text = "1";
				}
				TextFoxit();
				PrizeFromMeteor.GetComponent<Animation>().Play();

				break;
		}
		// The meteor is removed whichever prize was paid.
		RemoveMeteorit();
	}
	//show otziv panel
	public void ShowOtziv()
	{
		// Shows the review panel once and records it as shown. It remembers the open panel in
		// PrevOpenPanel, and a blocker stops stray taps for the first second.
		Otziv = true;		
		ObscuredPrefs.SetBool("Otziv", true);
		NGUITools.SetActive(Panel_Otziv, true);
		if(OpenPanel != null)
		{
			PrevOpenPanel = OpenPanel;

		}
		OpenPanel = Panel_Otziv;
		OpenPanel.transform.localPosition = Vector3.zero;
		Invoke("DisableBlockOtziv", 1);
	}
	public void DisableBlockOtziv()
	{
		NGUITools.SetActive(BlockRandomClickOtziv, false);
	}
	//otziv but
	public void Otziv_now()
	{
		// Opens the game's store page, closes the panel through ControlPanel and restores the
		// remembered panel as OpenPanel.
		Application.OpenURL("market://details?id=com.elsarex.galaxywarclicker");
		OpenPanel.GetComponent<ControlPanel>().ClosePanel();
		if(PrevOpenPanel != null)
		{
			OpenPanel = PrevOpenPanel;
		}
		
	}
	public void Canel_Otziv()
	{
		// Moves the panel off screen, hides it and returns OpenPanel to the remembered panel or to
		// none.
		Panel_Otziv.transform.localPosition = ClosePosition;
		NGUITools.SetActive(Panel_Otziv, false);
		if(PrevOpenPanel != null)
		{
			OpenPanel = PrevOpenPanel;
		}
		else
		{
			OpenPanel = null;
		}
	}
	public void Explosion_OnOff()
	{
		// Each toggle flips its setting, stores it and shows the localized on or off label.
		if(Settings_Explosion == true)
		{
			Settings_Explosion = false;
			ObscuredPrefs.SetBool("Settings_Explosion", false);
			Text_Setting_Explosion.text = Localization.Get("Explosion_off");
		}
		else
		{
			Settings_Explosion = true;
			ObscuredPrefs.SetBool("Settings_Explosion", true);
			Text_Setting_Explosion.text = Localization.Get("Explosion_on");
		}
	}
	public void TextDamage_OnOff()
	{
		if(Setting_DamageText == true)
		{
			Setting_DamageText = false;
			ObscuredPrefs.SetBool("Setting_DamageText", false);
			Text_Setting_ShowDamage.text = Localization.Get("ShowDamage_off");
		}
		else
		{
			Setting_DamageText = true;
			ObscuredPrefs.SetBool("Setting_DamageText", true);
			Text_Setting_ShowDamage.text = Localization.Get("ShowDamage_on");
		}
	}
	public void Laser_OnOff()
	{
		if(Settings_Laser == true)
		{
			Settings_Laser = false;
			ObscuredPrefs.SetBool("Settings_Laser", false);
			Text_Setting_Laser.text = Localization.Get("Laser_off");
		}
		else
		{
			Settings_Laser = true;
			ObscuredPrefs.SetBool("Settings_Laser", true);
			Text_Setting_Laser.text = Localization.Get("Laser_on");
		}
	}
	// exit game in panel
	public void ExitGame()
	{
		Application.Quit();
	}

	// check color fo foxit for special skill 
	public void CheckAvailableBuyForFoxit()
	{	
		// The colours use the prices 100 and 50, halved with the half-price bonus. At the higher
		// price all three labels are white; from the lower one only the 50-cost labels are white.
		if(Foxit >= 100/Bonus_Cost_Special_Skill)
		{
			GS.Text_Cost_SpecialSkill_1.GetComponent<UILabel>().color = Color.white;
			GS.Text_Cost_SpecialSkill_2.GetComponent<UILabel>().color = Color.white;
			GS.Text_Cost_SpecialSkill_4.GetComponent<UILabel>().color = Color.white;
		}
		else if(Foxit >= 50/Bonus_Cost_Special_Skill)
		{
			GS.Text_Cost_SpecialSkill_1.GetComponent<UILabel>().color = Color.white;
			GS.Text_Cost_SpecialSkill_2.GetComponent<UILabel>().color = Game_Statistic.GS.almostRed;
			GS.Text_Cost_SpecialSkill_4.GetComponent<UILabel>().color = Color.white;
		}
		else
		{
			GS.Text_Cost_SpecialSkill_1.GetComponent<UILabel>().color = Game_Statistic.GS.almostRed;
			GS.Text_Cost_SpecialSkill_2.GetComponent<UILabel>().color = Game_Statistic.GS.almostRed;
			GS.Text_Cost_SpecialSkill_4.GetComponent<UILabel>().color = Game_Statistic.GS.almostRed;
		}
		// The reset label colour uses the price Update last computed.
		if(Foxit >= costResetTimeSkills/Bonus_Cost_Special_Skill)
		{
			GS.Text_Cost_SpecialSkill_3.color = Color.white;
		}
		else
		{
			GS.Text_Cost_SpecialSkill_3.color = Game_Statistic.GS.almostRed;
		}
	}

	void OnGUI()
	{
	}
}
