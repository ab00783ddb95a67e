/*
 * Tests Helpers on its own: the SHA-256 of a file as uppercase hex, and BuildUrl's escaping, pair
 * order and handling of null or empty pairs.
 */
namespace NordaDor.Tests
{
    public class HelpersTests
    {
        [Fact]
        public async Task ComputeSha256HexAsyncGivesTheUppercaseHexOfTheFile()
        {
            var file = Path.GetTempFileName();
            await File.WriteAllTextAsync(file, "abc");

            var hash = await Helpers.ComputeSha256HexAsync(file, CancellationToken.None);
            File.Delete(file);

            // The expected value is the digest of the three bytes written above, as uppercase hex.
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", hash);
        }

        [Fact]
        public void BuildUrlEscapesPairsInOrderAfterOneQuestionMark()
        {
            // The space becomes %20, & becomes %26 and / becomes %2F. Pairs are joined by & after
            // a single ? in the order given.
            var url = Helpers.BuildUrl("/upload", new[] { ("a b", "x&y"), ("path", "dir/f.bin") });

            Assert.Equal("/upload?a%20b=x%26y&path=dir%2Ff.bin", url);
        }

        [Fact]
        public void BuildUrlReturnsThePathAloneWithoutPairs()
        {
            Assert.Equal("/upload", Helpers.BuildUrl("/upload", null));
            Assert.Equal("/upload", Helpers.BuildUrl("/upload", Array.Empty<(string, string)>()));
        }
    }
}
