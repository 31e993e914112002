// Stand-in for Anti-Cheat Toolkit (memory/prefs obfuscation library): ObscuredInt, ObscuredFloat, ObscuredBool, ObscuredString, ObscuredPrefs.
using System;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    // Each value is kept XORed with its own random key, in serialized fields, so JsonUtility writes and reads it back.
    static class Crypto
    {
        internal static int NewKey() => System.Random.Shared.Next(1, int.MaxValue);
        internal static byte[] Xor(byte[] data, string key)
        {
            var k = Encoding.UTF8.GetBytes(key);
            for (int i = 0; i < data.Length; i++) data[i] ^= k[i % k.Length];
            return data;
        }
    }

    [Serializable]
    public struct ObscuredInt : IEquatable<ObscuredInt>
    {
        [SerializeField] int currentCryptoKey;
        [SerializeField] int hiddenValue;

        ObscuredInt(int value) { currentCryptoKey = Crypto.NewKey(); hiddenValue = value ^ currentCryptoKey; }
        int Value => hiddenValue ^ currentCryptoKey;

        public static implicit operator ObscuredInt(int value) => new ObscuredInt(value);
        public static implicit operator int(ObscuredInt value) => value.Value;
        public static ObscuredInt operator ++(ObscuredInt v) => new ObscuredInt(v.Value + 1);
        public static ObscuredInt operator --(ObscuredInt v) => new ObscuredInt(v.Value - 1);
        public bool Equals(ObscuredInt other) => Value == other.Value;
        public override bool Equals(object obj) => obj is ObscuredInt o ? Equals(o) : obj is int i && Value == i;
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value.ToString();
    }

    [Serializable]
    public struct ObscuredFloat : IEquatable<ObscuredFloat>
    {
        [SerializeField] int currentCryptoKey;
        [SerializeField] int hiddenValue;

        ObscuredFloat(float value) { currentCryptoKey = Crypto.NewKey(); hiddenValue = BitConverter.SingleToInt32Bits(value) ^ currentCryptoKey; }
        float Value => BitConverter.Int32BitsToSingle(hiddenValue ^ currentCryptoKey);

        public static implicit operator ObscuredFloat(float value) => new ObscuredFloat(value);
        public static implicit operator float(ObscuredFloat value) => value.Value;
        public bool Equals(ObscuredFloat other) => Value.Equals(other.Value);
        public override bool Equals(object obj) => obj is ObscuredFloat o ? Equals(o) : obj is float f && Value.Equals(f);
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value.ToString();
    }

    [Serializable]
    public struct ObscuredBool : IEquatable<ObscuredBool>
    {
        [SerializeField] int currentCryptoKey;
        [SerializeField] int hiddenValue;

        ObscuredBool(bool value) { currentCryptoKey = Crypto.NewKey(); hiddenValue = (value ? 1 : 0) ^ currentCryptoKey; }
        bool Value => (hiddenValue ^ currentCryptoKey) != 0;

        public static implicit operator ObscuredBool(bool value) => new ObscuredBool(value);
        public static implicit operator bool(ObscuredBool value) => value.Value;
        public bool Equals(ObscuredBool other) => Value == other.Value;
        public override bool Equals(object obj) => obj is ObscuredBool o ? Equals(o) : obj is bool b && Value == b;
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value.ToString();
    }

    // A class, as in the real library: null converts to a null ObscuredString and back; comparisons go through string.
    [Serializable]
    public sealed class ObscuredString : IEquatable<ObscuredString>
    {
        [SerializeField] string currentCryptoKey;
        [SerializeField] string hiddenValue;

        public ObscuredString() : this("") { }
        ObscuredString(string value)
        {
            currentCryptoKey = Crypto.NewKey().ToString("x");
            hiddenValue = Convert.ToBase64String(Crypto.Xor(Encoding.UTF8.GetBytes(value), currentCryptoKey));
        }
        string Value => string.IsNullOrEmpty(hiddenValue) ? "" : Encoding.UTF8.GetString(Crypto.Xor(Convert.FromBase64String(hiddenValue), currentCryptoKey));

        public static implicit operator ObscuredString(string value) => value == null ? null : new ObscuredString(value);
        public static implicit operator string(ObscuredString value) => value?.Value;
        public bool Equals(ObscuredString other) => other is not null && Value == other.Value;
        public override bool Equals(object obj) => obj is ObscuredString o ? Equals(o) : obj is string s && Value == s;
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value;
    }

    // Strings kept in PlayerPrefs under their key, XORed with the crypto key and the key name, as base64.
    public static class ObscuredPrefs
    {
        const string CryptoKey = "e806f6";

        public static bool HasKey(string key) => PlayerPrefs.HasKey(key);
        public static void SetString(string key, string value) =>
            PlayerPrefs.SetString(key, Convert.ToBase64String(Crypto.Xor(Encoding.UTF8.GetBytes(value), CryptoKey + key)));
        public static string GetString(string key, string defaultValue = "") =>
            HasKey(key) ? Encoding.UTF8.GetString(Crypto.Xor(Convert.FromBase64String(PlayerPrefs.GetString(key)), CryptoKey + key)) : defaultValue;
        public static void DeleteAll() => PlayerPrefs.DeleteAll();
    }
}
