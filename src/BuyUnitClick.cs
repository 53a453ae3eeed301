/*
 * Buys once on a short tap and repeatedly while held: a press starts a half-second timer, after
 * which Update buys every frame until release, and a drag cancels the press.
 */
using UnityEngine;

public class BuyUnitClick : MonoBehaviour
{
	public bool ishero = false;
	
	bool isPressed;
	bool isDrag;
	float time_pressed;
	
	public Units unit;
	public Hero hero;

	void OnClick()
	{
		// Only a press released before the timer ran out buys here.
		if(time_pressed > 0)
		{
			if(!ishero)
				unit.BuyUnit();
			else
				hero.BuyHeroLevel();
		}
	}
	void OnDrag()
	{
		isDrag = true;
		isPressed = false;
		time_pressed = 0;
	}
	void OnPress()
	{
		if(isDrag)
		{
			isPressed = false;
			time_pressed = 0;
			isDrag = false;
			return;
		}
		if(!isPressed)
		{
			time_pressed = 0.5f;
			isPressed = true;
		}
		else
			isPressed = false;
	}
	void Update()
	{
		if(isPressed)
		{
			if(time_pressed > 0)
				time_pressed -= Time.deltaTime;
			else
				if(hero == null)
					unit.BuyUnit();
				else
					hero.BuyHeroLevel();
		}
	}
}
