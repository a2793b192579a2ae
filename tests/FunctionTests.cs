/*
 * Checks two formatting helpers of function: a date is cut to the minute and unparsable text gives
 * an empty result, and a money amount gets comma thousand separators while unparsable text comes
 * back unchanged.
 */
using auction_forest_desktop.Function;
using Xunit;

namespace tests
{
    public class FunctionTests
    {
        [Fact]
        public void Date_is_shown_to_the_minute_and_bad_input_gives_nothing()
        {
            Assert.Equal("2026-03-05 07:08", function.get_date_YYYYMMDD_time("2026-03-05 07:08:09"));
            Assert.Equal("", function.get_date_YYYYMMDD_time("not a date"));
        }

        [Fact]
        public void Money_gets_thousand_separators_and_bad_input_stays_as_it_is()
        {
            Assert.Equal("1,200,001", function.string_to_moneyTXT("1200001"));
            Assert.Equal("abc", function.string_to_moneyTXT("abc"));
        }
    }
}
