// Stand-in for the anti-cheat toolkit's Obscured types and ObscuredPrefs (outside code): plain
// values with no encryption, and prefs kept as plain text in PlayerPrefs.
using System;
using System.Globalization;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt : IFormattable
    {
        /// <summary>
        /// The value is held plain, with none of the in-memory encryption of the toolkit's
        /// ObscuredInt.
        /// </summary>
        int value;
        public static implicit operator ObscuredInt(int v) { return new ObscuredInt { value = v }; }
        public static implicit operator int(ObscuredInt o) { return o.value; }
        public static ObscuredInt operator ++(ObscuredInt o) { return o.value + 1; }
        public static ObscuredInt operator --(ObscuredInt o) { return o.value - 1; }
        public override string ToString() { return value.ToString(); }
        public string ToString(string format, IFormatProvider provider) { return value.ToString(format, provider); }
    }

    public struct ObscuredFloat : IFormattable
    {
        float value;
        public static implicit operator ObscuredFloat(float v) { return new ObscuredFloat { value = v }; }
        public static implicit operator float(ObscuredFloat o) { return o.value; }
        public override string ToString() { return value.ToString(); }
        public string ToString(string format, IFormatProvider provider) { return value.ToString(format, provider); }
    }

    public struct ObscuredDouble : IFormattable
    {
        double value;
        public static implicit operator ObscuredDouble(double v) { return new ObscuredDouble { value = v }; }
        public static implicit operator double(ObscuredDouble o) { return o.value; }
        public override string ToString() { return value.ToString(); }
        public string ToString(string format, IFormatProvider provider) { return value.ToString(format, provider); }
    }

    public struct ObscuredBool
    {
        bool value;
        public static implicit operator ObscuredBool(bool v) { return new ObscuredBool { value = v }; }
        public static implicit operator bool(ObscuredBool o) { return o.value; }
        public override string ToString() { return value.ToString(); }
    }

    public class ObscuredString
    {
        string value;
        public static implicit operator ObscuredString(string v) { return v == null ? null : new ObscuredString { value = v }; }
        public static implicit operator string(ObscuredString o) { return o == null ? null : o.value; }
        public override string ToString() { return value; }
    }

    /// <summary>Typed values over PlayerPrefs; a value read as another type than it was saved as gives the default.</summary>
    public static class ObscuredPrefs
    {
        static T Get<T>(string key, T defaultValue, Func<string, T> parse)
        {
            string s = PlayerPrefs.GetString(key, null);
            try { return s == null ? defaultValue : parse(s); }
            catch (FormatException) { return defaultValue; }
        }

        /// <summary>
        /// Values go to PlayerPrefs as plain invariant-culture text; the toolkit's ObscuredPrefs
        /// stores them encrypted.
        /// </summary>
        static void Set(string key, IFormattable value) { PlayerPrefs.SetString(key, value.ToString(null, CultureInfo.InvariantCulture)); }

        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue, s => int.Parse(s, CultureInfo.InvariantCulture)); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue, s => float.Parse(s, CultureInfo.InvariantCulture)); }
        public static double GetDouble(string key, double defaultValue) { return Get(key, defaultValue, s => double.Parse(s, CultureInfo.InvariantCulture)); }
        public static bool GetBool(string key, bool defaultValue) { return Get(key, defaultValue, bool.Parse); }
        public static string GetString(string key, string defaultValue) { return PlayerPrefs.GetString(key, defaultValue); }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetDouble(string key, double value) { Set(key, value); }
        public static void SetBool(string key, bool value) { PlayerPrefs.SetString(key, value.ToString()); }
        public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
        public static void Save() { PlayerPrefs.Save(); }
    }
}
