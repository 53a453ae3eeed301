/*
 * Builds static per-location tables of enemy health, money and a mineral value on Awake, which
 * Enemy indexes by location. The first thirteen health and money entries are fixed. Each later one
 * is the previous value times a growth factor, rounded up and stored as text.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using System;

public class EnemyStat : MonoBehaviour
{
    public static ObscuredString[] HP = new ObscuredString[3499];
    public static ObscuredString[] Money = new ObscuredString[3499];
    public static ObscuredDouble[] Mineral = new ObscuredDouble[3500];

    void Awake()
    {
        int count = 0;
        float mineralValue = 1;
        float baseStep = 0f;
        float stepIncrease = 0.3f;
        // Mineral gets one entry per i from 100 to 3499, filling indices 0 to 3399. Each multiple
        // of 5 adds stepIncrease (baseStep stays 0), and each multiple of 20 then raises the step
        // by 0.3: Mineral[0] is 1.3, Mineral[1] to [4] stay 1.3, and Mineral[5] is 1.9.
        for (int i = 100; i <= 3499; i++)
        {
            if (i % 5 == 0)
            {
                mineralValue = mineralValue + baseStep + stepIncrease;
            }
            Mineral[count] = mineralValue;
            if (i % 20 == 0)
            {
                stepIncrease = stepIncrease + 0.3f;
            }
            count++;
        }
        HP[0] = "30";
        HP[1] = "78";
        HP[2] = "72";
        HP[3] = "113";
        HP[4] = "176";
        HP[5] = "277";
        HP[6] = "434";
        HP[7] = "682";
        HP[8] = "1070";
        HP[9] = "1680";
        HP[10] = "2640";
        HP[11] = "4140";
        HP[12] = "6492";
        Money[0] = "1";
        Money[1] = "1";
        Money[2] = "2";
        Money[3] = "3";
        Money[4] = "4";
        Money[5] = "5";
        Money[6] = "10";
        Money[7] = "16";
        Money[8] = "26";
        Money[9] = "41";
        Money[10] = "66";
        Money[11] = "105";
        Money[12] = "169";
        double nextHp = 0;
        double hp = 4140;
        double nextMoney = 0;
        double money = 125;

        // From index 13, values grow by 1.57 up to index 153 and by 1.21 after, rounded up. For
        // example, HP[13] is ceil(4140 x 1.57) = 6500 and Money[13] is ceil(125 x 1.57) = 197.
        for (int i = 13; i < 3499; i++)
        {
            if (i < 154)
            {
                nextHp = Math.Ceiling(hp * 1.57f);
                nextMoney = Math.Ceiling(money * 1.57f);
            }
            else
            {
                nextHp = Math.Ceiling(hp * 1.21f);
                nextMoney = Math.Ceiling(money * 1.21f);
            }
            hp = nextHp;
            HP[i] = nextHp.ToString();
            money = nextMoney;
            Money[i] = nextMoney.ToString();
        }
    }

    void Start()
    {
        // Frees assets that are no longer referenced once the scene starts.
        Resources.UnloadUnusedAssets();
    }
}
