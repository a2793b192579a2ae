/*
 * xUnit tests that open Auction windows for auctions "1" to "4" and "99" through Ui, against the
 * one Server shared by the "window" collection, and check what the windows show and send. Each
 * test opens its windows with Ui.Open, waits with Ui.WaitFor until the asynchronously filled
 * labels or lists reach a state, then reads them with Ui.Text, Ui.Find or Ui.Run, since controls
 * may only be touched on the UI thread. Ui.Close posts the close and confirms the "Мэдээлэх" box
 * that closing raises. Tests that stop the server start it again before closing their last window,
 * because every test of the collection uses the same server process. Offers posted with
 * server.Offer stay on the server for the tests that run after them.
 */
using auction_forest_desktop.Function;
using auction_forest_desktop.Moduls;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace tests
{
    /// <summary>
    /// Tests of one xUnit collection run one after another, and its fixture Server is built once
    /// and handed to this constructor for each test.
    /// </summary>
    [Collection("window")]
    public class AuctionWindowTests
    {
        private readonly Server server;

        public AuctionWindowTests(Server server)
        {
            this.server = server;
        }

        [Fact]
        public void Details_fill_the_labels()
        {
            // The arguments are the auction id, the organization id and the user id; "11" and
            // "101" are the user this client acts as.
            var form = Ui.Open("1", "11", "101");
            // The labels are filled after the window shows, so one of them is awaited before the
            // others are read at once.
            Ui.WaitFor(() => Ui.Text(form, "orginal_price") == "1,000,000");
            // The caption joins the two title strings that Ui.Open passes, "Дуудлага" and "Бүлэг",
            // as "Дуудлага (Бүлэг)".
            Assert.Equal("Дуудлага (Бүлэг)", Ui.Run(() => form.Text));
            Assert.Equal("1,000,000", Ui.Text(form, "stock_price"));
            Assert.Equal("5%", Ui.Text(form, "up_price_percent"));
            Assert.Equal("60 минут", Ui.Text(form, "live_time"));
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d$", Ui.Text(form, "auction_open_date"));
            Ui.Close(form);
        }

        [Fact]
        public void Unknown_auction_or_no_server_tells_to_check_the_connection()
        {
            // An auction id the server does not know raises a warning box captioned "Анхаар",
            // which must be answered before the test goes on.
            var form = Ui.Open("99", "11", "101");
            Ui.Answer("Анхаар", "OK");
            // The label still shows the text it was created with, so nothing from the details was
            // written into it.
            Assert.Equal("labelControl18", Ui.Text(form, "orginal_price"));
            Ui.Close(form);

            // With the server process killed, opening a window raises the same warning, and the
            // server is started again so that later tests find it.
            server.Stop();
            form = Ui.Open("1", "11", "101");
            Ui.Answer("Анхаар", "OK");
            Ui.Close(form);
            server.Start();
        }

        [Fact]
        public void Live_ticks_fill_both_lists_and_the_bounds_and_open_sending()
        {
            // An offer from another organization and user is posted first, so the offer list has
            // at least one entry when the window opens.
            server.Offer("1", "12", "102", "1000001");
            var form = Ui.Open("1", "11", "101");
            var offers = Ui.Find<ListBoxControl>(form, "price_offer_listbox");
            Ui.WaitFor(() => Ui.Run(() => offers.Items.Count) > 0 && Ui.Run(() => form.send_money_btn.Enabled));
            // The request list holds one entry for each organization that takes part in auction 1;
            // the seed gives two.
            Assert.Equal(2, Ui.Run(() => Ui.Find<ListBoxControl>(form, "auction_request_org_listbox").Items.Count));
            Assert.Equal("ДУУДЛАГА ХУДАЛДАА НЭЭГДСЭН", Ui.Text(form, "auction_status"));
            Assert.Equal("ҮНЭ ИЛГЭЭХ", Ui.Run(() => form.send_money_btn.Text));
            Assert.StartsWith("БАГА ДҮН: ", Ui.Text(form, "lower_boundTXT"));
            Assert.StartsWith("ДЭЭД ДҮН: ", Ui.Text(form, "upper_boundTXT"));
            Assert.Matches(@"^\d\d:\d\d$", Ui.Text(form, "time_counter"));

            // A second window on another auction keeps its own bounds, and so does the first.
            var other = Ui.Open("2", "11", "101");
            Ui.WaitFor(() => Ui.Text(other, "lower_boundTXT") != "");
            string lower = Ui.Text(form, "lower_boundTXT");
            // The first window's lower bound becomes a new offer once its label prefix and commas
            // are removed: "БАГА ДҮН: 1,050,001" would be sent as "1050001".
            server.Offer("1", "12", "102", lower.Replace("БАГА ДҮН: ", "").Replace(",", ""));
            Ui.WaitFor(() => Ui.Text(form, "lower_boundTXT") != lower);
            // The two spreads differ between auctions 1 and 2, so a window that took over the
            // other auction's bounds would fail one of these checks.
            Assert.Equal(49998, Bound(form, "upper_boundTXT") - Bound(form, "lower_boundTXT"));
            Assert.Equal(198, Bound(other, "upper_boundTXT") - Bound(other, "lower_boundTXT"));
            Ui.Close(other);
            Ui.Close(form);
        }

        /// <summary>
        /// Takes the part after the colon, for example " 1,100,000", which NumberStyles.Number
        /// parses with its leading space and comma separators to 1100000.
        /// </summary>
        private static decimal Bound(Auction form, string name) =>
            decimal.Parse(Ui.Text(form, name).Split(':')[1], NumberStyles.Number, CultureInfo.InvariantCulture);

        [Fact]
        public void An_offer_at_the_lower_bound_is_accepted_and_one_under_it_refused()
        {
            var form = Ui.Open("1", "11", "101");
            Ui.WaitFor(() => Ui.Run(() => form.send_money_btn.Enabled) && Ui.Text(form, "lower_boundTXT") != "");
            string lower = Ui.Text(form, "lower_boundTXT").Replace("БАГА ДҮН: ", "");
            var message = Ui.Find<LabelControl>(form, "messageTXT");

            // Setting the text goes through Ui.Run because the harness makes a control touched
            // from another thread throw.
            Ui.Run(() => Ui.Find<TextEdit>(form, "call_price").Text = lower);
            // Post returns at once, so the test thread can keep polling while the click handler
            // and any box it opens run on the UI thread.
            Ui.Post(() => form.send_money_btn.PerformClick());
            Ui.WaitFor(() => Ui.Run(() => message.Text) == "Үнийн санал амжилттай илгээгдлээ.");
            // A successful send colors the message with this teal, while the refusal further down
            // uses a red.
            Assert.Equal(Color.FromArgb(27, 197, 189), Ui.Run(() => message.ForeColor));
            var offers = Ui.Find<ListBoxControl>(form, "price_offer_listbox");
            // The newest offer sits at index 0, and its price is compared in the same
            // comma-grouped text that the lower-bound label shows.
            Ui.WaitFor(() => Ui.Run(() => offers.Items.Count > 0 && ((Auction.price_offer)offers.Items[0]).price == lower));

            Ui.WaitFor(() => Ui.Run(() => form.send_money_btn.Enabled));
            // 1000 lies far below the 1,000,000 starting price of auction 1, so it is under any
            // lower bound the window can show.
            Ui.Run(() => Ui.Find<TextEdit>(form, "call_price").Text = "1000");
            Ui.Post(() => form.send_money_btn.PerformClick());
            Ui.WaitFor(() => Ui.Run(() => message.Text) == "Үнийн санал БАГА ДҮН-ээс бага байна.");
            Assert.Equal(Color.FromArgb(238, 45, 65), Ui.Run(() => message.ForeColor));
            Ui.Close(form);
        }

        [Fact]
        public void Before_the_opening_and_when_cancelled_sending_stays_off()
        {
            // The seed has auction 3 still taking materials before its opening and auction 4
            // cancelled.
            var waiting = Ui.Open("3", "11", "101");
            var cancelled = Ui.Open("4", "11", "101");
            Ui.WaitFor(() => Ui.Text(waiting, "auction_status") == "МАТЕРИАЛ ХҮЛЭЭН АВЧ БАЙГАА");
            // The pattern accepts only remaining times from 00:50:00 to 00:59:59.
            Ui.WaitFor(() => Regex.IsMatch(Ui.Text(waiting, "remaining_time"), @"^00:5\d:\d\d$"));
            Ui.WaitFor(() => Ui.Text(cancelled, "auction_status") == "ДУУДЛАГА ХУДАЛДАА ЦУЦЛАСАН");
            Assert.False(Ui.Run(() => waiting.send_money_btn.Enabled));
            Assert.False(Ui.Run(() => cancelled.send_money_btn.Enabled));
            Ui.Close(waiting);
            Ui.Close(cancelled);
        }

        [Fact]
        public void Network_speed_is_shown_every_second()
        {
            var form = Ui.Open("1", "11", "101");
            // The decimal mark may be a point or a comma, as the current culture formats it.
            Ui.WaitFor(() => Regex.IsMatch(Ui.Text(form, "DownloadTXT"), @"^Down: \d+[.,]\d\d KB/s \| Up: \d+[.,]\d\d KB/s$"));
            Ui.Close(form);
        }

        [Fact]
        public void Without_the_server_sending_fails_closing_frees_the_window_and_after_its_restart_the_window_joins_again_once()
        {
            var form = Ui.Open("1", "11", "101");
            var other = Ui.Open("2", "11", "101");
            Ui.WaitFor(() => Ui.Run(() => form.send_money_btn.Enabled && other.send_money_btn.Enabled));
            // function.count_dialog counts the open auction windows: Ui.Open raises it, and
            // closing a window is expected to lower it by one.
            int open = function.count_dialog;
            server.Stop();
            // With the server killed, a send from the second window must fail and show the
            // connection error.
            Ui.Post(() => other.send_money_btn.PerformClick());
            Ui.WaitFor(() => Ui.Text(other, "messageTXT") == "Холболтын алдаа");
            Ui.Close(other);
            Ui.WaitFor(() => function.count_dialog == open - 1);

            // The window finds its connection lost (sending goes off) and then fails to connect for a while.
            Ui.WaitFor(() => !Ui.Run(() => form.send_money_btn.Enabled), 90);
            // The server stays down 10 more seconds, so the window's reconnect attempts fail for a
            // while before it succeeds.
            Thread.Sleep(10000);
            server.Start();
            Ui.WaitFor(() => Ui.Run(() => form.send_money_btn.Enabled), 30);
            // Server.Start gives Lines a fresh queue, so only joins after the restart count; six
            // more seconds let any second join show up before exactly one is required.
            Thread.Sleep(6000);
            Assert.Single(server.Lines, l => l.StartsWith("JoinAuction 1 "));
            Ui.Close(form);
        }

        [Fact]
        public void Closing_asks_first_and_then_leaves_the_auction()
        {
            Auction form = null;
            // NextJoin returns the connection id from the server's "JoinAuction 1 <id>" line of
            // the window opened inside the callback.
            string id = server.NextJoin("1", () => form = Ui.Open("1", "11", "101"));
            Ui.WaitFor(() => Ui.Run(() => form.send_money_btn.Enabled));
            int open = function.count_dialog;

            Ui.Post(() => form.Close());
            // Answering Cancel in the confirmation must leave the window open.
            Ui.Answer("Мэдээлэх", "Cancel");
            Assert.True(Ui.Run(() => form.Visible));

            Ui.Close(form);
            // Leaving must be sent with the same connection id the join reported.
            Ui.WaitFor(() => server.Lines.Contains("LeaveAuction 1 " + id));
            Ui.WaitFor(() => function.count_dialog == open - 1);
            Assert.True(Ui.Run(() => form.IsDisposed));
        }
    

        [Fact]
        public void Offer_details_list_every_offer_highest_first()
        {
            // Three offers to auction 2 are posted in ascending order from the same organization
            // and user as the window.
            foreach (var price in new[] { "2001", "2150", "2300" }) server.Offer("2", "11", "101", price);
            var form = Ui.Open("2", "11", "101");
            // This button opens the dialog captioned "Үнийн санал дэлгэрэнгүй".
            Ui.Post(() => Ui.Find<SimpleButton>(form, "simpleButton1").PerformClick());
            Ui.WaitFor(() => Ui.Shown("Үнийн санал дэлгэрэнгүй") != null);
            var list = Ui.Find<ListBoxControl>(Ui.Shown("Үнийн санал дэлгэрэнгүй"), "price_offer_listbox");
            Ui.WaitFor(() => Ui.Run(() => list.Items.Count) == 3);
            // The prices come back comma-grouped and highest first, the reverse of the order in
            // which they were sent.
            Assert.Equal(new[] { "2,300", "2,150", "2,001" },
                Ui.Run(() => list.Items.Cast<object>().Select(i => TypeDescriptor.GetProperties(i)["price"].GetValue(i)).ToArray()));
            // Ui.Run takes a function with a result, so the lambda returns 0 after closing the
            // dialog.
            Ui.Run(() => { Ui.Shown("Үнийн санал дэлгэрэнгүй").Close(); return 0; });
            Ui.Close(form);
        }
    }
}
