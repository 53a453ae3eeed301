using System;

/// <summary>
/// Short text of a number: below 1,000 the whole number; from 1,000 at most two decimals and a
/// suffix for each power of 1,000: K, M, B, T, then aa, ab, ... az, ba and so on.
/// </summary>
public class DoubleToText
{
	public static string CheckNumber(double number)
	{
		if (number < 1000)
			return Math.Truncate(number).ToString();
		int power = 0;
		while (number >= 1000)
		{
			number /= 1000;
			power++;
		}
		// The decimals past the second are dropped: 2,345,678 shows as "2.34M".
		decimal shown = Math.Truncate((decimal)number * 100) / 100;
		return shown.ToString("0.##") + Suffix(power);
	}

	static string Suffix(int power)
	{
		switch (power)
		{
			case 1: return "K";
			case 2: return "M";
			case 3: return "B";
			case 4: return "T";
		}
		int n = power - 5;
		return string.Empty + (char)('a' + n / 26) + (char)('a' + n % 26);
	}
}
