/*
 * Writes one value through each PP wrapper, reloads PlayerPrefs, then reads every value back
 * through fresh wrappers under the same keys.
 */
using CalsaLio.Utils.PlayerPrefs;
using Xunit;

namespace Game.Tests.Base
{
    public class PlayerPrefsTests : AppTests
    {
        [Fact]
        public void Values_kept_through_PP_types_survive_a_prefs_reload()
        {
            new IntPP("int", 0).Value = 42;
            new BoolPP("bool").Value = true;
            // Five billion is beyond the int range, so this checks that LongPP keeps the full
            // 64-bit value.
            new LongPP("long").Value = 5000000000L;
            new StringPP("string").Value = "word";
            var list = new StringArrayPP("list", ',');
            list.Add("a");
            list.AddUnique("b");

            UnityEngine.PlayerPrefs.Reload();

            Assert.Equal(42, (int)new IntPP("int", 0));
            Assert.True(new BoolPP("bool"));
            Assert.Equal(5000000000L, new LongPP("long").Value);
            Assert.Equal("word", new StringPP("string").Value);
            // The list, split on commas, comes back with both entries in the order they were
            // added.
            Assert.Equal(new[] { "a", "b" }, new StringArrayPP("list", ',').Value);
        }
    }
}
