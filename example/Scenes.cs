/*
 * Builds the two scenes for Engine. Install gives it a builder that makes the splash for level 0
 * and the game for any other level. Each scene is made in code: Add and Obj create and register
 * GameObjects, their fields are wired one by one, and only then does Fill give every still-null
 * public reference a fresh object, so anything set before Fill stays. Engine runs the builder with
 * activation held back. Afterwards it wakes the active objects in the order they were created, so
 * creation order here is wake order, and objects set inactive do not wake at load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Builds the game's scenes in code, wired as the editor would have saved them: scene 0 the splash,
/// scene 1 the game. References to the scene's single objects point at them, every other empty
/// reference gets a fresh object of its type, and lists start empty. The figures are the example's
/// own, plain and small.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Must be called before Engine.LoadLevel. Every level number but 0 builds the game, so
	/// LoadLevel(3) gives the game as well.
	/// </summary>
	public static void Install()
	{
		Engine.sceneBuilder = n => { if (n == 0) Splash(); else Game(); };
	}

	/// <summary>
	/// Only the AdBuddiz component goes through Fill; the LoadLevel component on the same object
	/// gets just its Sprite_Black.
	/// </summary>
	static void Splash()
	{
		AdBuddiz ad = Add<AdBuddiz>("Splash");
		LoadLevel load = ad.gameObject.AddComponent<LoadLevel>();
		load.Sprite_Black = Obj("Sprite_Black", typeof(UISprite), typeof(Animation));
		Fill(ad);
	}

	static void Game()
	{
		Add<EnemyStat>("EnemyStat");
		Player_ID id = Fill(Add<Player_ID>("Player_ID"));

		// Talants and skills wake before Game_Statistic, which draws the first talents from the
		// closed ones and greys the skills still cooling down.
		Talant[] talants = Enumerable.Range(1, 30).Select(Talant).ToArray();
		// Both ranges start at 1, so each object's number matches its name: Talant_1 to Talant_30
		// and Skill_1 to Skill_6.
		SkillUse[] skills = Enumerable.Range(1, 6).Select(Skill).ToArray();

		Game_Statistic gs = Add<Game_Statistic>("Game_Statistic");
		// Fill already ran inside Talant and does not create objects for a field of this kind, so
		// GS is still empty and is set here.
		foreach (Talant t in talants) t.GS = gs;
		gs.AllTalant = talants;
		// Each skill slot and its button are the same object: SU_k is skills[k-1], and
		// Skill_k_Button is that skill's GameObject.
		gs.SU_1 = skills[0]; gs.SU_2 = skills[1]; gs.SU_3 = skills[2];
		gs.SU_4 = skills[3]; gs.SU_5 = skills[4]; gs.SU_6 = skills[5];
		gs.Skill_1_Button = skills[0].gameObject; gs.Skill_2_Button = skills[1].gameObject; gs.Skill_3_Button = skills[2].gameObject;
		gs.Skill_4_Button = skills[3].gameObject; gs.Skill_5_Button = skills[4].gameObject; gs.Skill_6_Button = skills[5].gameObject;
		gs.almostRed = new Color(1f, 0.3f, 0.3f);
		gs.almostYellow = new Color(1f, 1f, 0.5f);
		gs.criticalColor = new Color(1f, 0.5f, 0f);
		// Costs by index: CostOpenTalant runs 5, 10, … 150 and CostRandom runs 2, 4, … 60, with
		// thirty entries each.
		gs.CostOpenTalant = Enumerable.Range(1, 30).Select(i => (ObscuredInt)(i * 5)).ToArray();
		gs.CostRandom = Enumerable.Range(1, 30).Select(i => (ObscuredInt)(i * 2)).ToArray();
		// Seven sound objects, Sound_0 to Sound_6, in SoundGame index order.
		gs.SoundGame = Enumerable.Range(0, 7).Select(i => Add<UIPlaySound>("Sound_" + i)).ToArray();
		gs.Sprite_Black = Obj("Sprite_Black", typeof(UISprite), typeof(Animation));
		gs.Mineral_Line = Obj("Mineral_Line", typeof(Animation));
		gs.PrizeFromMeteor = Obj("PrizeFromMeteor", typeof(Animation));
		// SetActive(false) during the build only clears the flag, so the meteor and its collider
		// stay asleep until something turns the meteor on.
		gs.Meteorit = Obj("Meteorit", typeof(Animation), typeof(Collider)).transform;
		gs.Meteorit.gameObject.SetActive(false);
		gs.Text_Gold = Obj("Text_Gold", typeof(UILabel), typeof(Animation)).GetComponent<UILabel>();
		gs.Text_timer_Clamp_Attack = Add<UILabel>("Text_timer_Clamp_Attack");
		// Setting the parent keeps the world position; both objects sit at the origin, so the
		// label's local position stays zero.
		gs.Text_timer_Clamp_Attack.transform.parent = Add<UISprite>("Button_Clamp_Attack").transform;
		gs.Text_Cost_SpecialSkill_1 = Add<UILabel>("Text_Cost_SpecialSkill_1").gameObject;
		gs.Text_Cost_SpecialSkill_2 = Add<UILabel>("Text_Cost_SpecialSkill_2").gameObject;
		gs.Text_Cost_SpecialSkill_4 = Add<UILabel>("Text_Cost_SpecialSkill_4").gameObject;
		gs.Button_ToBoss = Obj("Button_ToBoss");
		gs.Button_ToBoss.SetActive(false);
		gs.Button_FromBoss = Obj("Button_FromBoss");
		gs.Button_FromBoss.SetActive(false);
		gs.ExitPanel = Panel("ExitPanel");
		gs.Panel_Otziv = Panel("Panel_Otziv");
		gs.Panel_Upgrade_Talant = Panel("Panel_Upgrade_Talant");
		Fill(gs.Panel_Upgrade_Talant.AddComponent<Panel_Upgrade_Talant>());
		// The four slots are filled first and numbered after; position_number runs 1 to 4 against
		// array index 0 to 3.
		gs.positionTalants = Enumerable.Range(1, 4).Select(i => Fill(Add<PositionTalantsSelect>("PositionTalant_" + i))).ToArray();
		for (int i = 0; i < 4; i++) gs.positionTalants[i].position_number = i + 1;

		// The hero and the units wake after Game_Statistic, whose Awake loads the bonuses in their
		// prices and damage; the hero first, as a unit's damage refreshes the click damage.
		Hero hero = Add<Hero>("Hero");
		hero.CostBase = 5;
		hero.valueUpgrade_Percent = 1.07f;
		hero.DamageBase = 1;
		Fill(hero);
		// Three units, each tier ten times the cost and damage of the one before (10/2, 100/20,
		// 1000/200), placed at x -200, 0 and 200.
		gs.AllUnits = new[] { Unit(1, 10, 2, -200), Unit(2, 100, 20, 0), Unit(3, 1000, 200, 200) };

		Transform cam = Add<Camera>("Camera").transform;
		GameObject explosion = Obj("Explosion");
		// The explosion is inactive at load, so its AutoDestroy does not wake; the enemies hold it
		// in their Explosion field.
		explosion.AddComponent<AutoDestroy>().timeDestroy = 1;
		explosion.SetActive(false);
		MoneyFly coin = Add<MoneyFly>("Coin", false);
		coin.target = gs.Text_Gold.transform;
		// One set of HP and shield labels and sliders is shared by all three enemies.
		UILabel hp = Add<UILabel>("Text_EnemyHp"), shield = Add<UILabel>("Text_EnemyShield");
		UISlider hpSlider = Add<UISlider>("HP_Slider"), shieldSlider = Add<UISlider>("Shield_Slider");
		// All three enemies start inactive at (0, 150, 0) with the same camera, explosion, coin,
		// labels and sliders; Fill comes last so these survive.
		Enemy[] enemies = new[] { "Enemy_1", "Enemy_2", "EnemyTreasure" }.Select(name =>
		{
			Enemy e = Add<Enemy>(name, false);
			e.gameObject.AddComponent<Collider>();
			e.transform.position = new Vector3(0, 150, 0);
			e.GS = gs; e.Cam = cam; e.Explosion = explosion; e.Coin = coin;
			e.Text_EnemyHp = hp; e.Text_EnemyShield = shield; e.HP_Slider = hpSlider; e.Shield_Slider = shieldSlider;
			e.anim = e.gameObject.AddComponent<Animator>();
			return Fill(e);
		}).ToArray();
		// The first two enemies form AllEnemy; the third, EnemyTreasure, is kept apart.
		gs.AllEnemy = new[] { enemies[0].gameObject, enemies[1].gameObject };
		gs.EnemyTreasure = enemies[2].gameObject;

		Transform gunLeft = Obj("Gun_Left").transform, gunRight = Obj("Gun_Right").transform;
		gunLeft.position = new Vector3(-50, 0, 0);
		gunRight.position = new Vector3(50, 0, 0);
		// true comes first, so GunShots[0] is the left shot and GunShots[1] the right; each starts
		// at its gun, at x -50 or 50.
		gs.GunShots = new[] { true, false }.Select(left =>
		{
			LaserShot shot = Add<LaserShot>(left ? "GunShot_Left" : "GunShot_Right");
			shot.gameObject.AddComponent<TrailRenderer>();
			shot.leftShot = left;
			shot.Gun_Left = gunLeft; shot.Gun_Right = gunRight;
			shot.transform.position = (left ? gunLeft : gunRight).position;
			shot.Text_Anim = Obj("Text_Damage_" + (left ? "Left" : "Right"), typeof(UILabel), typeof(Animation)).GetComponent<UILabel>();
			return Fill(shot);
		}).ToArray();
		// The talent panel's buy button shows once a slot is picked.
		TalantBuy talantBuy = Add<TalantBuy>("Button_Buy_Talant", false);
		gs.BuyTalantButton = talantBuy.gameObject;
		// Fill of gs waits until all the wiring above is done, then gives an object to every
		// reference still empty; the lines below rely on those.
		Fill(gs);
		// Copied after Fill(gs), so the buy button uses the same label that Game_Statistic holds.
		talantBuy.Text_TalantBonusDamage = gs.Text_TalantBonusDamage;
		Fill(talantBuy);
		// The purchase ticks start hidden; a purchase shows them.
		foreach (GameObject tick in new[] { gs.Galka_Fox_1, gs.Galka_Fox_2, gs.Galka_Fox_3, gs.Galka_Fox_4, gs.Galka_Fox_5,
			gs.Galka_Min_1, gs.Galka_Min_2, gs.Galka_Min_3, gs.Galka_Min_4, gs.Galka_Min_5 })
			tick.SetActive(false);

		// A unit's buy button is on its row, hidden with it.
		foreach (Units unit in gs.AllUnits)
			Fill(unit.gameObject.AddComponent<BuyUnitClick>()).unit = unit;
		// The hero's buy button is a separate object flagged with ishero, not one on a unit row.
		BuyUnitClick buyHero = Fill(Add<BuyUnitClick>("Buy_Hero"));
		buyHero.ishero = true;
		buyHero.hero = hero;

		// Panel_Talants and Panel_Shop are held by no field here; they exist in the scene only as
		// closed, tagged panels.
		Upgrade_Unit_Panel up = Add<Upgrade_Unit_Panel>("Upgrade_Unit_Panel");
		up.Panel = Panel("Panel_Units");
		Panel("Panel_Talants");
		Panel("Panel_Shop");
		Add<GoogleMobileAdsScript>("GoogleMobileAds");
		Add<LanguageSelect>("LanguageSelect");
		Add<UIMailButton>("Button_Mail");

		Music music = Add<Music>("Music");
		music.gameObject.AddComponent<AudioSource>();
		// Each track lasts 60 seconds, which is how long AudioSource.isPlaying stays true after
		// Play.
		music.Music_ = Enumerable.Range(1, 4).Select(i => new AudioClip { name = "Track_" + i, length = 60 }).ToArray();
		Fill(music);

		// SkillUpgrade 1 to 6 and SpecialSkills_Use 1 to 4 are numbered but not passed to Fill.
		for (int i = 1; i <= 6; i++)
			Add<SkillUpgrade>("SkillUpgrade_" + i).numberSkill = i;
		for (int i = 1; i <= 4; i++)
			Add<SpecialSkills_Use>("Special_" + i).numberSkill = i;

		Foxit_Buy store = Add<Foxit_Buy>("Foxit_Buy");
		// The crystal amounts serve as both name and count: Foxit_BuyID i buys foxits[i] and owns
		// Buttons_Buy_Fox[i].
		int[] foxits = { 200, 500, 1200, 2500, 6500, 14000 };
		store.Buttons_Buy_Fox = foxits.Select(n => Obj("Button_Buy_Foxit_" + n)).ToArray();
		store.Buttons_Buy_Min = Enumerable.Range(1, 6).Select(n => Obj("Button_Buy_Mineral_" + n)).ToArray();
		for (int i = 0; i < 6; i++)
		{
			Foxit_BuyID fox = Add<Foxit_BuyID>("Foxit_" + foxits[i]);
			fox.buy_crystal_count = foxits[i];
			fox.thisButtonBuy = store.Buttons_Buy_Fox[i];
			// The other buttons are the five with a different index; for i = 0 those are the
			// buttons for 500 up to 14000.
			fox.otherButtonBuy = store.Buttons_Buy_Fox.Where((b, j) => j != i).ToArray();
			Mineral_BuyID min = Add<Mineral_BuyID>("Mineral_" + (i + 1));
			// Mineral packs are counted 1 to 6, the same as their names.
			min.buy_mineral_count = i + 1;
			min.thisButtonBuy = store.Buttons_Buy_Min[i];
			min.otherButtonBuy = store.Buttons_Buy_Min.Where((b, j) => j != i).ToArray();
		}
		Fill(store);
		// Hidden only after Fill(store), which gives the button an object if it was still empty.
		store.Button_Buy_Null.SetActive(false);

		Link link = Fill(Add<Link>("Link"));
		link.canCheck = true;

		// One achievement, with type 1, goal 100 and reward 5. These are set after Fill, which
		// leaves number fields alone.
		Achievements ach = Fill(Add<Achievements>("Achievement_0"));
		ach.type_ach = 1;
		ach.need = 100;
		ach.reward = 5;

		for (int i = 1; i <= 4; i++)
		{
			Tab tab = Fill(Add<Tab>("Tab_" + i));
			tab.numberTab = i;
		}

		Add<StartClose>("Hint_Tap");
	}

	/// <summary>
	/// Builds one talent. All talents share costs 1 to 10, factor 1.5 and damage 5 plus 1 per
	/// level; they differ only in number, visibility, cap, unit and icon.
	/// </summary>
	static Talant Talant(int number)
	{
		// Talents 2, 3 and 4 have no effect and stay hidden.
		Talant t = Add<Talant>("Talant_" + number, number < 2 || number > 4);
		t.number = number;
		t.nameTalant = "Talent " + number;
		t.infoTalant_full = "Talent " + number + ": +{0}% damage to all";
		t.CostBase = Enumerable.Range(1, 10).Select(i => (ObscuredInt)i).ToArray();
		t.valueUpgrade_Percent = 1.5f;
		t.BasicBonusDamage = 5;
		t.DamagePerLevel = 1;
		// Cooldown cuts stop at 10 levels and the kill goal at 5; the others have no cap.
		t.maxLevel = number >= 19 && number <= 24 ? 10 : number == 16 ? 5 : 0;
		// Unit of the shown effect: 0 percent, 1 seconds, 2 gold, 3 kills.
		t.typeUpdade = new[] { 14, 17, 18, 25, 28, 29 }.Contains(number) ? 1 : number == 15 ? 2 : number == 16 ? 3 : 0;
		// Fill comes first so that Icon_Talant, not wired above, has an object when its sprite is
		// named.
		Fill(t);
		t.Icon_Talant.spriteName = "talant_" + number;
		return t;
	}

	static SkillUse Skill(int number)
	{
		SkillUse s = Add<SkillUse>("Skill_" + number);
		s.gameObject.AddComponent<Collider>();
		s.numberSkill = number;
		// Skills 1, 4 and 5 count in tens (times click damage, percent); 2, 3 and 6 are multipliers.
		bool tens = number == 1 || number == 4 || number == 5;
		// Skill 4, for example, gets basicPercent 10 and 5 per level; skill 2 gets 2 and 1.
		s.basicPercent = tens ? 10 : 2;
		s.percentPerLevel = tens ? 5 : 1;
		return Fill(s);
	}

	/// <summary>
	/// Builds a unit at (x, 100, 0) with its own laser as a child; the laser is filled first, so
	/// u.laser is already set when Fill(u) runs.
	/// </summary>
	static Units Unit(int number, double cost, double damage, float x)
	{
		Units u = Add<Units>("Unit_" + number);
		u.transform.position = new Vector3(x, 100, 0);
		u.Number = number;
		u.CostBase = cost;
		u.valueUpgrade_Percent = 1.07f;
		u.DamageBase = damage;
		LaserShot laser = Add<LaserShot>("Laser_" + number);
		laser.gameObject.AddComponent<TrailRenderer>();
		laser.transform.parent = u.transform;
		// Parenting kept the laser at the world origin, leaving a local offset of (-x, -100, 0).
		// Zeroing it puts the laser on the unit, at (-200, 100, 0) for unit 1.
		laser.transform.localPosition = Vector3.zero;
		laser.unitShot = true;
		laser.unit = u;
		u.laser = Fill(laser);
		return Fill(u);
	}

	/// <summary>A closed panel tagged "Panel" that ControlPanel opens and closes.</summary>
	static GameObject Panel(string name)
	{
		// SetActive(false) during the build only records the flag, so a panel and its ControlPanel
		// stay asleep at load.
		GameObject panel = Obj(name, typeof(ControlPanel));
		panel.tag = "Panel";
		panel.SetActive(false);
		return panel;
	}

	/// <summary>
	/// new GameObject registers itself in the scene, so creation order is wake order; active false
	/// keeps the object from waking at load.
	/// </summary>
	static T Add<T>(string name, bool active = true) where T : Component, new()
	{
		T c = new GameObject(name).AddComponent<T>();
		c.gameObject.SetActive(active);
		return c;
	}

	/// <summary>
	/// Components are added in the given order, which is the order GetComponent searches and the
	/// order they wake.
	/// </summary>
	static GameObject Obj(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>
	/// Field types that Fill creates as a component on a new GameObject named after the field.
	/// </summary>
	static readonly Type[] parts = { typeof(UILabel), typeof(UISprite), typeof(UISlider), typeof(UIGrid), typeof(UIPlaySound),
		typeof(Animation), typeof(Animator), typeof(AudioSource), typeof(Camera), typeof(Collider), typeof(TrailRenderer), typeof(VideoPlay) };

	/// <summary>Every empty reference field gets a fresh object of its type; arrays and lists start empty.</summary>
	static T Fill<T>(T c) where T : Component
	{
		// Only public instance fields are visited, inherited ones included. Value-type fields box
		// to non-null and are skipped, as is every field already set.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(c) != null) continue;
			// Types not matched below, such as other script components, stay null. A null UILabel
			// field named Text_X gets a new active GameObject Text_X carrying a UILabel, which
			// wakes with the scene.
			Type t = f.FieldType;
			if (t == typeof(GameObject)) f.SetValue(c, new GameObject(f.Name));
			else if (t == typeof(Transform)) f.SetValue(c, new GameObject(f.Name).transform);
			else if (parts.Contains(t)) f.SetValue(c, new GameObject(f.Name).AddComponent(t));
			else if (t == typeof(AudioClip) || t == typeof(AnimationClip) || t == typeof(Material)) f.SetValue(c, Activator.CreateInstance(t));
			else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
			else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
		}
		return c;
	}
}
