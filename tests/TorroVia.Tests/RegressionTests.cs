/*
 * Tests several Core helpers for exact behaviour: EncodingHelper's byte-order-mark detection,
 * JsonHelper's dotted paths with [key=value] filters, a settings write whose path cannot be
 * reached, SettingType's bool classification, and the anonymised Firefox user agent.
 */
using System.IO;
using System.Linq;
using System.Text;
using TorroVia.Core.Enums;
using TorroVia.Core.Helpers;
using Xunit;

namespace TorroVia.Tests
{
    public class RegressionTests
    {
        [Fact]
        public void A_file_without_byte_order_mark_is_read_as_utf8_so_its_text_is_written_back_unchanged()
        {
            var path = Path.GetTempFileName();
            // Written without a byte order mark. Read back as UTF-8, the non-ASCII letter
            // round-trips unchanged.
            File.WriteAllText(path, "{\"n\":\"Jürgen\"}", new UTF8Encoding(false));

            var encoding = EncodingHelper.GetEncoding(path);

            Assert.Equal("{\"n\":\"Jürgen\"}", encoding.GetString(encoding.GetBytes(File.ReadAllText(path))));
            File.Delete(path);
        }

        [Fact]
        public void A_file_with_the_big_endian_utf32_byte_order_mark_is_read_as_big_endian_utf32()
        {
            var path = Path.GetTempFileName();
            var bytes = new UTF32Encoding(true, true).GetBytes("{}");
            // GetBytes never emits a preamble, so the big-endian UTF-32 mark 00 00 FE FF is
            // prepended by hand.
            File.WriteAllBytes(path, new byte[] { 0, 0, 0xfe, 0xff }.Concat(bytes).ToArray());

            Assert.Equal("{}", EncodingHelper.GetEncoding(path).GetString(bytes));
            File.Delete(path);
        }

        [Theory]
        [InlineData("a.list[name=zzz].v")]
        [InlineData("a.nolist[name=x].v")]
        [InlineData("a.tags[=zzz].v")]
        [InlineData("a.notags[=x].v")]
        public void A_search_that_matches_nothing_gives_no_value(string path)
        {
            // list and tags exist but hold no element matching zzz, and nolist and notags do not
            // exist. All four paths must give null.
            const string json = "{\"a\":{\"list\":[{\"name\":\"x\"}],\"tags\":[\"x\"],\"v\":99}}";

            Assert.Null(JsonHelper.GetValuefromJson<int>(json, path));
        }

        [Theory]
        [InlineData("a.list[id=x].v", 2)]
        [InlineData("a.obj[id=x].v", null)]
        public void A_search_passes_over_fields_that_hold_numbers(string path, int? expected)
        {
            // In list, the first element's id is the number 1 and is passed over, while the second
            // element matches id "x" and gives v = 2. obj is an object whose id is a number, so
            // nothing matches.
            const string json = "{\"a\":{\"list\":[{\"id\":1,\"v\":1},{\"id\":\"x\",\"v\":2}],\"obj\":{\"id\":5,\"v\":3}}}";

            Assert.Equal(expected, JsonHelper.GetValuefromJson<int>(json, path));
        }

        [Fact]
        public void A_setting_whose_path_cannot_be_reached_is_not_written()
        {
            using var data = new ChromeUserData();
            var preferences = data.CreateBrowser().GetAllProfileSettingFiles().First();
            var before = File.ReadAllText(preferences.FullPath);

            // No extension matches id zzz, so the write returns false and the file stays byte for
            // byte the same.
            Assert.False(preferences.WriteBoolSetting("extensions.list[id=zzz].enabled", true));
            Assert.Equal(before, File.ReadAllText(preferences.FullPath));
        }

        [Fact]
        public void Tracking_prevention_and_webrtc_ip_handling_are_not_bool_settings()
        {
            Assert.False(SettingType.TrackingPrevention.IsBoolSetting());
            Assert.False(SettingType.WebRtcIpHandling.IsBoolSetting());
        }

        [Fact]
        public void The_firefox_user_agent_separates_the_system_from_the_revision()
        {
            // For version 115.0.2, only 115.0 appears after rv: and Firefox/. The trailing space
            // means more text follows.
            Assert.Matches(@"^Mozilla/5\.0 \(Windows NT \d+\.\d+; rv:115\.0\) Gecko/20100101 Firefox/115\.0 ",
                UserAgentHelper.GetFireFoxAnonymizedString("115.0.2"));
        }
    }
}
