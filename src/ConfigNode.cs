/*
 * Holds one parsed JSON value tagged with its JsonKind. Object and array nodes keep a Dictionary
 * or List of child nodes in `value`, string nodes keep the string there, and numbers and booleans
 * live in `valueFloat`. Name-based getters on an object node look up a child and convert it, while
 * index-based getters do the same for array items. Every typed accessor first asserts the node's
 * kind.
 */
using System;
using System.Collections.Generic;

public sealed class ConfigNode
{
    public readonly JsonKind Kind;
    private      object   value;
    /// <summary>
    /// Numbers and booleans share this field. A Boolean node reads true only when this is above
    /// zero, so it must be built with the float constructor, for example 1 for true.
    /// </summary>
    private      float    valueFloat;

    public ConfigNode(JsonKind t, object v)
    {
        Kind = t;
        value = v;
    }
    /// <summary>
    /// Leaves `value` null, so only Number and Boolean nodes should come from this overload. A node
    /// built with the object overload keeps `valueFloat` at 0, which reads as false.
    /// </summary>
    public ConfigNode(JsonKind t, float v)
    {
        Kind = t;
        valueFloat = v;
    }

    //================================
    // Object getters

    public Dictionary<string, ConfigNode> AsDictionary()                          { Assert.Require(Kind == JsonKind.Object, Strings.Decrypt(-1814395899)); return value as Dictionary<string, ConfigNode>; }
    /// <summary>
    /// Returns null only when the key is absent. A key present with a JSON null value returns a
    /// Null-kind node instead, which is why IsChildNull exists.
    /// </summary>
    public ConfigNode GetChild(string name)                                       { Assert.Require(Kind == JsonKind.Object, Strings.Decrypt(-1814395899)); ConfigNode result; if((value as Dictionary<string, ConfigNode>).TryGetValue(name, out result)) return result; return null; }
    public Dictionary<string, ConfigNode> GetDictionary(string name)              { ConfigNode j = GetChild(name); if(j != null) return j.AsDictionary(); return null; }
    public List<ConfigNode> GetList(string name)                                  { ConfigNode j = GetChild(name); if(j != null) return j.AsList(); return null; }
    public string GetString(string name)                                          { ConfigNode j = GetChild(name); if(j != null) return j.AsString(); return null; }
    /// <summary>
    /// The fallback covers only a missing key. A child holding JSON null, or a child of any other
    /// non-number kind, reaches the Number assertion in AsFloat.
    /// </summary>
    public float GetFloat(string name, float replacementIfNull)                   { ConfigNode j = GetChild(name); if(j != null) return j.AsFloat(); return replacementIfNull; }
    /// <summary>
    /// Has no fallback, so a missing key makes GetChild return null and the AsFloat call then
    /// throws NullReferenceException.
    /// </summary>
    public float RequireFloat(string name)                                        { return GetChild(name).AsFloat(); }
    public int GetInt(string name, int replacementIfNull)                         { ConfigNode j = GetChild(name); if(j != null) return j.AsInt(); return replacementIfNull; }
    public int RequireInt(string name)                                            { return GetChild(name).AsInt(); }
    public bool GetBool(string name, bool replacementIfNull)                      { ConfigNode j = GetChild(name); if(j != null) return j.AsBool(); return replacementIfNull; }
    public bool RequireBool(string name)                                          { return GetChild(name).AsBool(); }
    /// <summary>
    /// Returns false for a missing key and true only for a present child of Null kind.
    /// </summary>
    public bool IsChildNull(string name)                                          { ConfigNode j = GetChild(name); return j != null && j.IsNull(); }

    //================================
    // Array getters

    public List<ConfigNode> AsList()                                              { Assert.Require(Kind == JsonKind.Array, Strings.Decrypt(-1814395816)); return value as List<ConfigNode>; }
    /// <summary>
    /// An index outside the list's range throws from the List indexer after the kind check passes.
    /// </summary>
    public ConfigNode GetItem(int index)                                          { Assert.Require(Kind == JsonKind.Array, Strings.Decrypt(-1814395816)); return (value as List<ConfigNode>)[index]; }
    public Dictionary<string, ConfigNode> ItemAsDictionary(int index)             { return GetItem(index).AsDictionary(); }
    public List<ConfigNode> ItemAsList(int index)                                 { return GetItem(index).AsList(); }
    public string ItemAsString(int index)                                         { return GetItem(index).AsString(); }
    public float ItemAsFloat(int index)                                           { return GetItem(index).AsFloat(); }
    public int ItemAsInt(int index)                                               { return GetItem(index).AsInt(); }
    public bool ItemAsBool(int index)                                             { return GetItem(index).AsBool(); }
    public bool ItemIsNull(int index)                                             { return GetItem(index).IsNull(); }

    //================================
    // Values

    public string       AsString()                                                { Assert.Require(Kind == JsonKind.String, Strings.Decrypt(-1814395780));  return value as string;  }
    public float        AsFloat()                                                 { Assert.Require(Kind == JsonKind.Number, Strings.Decrypt(-1814394989));  return valueFloat;       }
    /// <summary>
    /// The cast truncates toward zero, so 2.9 gives 2 and -2.9 gives -2. Whole numbers above 2^24
    /// may already be rounded in the float, for example 16777217 is stored as 16777216.
    /// </summary>
    public int          AsInt()                                                   { Assert.Require(Kind == JsonKind.Number, Strings.Decrypt(-1814394989));  return (int)valueFloat;  }
    public bool         AsBool()                                                  { Assert.Require(Kind == JsonKind.Boolean, Strings.Decrypt(-1814394954)); return valueFloat > 0.0f; }

    /// <summary>
    /// Skips the kind assertion, so it is safe to call on a node of any kind.
    /// </summary>
    public bool         IsNull()                                                  { return Kind == JsonKind.Null;                                                                    }
}
