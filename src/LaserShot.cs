/*
 * Flies a laser projectile toward Target each frame, and when it arrives it resets the projectile
 * and damages Enemy.CurrentEnemy. Other code starts a shot by setting Target and shot, and Return
 * clears shot. A unit shot (unitShot) deals unit.TotalDamage and snaps back to its parent. A click
 * shot returns to the left or right gun and rolls one random number for both a critical hit and
 * the skill 2 bonus. It multiplies TotalDamageClick by the boss, crit, talent and skill factors
 * that apply, and writes the result to Text_Anim.
 */
using UnityEngine;

public class LaserShot : MonoBehaviour {
	
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool shot, leftShot, unitShot;
	TrailRenderer trailRend;
	public Transform Gun_Left, Gun_Right;
	public Vector3 Target;
	public GameObject TargetUnits;
	public Units unit;
	public Transform Damage_Object;
	public UILabel Text_Anim;
	
	// Use this for initialization
	void Start (){
		trailRend = GetComponent<TrailRenderer>();
	}
	
	// Update is called once per frame
	void Update (){
		if (shot) {
			// A unit shot only moves while the laser setting is on, and a click shot always moves.
			if (unitShot && Game_Statistic.Settings_Laser) {
				transform.position = Vector3.MoveTowards(transform.position, Target, 400 * Time.deltaTime);
			}
			else if (!unitShot) {
				transform.position = Vector3.MoveTowards(transform.position, Target, 400 * Time.deltaTime);
			}
			// MoveTowards never overshoots, so the position lands exactly on Target and this check
			// fires.
			if (transform.position == Target) {
				Return();
			}
		}
		
	}
	
	/// <summary>
	/// Clears shot first so Update stops moving the projectile. It also turns off the trail so the
	/// jump back to the gun or parent is not drawn.
	/// </summary>
	public void Return() {
		shot = false;
		trailRend.enabled = false;
		
		if (!unitShot) {
			if (leftShot){
				transform.position = Gun_Left.position;
			}
			else {
				transform.position = Gun_Right.position;
			}
			
			// While Ressurect is set, the click shot still resets its position but deals no damage
			// and leaves the label unchanged.
			if (!Game_Statistic.Ressurect) {
				float rnd = Random.Range (0f, 100f);
				// rnd runs from 0 to 100, so the summed terms act as a percent. For example, 5 +
				// 10 + 2 = 17 gives a crit whenever rnd is 17 or less.
				if (rnd <= Game_Statistic.ChanceCrit + Game_Statistic.Skill_4_effect + Game_Statistic.Talant_12_number) {
				
					// The color and width change only when the color differs. Crit labels are
					// widened to 180 and normal ones to 130.
					if (Game_Statistic.Setting_DamageText && Text_Anim.color != Game_Statistic.GS.criticalColor) {
						Text_Anim.color = Game_Statistic.GS.criticalColor;
						Text_Anim.width = 180;
					}
					
					if (Game_Statistic.timerBossActive) {
						// The same rnd decides the skill bonus, so with a crit chance under 30
						// every crit also gets Skill_2_effect while skill 2 is active.
						if (Game_Statistic.Skill_Active_2 && rnd < 30f) {
							// Example: 100 click × 2 boss × 3 crit × 1 talent × 2 skill = 1200
							// damage.
							Enemy.CurrentEnemy.Damage(Game_Statistic.TotalDamageClick * Game_Statistic.BonusDamageToBoss * Game_Statistic.CritDamage * Game_Statistic.Talant_1_number * Game_Statistic.Skill_2_effect);
							Text_Anim.text = DoubleToText.CheckNumber(Game_Statistic.TotalDamageClick * Game_Statistic.BonusDamageToBoss * Game_Statistic.CritDamage * Game_Statistic.Talant_1_number * Game_Statistic.Skill_2_effect);
						}
						else {
							Enemy.CurrentEnemy.Damage(Game_Statistic.TotalDamageClick * Game_Statistic.BonusDamageToBoss * Game_Statistic.CritDamage * Game_Statistic.Talant_1_number);
							Text_Anim.text = DoubleToText.CheckNumber(Game_Statistic.TotalDamageClick * Game_Statistic.BonusDamageToBoss * Game_Statistic.CritDamage * Game_Statistic.Talant_1_number);
						}
					}
					else {
						if (Game_Statistic.Skill_Active_2 && rnd < 30f) {
							Enemy.CurrentEnemy.Damage(Game_Statistic.TotalDamageClick * Game_Statistic.CritDamage * Game_Statistic.Talant_1_number * Game_Statistic.Skill_2_effect);
							Text_Anim.text = DoubleToText.CheckNumber(Game_Statistic.TotalDamageClick * Game_Statistic.CritDamage * Game_Statistic.Talant_1_number * Game_Statistic.Skill_2_effect);
						}
						else {
							Enemy.CurrentEnemy.Damage(Game_Statistic.TotalDamageClick * Game_Statistic.CritDamage * Game_Statistic.Talant_1_number);
							Text_Anim.text = DoubleToText.CheckNumber(Game_Statistic.TotalDamageClick * Game_Statistic.CritDamage * Game_Statistic.Talant_1_number);
						}
					}
				}
				else {	
					
					if (Game_Statistic.Setting_DamageText && Text_Anim.color != Color.white) {
						Text_Anim.color = Color.white;
						Text_Anim.width = 130;
					}
					
					// The non-crit branches have the same layout but leave out CritDamage and
					// Talant_1_number.
					if (Game_Statistic.timerBossActive) {
						if (Game_Statistic.Skill_Active_2 && rnd < 30f) {
							Enemy.CurrentEnemy.Damage(Game_Statistic.TotalDamageClick * Game_Statistic.BonusDamageToBoss * Game_Statistic.Skill_2_effect);
							Text_Anim.text = DoubleToText.CheckNumber(Game_Statistic.TotalDamageClick * Game_Statistic.BonusDamageToBoss * Game_Statistic.Skill_2_effect);
						}
						else {
							Enemy.CurrentEnemy.Damage(Game_Statistic.TotalDamageClick * Game_Statistic.BonusDamageToBoss);
							Text_Anim.text = DoubleToText.CheckNumber(Game_Statistic.TotalDamageClick * Game_Statistic.BonusDamageToBoss);
						}
					}
					else {
						if (Game_Statistic.Skill_Active_2 && rnd < 30f) {
							Enemy.CurrentEnemy.Damage(Game_Statistic.TotalDamageClick * Game_Statistic.Skill_2_effect);
							Text_Anim.text = DoubleToText.CheckNumber(Game_Statistic.TotalDamageClick * Game_Statistic.Skill_2_effect);
						}
						else {
							Enemy.CurrentEnemy.Damage(Game_Statistic.TotalDamageClick);
							Text_Anim.text = DoubleToText.CheckNumber(Game_Statistic.TotalDamageClick);
						}
					}
				}
				
				// With damage text off, the value written above is replaced by an empty string
				// instead of being animated.
				if (Game_Statistic.Setting_DamageText) {
					Text_Anim.gameObject.GetComponent<Animation>().Play();
				}
				else {
					Text_Anim.text = string.Empty;
				}
			}
		}
		else				{
			// A unit shot deals its unit's TotalDamage with no crit or skill roll, and it returns
			// to its parent rather than to a gun.
			if (!Game_Statistic.Ressurect) {
				Enemy.CurrentEnemy.Damage(unit.TotalDamage);
			}
			transform.position = transform.parent.position;
		}
	}

}
