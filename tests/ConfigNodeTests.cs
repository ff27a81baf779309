/*
 * Checks ConfigNode's typed readers against one fixed tree: an object root with a child of every
 * kind, and a nested object that is both a child and an array item. Values, defaults and
 * exceptions are checked for lookups by name and by index. Failure messages are matched by string
 * table id.
 */
using System;
using System.Collections.Generic;

namespace Tests
{
    using Xunit;

    public class ConfigNodeTests
    {
        private static readonly ConfigNode Null = new ConfigNode(JsonKind.Null, null);
        private static readonly ConfigNode Inner = new ConfigNode(JsonKind.Object, new Dictionary<string, ConfigNode> { { "port", Num(80) }, { "host", Str("localhost") } });
        /// <summary>
        /// Index map used below: 0 string, 1 number 2.5, 2 boolean 1f, 3 the shared Inner object, 4
        /// empty array, 5 null.
        /// </summary>
        private static readonly ConfigNode Items = new ConfigNode(JsonKind.Array, new List<ConfigNode> { Str("a"), Num(2.5f), new ConfigNode(JsonKind.Boolean, 1f), Inner, new ConfigNode(JsonKind.Array, new List<ConfigNode>()), Null });
        private static readonly ConfigNode Root = new ConfigNode(JsonKind.Object, new Dictionary<string, ConfigNode>
        {
            { "name", Str("main") }, { "scale", Num(2.5f) }, { "count", Num(3) }, { "on", new ConfigNode(JsonKind.Boolean, 1f) },
            { "none", Null }, { "server", Inner }, { "items", Items }
        });

        private static ConfigNode Num(float v)                                   { return new ConfigNode(JsonKind.Number, v); }
        private static ConfigNode Str(string v)                                  { return new ConfigNode(JsonKind.String, v); }
        /// <summary>
        /// Requires an InvalidOperationException from the action and compares its message with the
        /// table entry for the id.
        /// </summary>
        private static void FailsWith(int id, Action read)                       { Assert.Equal(Strings.Decrypt(id), Assert.Throws<InvalidOperationException>(read).Message); }

        [Fact]
        public void ReadsObjectChildrenByName()
        {
            Assert.Same(Inner, Root.GetChild("server"));
            Assert.Null(Root.GetChild("missing"));
            Assert.Equal("main", Root.GetString("name"));
            Assert.Equal(2.5f, Root.GetFloat("scale", 0f));
            // The default applies only to an absent key; a present null child fails instead.
            Assert.Equal(7f, Root.GetFloat("missing", 7f));
            Assert.Equal(3, Root.GetInt("count", 0));
            Assert.Equal(7, Root.GetInt("missing", 7));
            Assert.True(Root.GetBool("on", false));
            Assert.True(Root.GetBool("missing", true));
            Assert.Equal(2.5f, Root.RequireFloat("scale"));
            Assert.Equal(3, Root.RequireInt("count"));
            Assert.True(Root.RequireBool("on"));
            Assert.Equal("localhost", Root.GetDictionary("server")["host"].AsString());
            Assert.Equal(6, Root.GetList("items").Count);
            Assert.True(Root.IsChildNull("none"));
        }

        [Fact]
        public void ReadsArrayItemsByIndex()
        {
            Assert.Same(Inner, Items.GetItem(3));
            Assert.Equal("a", Items.ItemAsString(0));
            Assert.Equal(2.5f, Items.ItemAsFloat(1));
            // 2.5 read as an int gives 2.
            Assert.Equal(2, Items.ItemAsInt(1));
            Assert.True(Items.ItemAsBool(2));
            Assert.Equal(80, Items.ItemAsDictionary(3)["port"].AsInt());
            Assert.Empty(Items.ItemAsList(4));
            Assert.True(Items.ItemIsNull(5));
        }

        [Fact]
        public void GetterOnTheWrongKindFailsWithThatKindsMessage()
        {
            FailsWith(-1814395899, () => Items.GetChild("a"));
            FailsWith(-1814395816, () => Root.GetItem(0));
            FailsWith(-1814395780, () => Root.GetString("count"));
            FailsWith(-1814394989, () => Root.GetInt("name", 0));
            FailsWith(-1814394954, () => Root.RequireBool("count"));
        }

        [Fact]
        public void MissingKeyAndNullKeyAreTold()
        {
            // This uses the same id as GetInt on a string child, so a null child counts as the
            // wrong kind for number reads, not as missing.
            FailsWith(-1814394989, () => Root.GetFloat("none", 1f));
            // A missing key under a Require reader ends in a NullReferenceException, not the kind
            // message.
            Assert.Throws<NullReferenceException>(() => Root.RequireInt("missing"));
            Assert.False(Root.IsChildNull("missing"));
            // Items has six entries, so index 6 is one past the end.
            Assert.Throws<ArgumentOutOfRangeException>(() => Items.GetItem(6));
        }

        [Fact]
        public void NumbersTruncateTowardZeroAndBooleansReadTheirFloat()
        {
            // Truncation toward zero: -2.9 gives -2, not the -3 that flooring would give.
            Assert.Equal(2, Num(2.9f).AsInt());
            Assert.Equal(-2, Num(-2.9f).AsInt());
            // AsBool reads the float payload, so a node holding a boxed true instead of 1f reads
            // as false.
            Assert.False(new ConfigNode(JsonKind.Boolean, (object)true).AsBool());
        }
    }
}
