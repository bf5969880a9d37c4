// Stands in for the anti-cheat library's obscured value types (CodeStage.AntiCheat.ObscuredTypes): each holds its
// value as it is, with the conversions the scripts use.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>
    /// The toolkit's ObscuredInt also keeps a hidden copy and reports tampering to its cheat
    /// detector when read; this one checks nothing.
    /// </summary>
    public struct ObscuredInt
    {
        int value;

        public static implicit operator ObscuredInt(int value) => new ObscuredInt { value = value };
        public static implicit operator int(ObscuredInt obscured) => obscured.value;
        public override string ToString() => value.ToString();
    }

    public struct ObscuredFloat
    {
        float value;

        public static implicit operator ObscuredFloat(float value) => new ObscuredFloat { value = value };
        public static implicit operator float(ObscuredFloat obscured) => obscured.value;
        public override string ToString() => value.ToString();
        public string ToString(string format) => value.ToString(format);
    }

    public struct ObscuredBool
    {
        bool value;

        public static implicit operator ObscuredBool(bool value) => new ObscuredBool { value = value };
        public static implicit operator bool(ObscuredBool obscured) => obscured.value;
    }

    public sealed class ObscuredString
    {
        readonly string value;

        ObscuredString(string value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredString(string value) => value == null ? null : new ObscuredString(value);
        public static implicit operator string(ObscuredString obscured) => obscured?.value;
        public override string ToString() => value;
    }
}
