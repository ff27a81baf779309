/// <summary>
/// Tags each ConfigNode with one of the six JSON value kinds.
/// </summary>
public enum JsonKind
{
    Object,
    Array,
    String,
    Number,
    Boolean,
    Null
}
