/*
 * Shows one live auction in a window and lets the user send price offers for it. The constructor
 * starts a one-second network counter and calls auction_details, which loads the auction's fixed
 * data over HTTP. Only then does ConnectHub join the SignalR hub, passing the loaded open time,
 * status and live time to JoinAuction. From then on, server pushes go to ApplyTick on the UI
 * thread, which redraws status, offers and participants. ApplyTick also advances the msg_timer and
 * btn_timer counters, which send_money_btn_Click resets. Closing the form asks for confirmation,
 * then leaves the auction and stops the connection.
 */
using auction_forest_desktop.Function;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace auction_forest_desktop.Moduls
{
    /// <summary>
    /// The form keeps no polling loop of its own for auction data: apart from the one details
    /// request, every change on screen comes from hub ticks or from a bid response.
    /// </summary>
    public class Auction : DevExpress.XtraEditors.XtraForm
    {
        // ══════════════════════════════════════════════════════
        //  STATIC HttpClient — POST endpoints-д ашиглана
        // ══════════════════════════════════════════════════════
        private static readonly HttpClient _http = new HttpClient();

        // ══════════════════════════════════════════════════════
        //  HUB
        // ══════════════════════════════════════════════════════
        private HubConnection _hubConnection;
        /// <summary>
        /// Assigned on each call to ConnectHub. FormClosed only calls LeaveAuction when this is
        /// non-null and _hubConnected is true.
        /// </summary>
        private IHubProxy _hubProxy;
        /// <summary>
        /// Set true right after Start succeeds, before JoinAuction. The Closed handler uses it so
        /// that a close raised by a failed start does not add a second retry chain to the one in
        /// ConnectHub's catch.
        /// </summary>
        private bool _hubConnected = false;

        // ══════════════════════════════════════════════════════
        //  STATE
        // ══════════════════════════════════════════════════════
        private string auction_id;
        /// <summary>
        /// This field, server_auction_user_id and server_up_price_percent are sent back unchanged
        /// as form fields with each price offer.
        /// </summary>
        private string server_org_id;
        private string server_auction_user_id;
        private string server_up_price_percent;
        /// <summary>
        /// Holds the status code from the details request and is overwritten by each tick that
        /// carries one. It is empty until details arrive.
        /// </summary>
        private string server_status = "";
        private string server_open_time = "";
        private string server_live_time = "";

        /// <summary>
        /// Parsed once from the details. It is the base for the bound spread and the fallback for
        /// max_price_clc when a tick has no offers.
        /// </summary>
        private double orginal_price_clc = 0;
        /// <summary>
        /// Price of the first entry in the last offer list pushed by the hub, or orginal_price_clc
        /// when that list is empty.
        /// </summary>
        private double max_price_clc = 0;
        private double up_price_percent_clc = 0;

        /// <summary>
        /// WinForms timer, so Net_Speed_Timer_Tick runs on the UI thread and may set the label
        /// directly.
        /// </summary>
        private Timer net_speed_timer;

        // ══════════════════════════════════════════════════════
        //  CONSTRUCTOR
        // ══════════════════════════════════════════════════════
        public Auction(string request_id, string auction_id, string org_id, string auction_user_id, string auction_name, string auction_group_name)
        {
            // Designer setup must run first, because every following line writes to controls it
            // creates.
            InitializeComponent();
            // The button stays disabled until a tick with status "2" or "10" arrives while
            // btn_timer is at least 2.
            send_money_btn.Enabled = false;
            Text = auction_name + " (" + auction_group_name + ")";
            server_org_id = org_id;
            server_auction_user_id = auction_user_id;
            // Clears the designer's sample amounts. Nothing fills them in until the first tick
            // that carries price_offers calls UpdatePriceBounds.
            lower_boundTXT.Text = "";
            upper_boundTXT.Text = "";

            net_speed_timer = new Timer();
            net_speed_timer.Interval = 1000;
            net_speed_timer.Tick += Net_Speed_Timer_Tick;
            net_speed_timer.Start();

            // async void and not awaited, so the constructor returns and the form can show while
            // the request is still running.
            auction_details(auction_id);
        }

        // ══════════════════════════════════════════════════════
        //  AUCTION DETAILS — зөвхөн нэг удаа дуудагддаг (form үүсэх үед)
        // ══════════════════════════════════════════════════════
        private async void auction_details(string _auction_id)
        {
            try
            {
                // The same splash screen is closed on both the success path and the catch path.
                SplashScreenManager.ShowForm(typeof(Wait));
                auction_id = _auction_id;

                // The POST sends an empty JSON body. The auction id is carried only in the URL
                // path.
                var content = new StringContent("", Encoding.UTF8, "application/json");
                var resp = await _http.PostAsync(
                    function.API_url + "auction/auction_details/" + auction_id, content);
                // A non-success HTTP status throws here, so it reaches the same catch and message
                // as a network failure.
                resp.EnsureSuccessStatusCode();

                string json = await resp.Content.ReadAsStringAsync();
                // The response is a list of envelopes. Each envelope is checked separately, so a
                // list with several envelopes can show the warning more than once.
                var outputJson = JsonConvert.DeserializeObject<List<auction_details_JSON>>(json);

                foreach (auction_details_JSON check in outputJson)
                {
                    if (!check.response_status)
                    {
                        XtraMessageBox.Show("Интернэт холболтоо шалгана уу.", "Анхаар",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // If response_JSON holds several rows, the last row's values are the ones
                        // left in the labels and fields.
                        foreach (auction_details_class v in check.response_JSON)
                        {
                            // double.Parse uses the current culture and throws on null or
                            // malformed text. The catch below then closes the splash screen and asks
                            // to check the connection, and the form does not connect to the hub.
                            orginal_price_clc = double.Parse(v.orginal_price);
                            up_price_percent_clc = double.Parse(v.up_price_percent);

                            // Fills the labels for display. The raw strings kept below are the
                            // ones passed on to JoinAuction.
                            auction_open_date.Text = function.get_date_YYYYMMDD_time(v.auction_open_date);
                            up_price_percent.Text = v.up_price_percent + "%";
                            stock_price.Text = function.string_to_moneyTXT(v.stock_price);
                            orginal_price.Text = function.string_to_moneyTXT(v.orginal_price);
                            live_time.Text = v.live_time + " минут";
                            // get_status also sets the label colour as a side effect, before Text
                            // is assigned.
                            auction_status.Text = get_status(v.is_active);

                            server_status = v.is_active;
                            server_up_price_percent = v.up_price_percent;
                            server_open_time = v.auction_open_date;
                            server_live_time = v.live_time;
                        }
                    }
                }

                SplashScreenManager.CloseForm();
                // The hub is joined only after the details request, whether it succeeded or not.
                // An exception here skips the hub entirely, leaves the send button disabled and is
                // shown as the same message as a failed response.
                await ConnectHub();
            }
            catch (Exception ex)
            {
                SplashScreenManager.CloseForm();
                Debug.WriteLine("[auction_details] " + ex.Message);
                XtraMessageBox.Show("Интернэт холболтоо шалгана уу.", "Анхаар",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        // ══════════════════════════════════════════════════════
        //  HUB CONNECT
        // ══════════════════════════════════════════════════════
        private async Task ConnectHub()
        {
            try
            {
                // Each call builds a new connection and proxy. Both the Closed handler and the
                // catch below call ConnectHub again, so a lost connection is replaced rather than
                // restarted.
                _hubConnection = new HubConnection(function.API_url);
                // With the SignalR 2 client, proxies and their handlers must be set up before
                // Start, which is why these steps come first.
                _hubProxy = _hubConnection.CreateHubProxy("AuctionHub");

                // Tick callbacks arrive on a background thread.
                _hubProxy.On<TickData>("receiveTick", (data) =>
                {
                    if (IsDisposed) return;
                    // Invoke blocks the hub callback until ApplyTick has finished on the UI
                    // thread, so ticks are applied one at a time.
                    Invoke(new Action(() => ApplyTick(data)));
                });

                // When the connection drops, bidding is blocked at once and a new connection is
                // tried after 3 seconds. Each attempt builds a fresh HubConnection and
                // re-registers the handlers. A start that fails raises Closed too; the catch
                // below retries that one, so only a connection that was up is retried here.
                _hubConnection.Closed += async () =>
                {
                    if (!_hubConnected) return;
                    _hubConnected = false;
                    // The Closed handler is not guaranteed to run on the UI thread, so the
                    // button is set through BeginInvoke.
                    if (!IsDisposed) BeginInvoke(new Action(() => SetSendBtn(false)));
                    await Task.Delay(3000);
                    if (!IsDisposed) await ConnectHub();
                };

                // If Start throws, _hubConnected stays as it was and control goes to the catch
                // below.
                await _hubConnection.Start();
                _hubConnected = true;

                // Joins the server-side group for this auction using the values stored by
                // auction_details.
                await _hubProxy.Invoke("JoinAuction", auction_id, server_open_time, server_status, server_live_time);
            }
            catch (Exception ex)
            {
                Debug.WriteLine("[ConnectHub] " + ex.Message);
                // Waits 5 seconds after any failed connect or join, then tries again. The retries
                // have no upper limit and stop only once the form is disposed.
                await Task.Delay(5000);
                if (!IsDisposed) await ConnectHub();
            }
        }

        // ══════════════════════════════════════════════════════
        //  TICK ЭДЭЛБЭР — серверийн tick push-оор UI шинэчлэх
        // ══════════════════════════════════════════════════════
        private void ApplyTick(TickData data)
        {
            // ── Статус & хугацаа ──
            if (data.server_status != null)
            {
                // Stored even for codes not covered by the switch. For such codes the labels and
                // button are left as they were.
                server_status = data.server_status;
                switch (data.server_status)
                {
                    // In this state and in "3" and "4" the counter is reset to 00:00 and bidding
                    // is turned off whatever btn_timer holds.
                    case "1":
                        // Материал хүлээж буй
                        auction_status.ForeColor = Color.FromArgb(255, 193, 7);
                        auction_status.Text = "МАТЕРИАЛ ХҮЛЭЭН АВЧ БАЙГАА";
                        remaining_time.ForeColor = Color.FromArgb(238, 45, 65);
                        remaining_time.Text = data.server_time ?? "";
                        time_counter.Text = "00:00";
                        SetSendBtn(false);
                        break;

                    // "2" and "10" take the same steps except for the status colour. The button is
                    // enabled only once btn_timer reaches 2. That value is checked before the
                    // increment at the end of this method.
                    case "2":
                        // Нээгдсэн
                        auction_status.ForeColor = Color.FromArgb(27, 197, 189);
                        auction_status.Text = "ДУУДЛАГА ХУДАЛДАА НЭЭГДСЭН";
                        remaining_time.ForeColor = Color.FromArgb(27, 197, 189);
                        remaining_time.Text = "EXPIRED";
                        // A tick without a time keeps the last value shown on the counter.
                        if (data.server_time != null) time_counter.Text = data.server_time;
                        SetSendBtn(btn_timer >= 2);
                        break;

                    case "10":
                        // Идэвхтэй, үнийн санал авч байна
                        auction_status.ForeColor = Color.FromArgb(238, 45, 65);
                        auction_status.Text = "ДУУДЛАГА ХУДАЛДАА НЭЭГДСЭН";
                        remaining_time.ForeColor = Color.FromArgb(27, 197, 189);
                        remaining_time.Text = "EXPIRED";
                        if (data.server_time != null) time_counter.Text = data.server_time;
                        SetSendBtn(btn_timer >= 2);
                        break;

                    case "3":
                        // Дууссан
                        auction_status.ForeColor = Color.FromArgb(24, 28, 50);
                        auction_status.Text = "ДУУДЛАГА ХУДАЛДАА ДУУССАН";
                        remaining_time.ForeColor = Color.FromArgb(27, 197, 189);
                        remaining_time.Text = "EXPIRED";
                        time_counter.Text = "00:00";
                        SetSendBtn(false);
                        break;

                    case "4":
                        // Цуцлагдсан
                        auction_status.ForeColor = Color.FromArgb(238, 45, 65);
                        auction_status.Text = "ДУУДЛАГА ХУДАЛДАА ЦУЦЛАСАН";
                        remaining_time.ForeColor = Color.FromArgb(27, 197, 189);
                        remaining_time.Text = "EXPIRED";
                        time_counter.Text = "00:00";
                        SetSendBtn(false);
                        break;
                }
            }

            // ── Үнийн санал ──
            if (data.price_offers != null)
            {
                // price_offers arrives as an untyped object. It is written back to JSON and read
                // again to get typed offer rows.
                var offers = JsonConvert.DeserializeObject<List<price_offer_class>>(
                    JsonConvert.SerializeObject(data.price_offers));

                // Example: first offer "1500" gives 1500. An empty list falls back to the original
                // price, so the lower bound becomes original + 1.
                max_price_clc = offers.Any()
                    ? double.Parse(offers[0].call_price)
                    : orginal_price_clc;

                // Projects to price_offer, whose property names match the FieldName values of the
                // list box template.
                price_offer_listbox.DataSource = offers.Select(p => new price_offer
                {
                    price = function.string_to_moneyTXT(p.call_price),
                    company = p.org_name,
                    date_time = p.c_date
                }).ToList();

                // Runs only when offers were pushed, so the bounds change only when the offer list
                // changes.
                UpdatePriceBounds();
            }

            // ── Оролцогч АЖ ──
            if (data.org_list != null)
            {
                // Same round trip as for offers. The rows then bind to the auction_request
                // template fields.
                var orgs = JsonConvert.DeserializeObject<List<auction_request_class>>(
                    JsonConvert.SerializeObject(data.org_list));

                auction_request_org_listbox.DataSource = orgs.Select(o => new auction_request
                {
                    org_name = o.org_name,
                    price = function.string_to_moneyTXT(o.price),
                    c_date = o.c_date,
                    security_code = o.security_code
                }).ToList();
            }

            // Counts ticks, not seconds. A message set with msg_timer = 0 is cleared on the fourth
            // tick after it (0→1→2→3→4, and 4 > 3).
            msg_timer++;
            btn_timer++;
            if (msg_timer > 3) messageTXT.Text = "";
        }

        // ══════════════════════════════════════════════════════
        //  ҮНЭ ИЛГЭЭХ
        // ══════════════════════════════════════════════════════
        private async void send_money_btn_Click(object sender, EventArgs e)
        {
            // Disables the button and zeroes btn_timer before the await, so the button cannot send
            // twice while a request is in flight.
            SetSendBtn(false);
            btn_timer = 0;

            try
            {
                // Multipart form fields. call_price is sent as the editor's text, with no local
                // check against the shown bounds.
                var content = new MultipartFormDataContent();
                content.Add(new StringContent(auction_id), "auction_id");
                content.Add(new StringContent(call_price.Text), "call_price");
                content.Add(new StringContent(server_auction_user_id), "auction_user_id");
                content.Add(new StringContent(server_org_id), "org_id");
                content.Add(new StringContent(server_up_price_percent), "up_price_percent");

                var resp = await _http.PostAsync(
                    function.API_url + "auction/insert_price_offer", content);
                resp.EnsureSuccessStatusCode();

                string json = await resp.Content.ReadAsStringAsync();
                var res = JsonConvert.DeserializeObject<insert_price_offer_JSON>(json);

                // Both branches show the server's message and differ only in colour.
                if (res.response_status)
                {
                    messageTXT.ForeColor = Color.FromArgb(27, 197, 189);
                    messageTXT.Text = res.server_desc;
                    msg_timer = 0;
                    // Setting 2 lets the next tick with status "2" or "10" re-enable the button at
                    // once.
                    btn_timer = 2; // cooldown
                }
                else
                {
                    messageTXT.ForeColor = Color.FromArgb(238, 45, 65);
                    messageTXT.Text = res.server_desc;
                    msg_timer = 0;
                    btn_timer = 2;
                }
            }
            catch (Exception ex)
            {
                // On an exception btn_timer stays at 0. The button returns only after two ticks
                // have raised it to 2, and it is enabled on the third: 0→1→2, then 2 ≥ 2. Any
                // ticks that arrive during the await also count.
                messageTXT.ForeColor = Color.FromArgb(238, 45, 65);
                messageTXT.Text = "Холболтын алдаа";
                msg_timer = 0;
                Debug.WriteLine("[send_money] " + ex.Message);
            }
        }

        // ══════════════════════════════════════════════════════
        //  UTILITY
        // ══════════════════════════════════════════════════════
        private void SetSendBtn(bool enabled)
        {
            // Apart from designer setup, this is the only place that changes the button's state,
            // and its text matches that state.
            send_money_btn.Enabled = enabled;
            send_money_btn.Text = enabled ? "ҮНЭ ИЛГЭЭХ" : "LOADING";
        }

        /// <summary>
        /// Lower bound is the current top price + 1. Upper bound adds the allowed raise and
        /// subtracts 2. Example: top 1000, original 1000, percent 10 gives 1001 and 1001 + 100 − 2
        /// = 1099.
        /// </summary>
        private void UpdatePriceBounds()
        {
            // The try guards the formatting calls. Double arithmetic here does not throw.
            try
            {
                double min = max_price_clc + 1;
                double max = min + (orginal_price_clc * up_price_percent_clc / 100) - 2;
                lower_boundTXT.Text = "БАГА ДҮН: " + function.string_to_moneyTXT(min.ToString());
                upper_boundTXT.Text = "ДЭЭД ДҮН: " + function.string_to_moneyTXT(max.ToString());
            }
            catch
            {
                // The fallback bases both bounds on the original price instead of the current top
                // offer.
                lower_boundTXT.Text = "БАГА ДҮН: " + function.string_to_moneyTXT(orginal_price_clc.ToString());
                upper_boundTXT.Text = "ДЭЭД ДҮН: " + function.string_to_moneyTXT(
                    (orginal_price_clc + (orginal_price_clc * up_price_percent_clc / 100) - 2).ToString());
            }
        }

        /// <summary>
        /// Used only for the first display from the details request. It maps the same codes with
        /// the same texts and colours as ApplyTick. An unknown code returns an empty text and
        /// leaves the colour unchanged.
        /// </summary>
        private string get_status(string status)
        {
            switch (status)
            {
                case "1":
                    auction_status.ForeColor = Color.FromArgb(255, 193, 7);
                    return "МАТЕРИАЛ ХҮЛЭЭН АВЧ БАЙГАА";
                case "2":
                    auction_status.ForeColor = Color.FromArgb(27, 197, 189);
                    return "ДУУДЛАГА ХУДАЛДАА НЭЭГДСЭН";
                case "10":
                    auction_status.ForeColor = Color.FromArgb(238, 45, 65);
                    return "ДУУДЛАГА ХУДАЛДАА НЭЭГДСЭН";
                case "3":
                    auction_status.ForeColor = Color.FromArgb(24, 28, 50);
                    return "ДУУДЛАГА ХУДАЛДАА ДУУССАН";
                case "4":
                    auction_status.ForeColor = Color.FromArgb(238, 45, 65);
                    return "ДУУДЛАГА ХУДАЛДАА ЦУЦЛАСАН";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Byte counters from the previous timer tick. Starting at 0 means the first tick reports
        /// the interface's whole byte count as one second's traffic.
        /// </summary>
        private long prevSent = 0, prevReceived = 0;
        /// <summary>
        /// btn_timer starts at 6, so the first tick with status "2" or "10" can enable the button
        /// straight away.
        /// </summary>
        private int msg_timer = 0, btn_timer = 6;

        /// <summary>
        /// The interval is 1000 ms, so the difference between two readings is roughly bytes per
        /// second. Example: 2048 new bytes shows "2.00 KB/s".
        /// </summary>
        private void Net_Speed_Timer_Tick(object sender, EventArgs e)
        {
            // LAN interface-ийг автоматаар олно
            var iface = System.Net.NetworkInformation.NetworkInterface
                .GetAllNetworkInterfaces()
                .FirstOrDefault(n =>
                    n.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up &&
                    n.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback);

            // Without an interface that is up and not loopback, the label keeps its last text.
            if (iface == null) return;

            var stats = iface.GetIPv4Statistics();
            long received = stats.BytesReceived - prevReceived;
            long sent = stats.BytesSent - prevSent;
            // Stored after the differences are taken, so the next tick measures only the traffic
            // since this one.
            prevReceived = stats.BytesReceived;
            prevSent = stats.BytesSent;

            DownloadTXT.Text =
                $"Down: {received / 1024.0:F2} KB/s | Up: {sent / 1024.0:F2} KB/s";
        }

        // ══════════════════════════════════════════════════════
        //  FORM CLOSING / CLOSED
        // ══════════════════════════════════════════════════════
        private void Auction_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel keeps the window open. OK lets the close go on to FormClosed.
            if (XtraMessageBox.Show(
                "Дуудлага худалдааны цонхыг хаах үйлдэлдээ итгэлтэй байна уу!",
                "Мэдээлэх", MessageBoxButtons.OKCancel,
                MessageBoxIcon.Asterisk) == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }

        private async void Auction_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the counter first so no more ticks write to controls that are being torn down.
            net_speed_timer?.Stop();
            // LeaveAuction is sent only if a connection was made. The form is already closed when
            // the await resumes. A failed send is only logged, so the connection is still stopped.
            if (_hubConnected && _hubProxy != null)
            {
                try
                {
                    await _hubProxy.Invoke("LeaveAuction", auction_id);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine("[LeaveAuction] " + ex.Message);
                }
            }
            // Stop and Dispose run whether or not LeaveAuction succeeded.
            _hubConnection?.Stop();
            _hubConnection?.Dispose();
            // Decrements a counter shared through the function class once per closed window.
            function.count_dialog--;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Opens a modal window for the same organisation and auction. This form keeps applying
            // ticks while it is open.
            Auction_price_list control = new Auction_price_list(server_org_id, auction_id);
            control.ShowDialog();
        }

        // ══════════════════════════════════════════════════════
        //  DESIGNER
        // ══════════════════════════════════════════════════════
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit call_price;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.LabelControl time_counter;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ListBoxControl price_offer_listbox;
        private DevExpress.XtraEditors.ListBoxControl auction_request_org_listbox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        /// <summary>
        /// Public, unlike the other controls. It is also the form's AcceptButton, so pressing Enter
        /// triggers it only while it is enabled.
        /// </summary>
        public DevExpress.XtraEditors.SimpleButton send_money_btn;
        private DevExpress.XtraEditors.LabelControl auction_open_date;
        private DevExpress.XtraEditors.LabelControl remaining_time;
        private DevExpress.XtraEditors.LabelControl stock_price;
        private DevExpress.XtraEditors.LabelControl orginal_price;
        private DevExpress.XtraEditors.LabelControl up_price_percent;
        private DevExpress.XtraEditors.LabelControl live_time;
        private DevExpress.XtraEditors.LabelControl auction_status;
        private DevExpress.XtraEditors.LabelControl messageTXT;
        protected DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.LabelControl lower_boundTXT;
        private DevExpress.XtraEditors.LabelControl upper_boundTXT;
        private DevExpress.XtraEditors.LabelControl DownloadTXT;
        private DevExpress.XtraLayout.LayoutControlItem DownloadTXT_das;

        /// <summary>
        /// Disposes only designer components. The hub connection and timer are stopped in
        /// Auction_FormClosed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top panel for bidding, bounds and status, two template list boxes
        /// for offers and participants, and a bottom speed label. The template FieldName values
        /// must match the property names of price_offer and auction_request.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.TableLayout.ItemTemplateBase itemTemplateBase1 = new DevExpress.XtraEditors.TableLayout.ItemTemplateBase();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition1 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition2 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement1 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
            DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement2 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
            DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement3 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition1 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition2 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            DevExpress.XtraEditors.TableLayout.TableSpan tableSpan1 = new DevExpress.XtraEditors.TableLayout.TableSpan();
            DevExpress.XtraEditors.TableLayout.ItemTemplateBase itemTemplateBase2 = new DevExpress.XtraEditors.TableLayout.ItemTemplateBase();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition3 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition4 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement4 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
            DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement5 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
            DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement6 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
            DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement7 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition3 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition4 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Auction));
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            DownloadTXT = new DevExpress.XtraEditors.LabelControl();
            panel3 = new System.Windows.Forms.Panel();
            upper_boundTXT = new DevExpress.XtraEditors.LabelControl();
            lower_boundTXT = new DevExpress.XtraEditors.LabelControl();
            messageTXT = new DevExpress.XtraEditors.LabelControl();
            send_money_btn = new DevExpress.XtraEditors.SimpleButton();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            labelControl11 = new DevExpress.XtraEditors.LabelControl();
            labelControl10 = new DevExpress.XtraEditors.LabelControl();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            auction_open_date = new DevExpress.XtraEditors.LabelControl();
            remaining_time = new DevExpress.XtraEditors.LabelControl();
            stock_price = new DevExpress.XtraEditors.LabelControl();
            orginal_price = new DevExpress.XtraEditors.LabelControl();
            up_price_percent = new DevExpress.XtraEditors.LabelControl();
            live_time = new DevExpress.XtraEditors.LabelControl();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            auction_status = new DevExpress.XtraEditors.LabelControl();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            time_counter = new DevExpress.XtraEditors.LabelControl();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            call_price = new DevExpress.XtraEditors.TextEdit();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            panel2 = new System.Windows.Forms.Panel();
            price_offer_listbox = new DevExpress.XtraEditors.ListBoxControl();
            panel1 = new System.Windows.Forms.Panel();
            auction_request_org_listbox = new DevExpress.XtraEditors.ListBoxControl();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            DownloadTXT_das = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            panel3.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)call_price.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControl2).BeginInit();
            layoutControl2.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)price_offer_listbox).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)auction_request_org_listbox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DownloadTXT_das).BeginInit();
            SuspendLayout();
            //
            // layoutControl1
            //
            layoutControl1.Controls.Add(DownloadTXT);
            layoutControl1.Controls.Add(panel3);
            layoutControl1.Controls.Add(panelControl1);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Margin = new Padding(3, 4, 3, 4);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = Root;
            layoutControl1.Size = new Size(1243, 1004);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            //
            // DownloadTXT
            //
            DownloadTXT.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            DownloadTXT.Appearance.Options.UseFont = true;
            DownloadTXT.Location = new Point(1041, 975);
            DownloadTXT.Margin = new Padding(3, 4, 3, 4);
            DownloadTXT.Name = "DownloadTXT";
            DownloadTXT.Size = new Size(190, 17);
            DownloadTXT.StyleController = layoutControl1;
            DownloadTXT.TabIndex = 18;
            DownloadTXT.Text = "Down: 0 KB/s | Up: 0 KB/s";
            //
            // panel3
            //
            panel3.BackColor = Color.White;
            panel3.Controls.Add(upper_boundTXT);
            panel3.Controls.Add(lower_boundTXT);
            panel3.Controls.Add(messageTXT);
            panel3.Controls.Add(send_money_btn);
            panel3.Controls.Add(tableLayoutPanel1);
            panel3.Controls.Add(time_counter);
            panel3.Controls.Add(labelControl3);
            panel3.Controls.Add(labelControl1);
            panel3.Controls.Add(call_price);
            panel3.Location = new Point(12, 12);
            panel3.Margin = new Padding(3, 4, 3, 4);
            panel3.Name = "panel3";
            panel3.Size = new Size(1219, 275);
            panel3.TabIndex = 5;
            //
            // upper_boundTXT
            //
            upper_boundTXT.Appearance.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            upper_boundTXT.Appearance.ForeColor = Color.Green;
            upper_boundTXT.Appearance.Options.UseFont = true;
            upper_boundTXT.Appearance.Options.UseForeColor = true;
            upper_boundTXT.Location = new Point(329, 129);
            upper_boundTXT.Margin = new Padding(3, 4, 3, 4);
            upper_boundTXT.Name = "upper_boundTXT";
            upper_boundTXT.Padding = new Padding(12, 0, 0, 0);
            upper_boundTXT.Size = new Size(256, 24);
            upper_boundTXT.TabIndex = 21;
            upper_boundTXT.Text = "БАГА ДҮН: 312.100.100";
            //
            // lower_boundTXT
            //
            lower_boundTXT.Appearance.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lower_boundTXT.Appearance.ForeColor = Color.Red;
            lower_boundTXT.Appearance.Options.UseFont = true;
            lower_boundTXT.Appearance.Options.UseForeColor = true;
            lower_boundTXT.Location = new Point(15, 129);
            lower_boundTXT.Margin = new Padding(3, 4, 3, 4);
            lower_boundTXT.Name = "lower_boundTXT";
            lower_boundTXT.Padding = new Padding(12, 0, 0, 0);
            lower_boundTXT.Size = new Size(256, 24);
            lower_boundTXT.TabIndex = 20;
            lower_boundTXT.Text = "БАГА ДҮН: 312.100.100";
            //
            // messageTXT
            //
            messageTXT.Appearance.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            messageTXT.Appearance.Options.UseFont = true;
            messageTXT.Location = new Point(16, 105);
            messageTXT.Margin = new Padding(3, 4, 3, 4);
            messageTXT.Name = "messageTXT";
            messageTXT.Padding = new Padding(12, 0, 0, 0);
            messageTXT.Size = new Size(26, 18);
            messageTXT.TabIndex = 19;
            messageTXT.Text = " *";
            //
            // send_money_btn
            //
            send_money_btn.Appearance.BackColor = Color.FromArgb(2, 117, 216);
            send_money_btn.Appearance.BackColor2 = Color.FromArgb(2, 117, 216);
            send_money_btn.Appearance.BorderColor = Color.FromArgb(2, 117, 216);
            send_money_btn.Appearance.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            send_money_btn.Appearance.Options.UseBackColor = true;
            send_money_btn.Appearance.Options.UseBorderColor = true;
            send_money_btn.Appearance.Options.UseFont = true;
            send_money_btn.AppearanceHovered.BackColor = Color.FromArgb(0, 115, 207);
            send_money_btn.AppearanceHovered.BackColor2 = Color.FromArgb(0, 115, 207);
            send_money_btn.AppearanceHovered.BorderColor = Color.FromArgb(0, 115, 207);
            send_money_btn.AppearanceHovered.Font = new Font("Tahoma", 14.25F, FontStyle.Bold);
            send_money_btn.AppearanceHovered.Options.UseBackColor = true;
            send_money_btn.AppearanceHovered.Options.UseBorderColor = true;
            send_money_btn.AppearanceHovered.Options.UseFont = true;
            send_money_btn.Cursor = Cursors.Hand;
            send_money_btn.Location = new Point(475, 41);
            send_money_btn.Margin = new Padding(3, 4, 3, 4);
            send_money_btn.Name = "send_money_btn";
            send_money_btn.Size = new Size(215, 57);
            send_money_btn.TabIndex = 9;
            send_money_btn.Text = "ҮНЭ ИЛГЭЭХ";
            send_money_btn.Click += send_money_btn_Click;
            //
            // tableLayoutPanel1
            //
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 54.05405F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45.94595F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 307F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 270F));
            tableLayoutPanel1.Controls.Add(labelControl11, 1, 2);
            tableLayoutPanel1.Controls.Add(labelControl10, 2, 2);
            tableLayoutPanel1.Controls.Add(labelControl9, 3, 2);
            tableLayoutPanel1.Controls.Add(labelControl6, 2, 0);
            tableLayoutPanel1.Controls.Add(auction_open_date, 2, 1);
            tableLayoutPanel1.Controls.Add(remaining_time, 1, 1);
            tableLayoutPanel1.Controls.Add(orginal_price, 3, 3);
            tableLayoutPanel1.Controls.Add(up_price_percent, 2, 3);
            tableLayoutPanel1.Controls.Add(live_time, 1, 3);
            tableLayoutPanel1.Controls.Add(labelControl7, 1, 0);
            tableLayoutPanel1.Controls.Add(auction_status, 0, 3);
            tableLayoutPanel1.Controls.Add(simpleButton1, 0, 1);
            tableLayoutPanel1.Controls.Add(stock_price, 3, 1);
            tableLayoutPanel1.Controls.Add(labelControl8, 3, 0);
            tableLayoutPanel1.Dock = DockStyle.Bottom;
            tableLayoutPanel1.Location = new Point(0, 162);
            tableLayoutPanel1.Margin = new Padding(3, 4, 3, 4);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new Padding(12, 0, 0, 0);
            tableLayoutPanel1.RightToLeft = RightToLeft.No;
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 38F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 62F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel1.Size = new Size(1219, 113);
            tableLayoutPanel1.TabIndex = 8;
            //
            // labelControl11
            //
            labelControl11.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelControl11.Appearance.Options.UseFont = true;
            labelControl11.Location = new Point(355, 58);
            labelControl11.Margin = new Padding(3, 4, 3, 4);
            labelControl11.Name = "labelControl11";
            labelControl11.Size = new Size(135, 17);
            labelControl11.TabIndex = 9;
            labelControl11.Text = "ҮНДСЭН ХУГАЦАА";
            //
            // labelControl10
            //
            labelControl10.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelControl10.Appearance.Options.UseFont = true;
            labelControl10.Location = new Point(644, 58);
            labelControl10.Margin = new Padding(3, 4, 3, 4);
            labelControl10.Name = "labelControl10";
            labelControl10.Size = new Size(127, 17);
            labelControl10.TabIndex = 9;
            labelControl10.Text = "ҮНЭ ӨСГӨХ ХУВЬ";
            //
            // labelControl9
            //
            labelControl9.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelControl9.Appearance.Options.UseFont = true;
            labelControl9.Location = new Point(951, 58);
            labelControl9.Margin = new Padding(3, 4, 3, 4);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new Size(89, 17);
            labelControl9.TabIndex = 9;
            labelControl9.Text = "АНХНЫ ҮНЭ";
            //
            // labelControl8
            //
            labelControl8.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelControl8.Appearance.Options.UseFont = true;
            labelControl8.Location = new Point(951, 4);
            labelControl8.Margin = new Padding(3, 4, 3, 4);
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new Size(98, 17);
            labelControl8.TabIndex = 9;
            labelControl8.Text = "ДЭНЧИН ҮНЭ";
            //
            // labelControl6
            //
            labelControl6.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelControl6.Appearance.Options.UseFont = true;
            labelControl6.Location = new Point(644, 4);
            labelControl6.Margin = new Padding(3, 4, 3, 4);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new Size(153, 17);
            labelControl6.TabIndex = 9;
            labelControl6.Text = "НЭЭЛТ ХИЙХ ОГНОО";
            //
            // auction_open_date
            //
            auction_open_date.Location = new Point(644, 24);
            auction_open_date.Margin = new Padding(3, 4, 3, 4);
            auction_open_date.Name = "auction_open_date";
            auction_open_date.Size = new Size(82, 16);
            auction_open_date.TabIndex = 12;
            auction_open_date.Text = "labelControl15";
            //
            // remaining_time
            //
            remaining_time.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            remaining_time.Appearance.ForeColor = Color.Red;
            remaining_time.Appearance.Options.UseFont = true;
            remaining_time.Appearance.Options.UseForeColor = true;
            remaining_time.Location = new Point(355, 24);
            remaining_time.Margin = new Padding(3, 4, 3, 4);
            remaining_time.Name = "remaining_time";
            remaining_time.Size = new Size(64, 17);
            remaining_time.TabIndex = 13;
            remaining_time.Text = "00:00:00";
            //
            // stock_price
            //
            stock_price.Location = new Point(951, 24);
            stock_price.Margin = new Padding(3, 4, 3, 4);
            stock_price.Name = "stock_price";
            stock_price.Size = new Size(90, 16);
            stock_price.TabIndex = 14;
            stock_price.Text = "label Control 17";
            //
            // orginal_price
            //
            orginal_price.Location = new Point(951, 79);
            orginal_price.Margin = new Padding(3, 4, 3, 4);
            orginal_price.Name = "orginal_price";
            orginal_price.Size = new Size(82, 16);
            orginal_price.TabIndex = 15;
            orginal_price.Text = "labelControl18";
            //
            // up_price_percent
            //
            up_price_percent.Location = new Point(644, 79);
            up_price_percent.Margin = new Padding(3, 4, 3, 4);
            up_price_percent.Name = "up_price_percent";
            up_price_percent.Size = new Size(82, 16);
            up_price_percent.TabIndex = 16;
            up_price_percent.Text = "labelControl19";
            //
            // live_time
            //
            live_time.Location = new Point(355, 79);
            live_time.Margin = new Padding(3, 4, 3, 4);
            live_time.Name = "live_time";
            live_time.Size = new Size(82, 16);
            live_time.TabIndex = 17;
            live_time.Text = "labelControl20";
            //
            // labelControl7
            //
            labelControl7.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelControl7.Appearance.Options.UseFont = true;
            labelControl7.Location = new Point(355, 4);
            labelControl7.Margin = new Padding(3, 4, 3, 4);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new Size(257, 17);
            labelControl7.TabIndex = 9;
            labelControl7.Text = "НЭЭЛТ ХИЙХЭД ҮЛДСЭН ХУГАЦАА";
            //
            // auction_status
            //
            auction_status.Appearance.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            auction_status.Appearance.Options.UseFont = true;
            auction_status.Location = new Point(15, 79);
            auction_status.Margin = new Padding(3, 4, 3, 4);
            auction_status.Name = "auction_status";
            auction_status.Padding = new Padding(12, 0, 0, 0);
            auction_status.Size = new Size(58, 18);
            auction_status.TabIndex = 18;
            auction_status.Text = "status";
            //
            // simpleButton1
            //
            simpleButton1.Appearance.BackColor = Color.FromArgb(137, 80, 252);
            simpleButton1.Appearance.BackColor2 = Color.FromArgb(137, 80, 252);
            simpleButton1.Appearance.BorderColor = Color.FromArgb(137, 80, 252);
            simpleButton1.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            simpleButton1.Appearance.Options.UseBackColor = true;
            simpleButton1.Appearance.Options.UseBorderColor = true;
            simpleButton1.Appearance.Options.UseFont = true;
            simpleButton1.Cursor = Cursors.Hand;
            simpleButton1.Location = new Point(15, 24);
            simpleButton1.Margin = new Padding(3, 4, 3, 4);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new Size(241, 26);
            simpleButton1.TabIndex = 19;
            simpleButton1.Text = "Үнийн санал дэлгэрэнгүй харах";
            simpleButton1.Click += simpleButton1_Click;
            //
            // time_counter
            //
            time_counter.Appearance.Font = new Font("Tahoma", 40.25F, FontStyle.Bold);
            time_counter.Appearance.ForeColor = Color.Red;
            time_counter.Appearance.Options.UseFont = true;
            time_counter.Appearance.Options.UseForeColor = true;
            time_counter.Location = new Point(913, 30);
            time_counter.Margin = new Padding(3, 4, 3, 4);
            time_counter.Name = "time_counter";
            time_counter.Size = new Size(196, 81);
            time_counter.TabIndex = 5;
            time_counter.Text = "00:00";
            //
            // labelControl3
            //
            labelControl3.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelControl3.Appearance.Options.UseFont = true;
            labelControl3.Location = new Point(720, 41);
            labelControl3.Margin = new Padding(3, 4, 3, 4);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new Size(190, 57);
            labelControl3.TabIndex = 4;
            labelControl3.Text = "ДУУДЛАГА ХУДАЛДАА \r\nДУУСАХ ХУГАЦАА\r\nҮнийн санал авах хугацаа\r\n";
            //
            // labelControl1
            //
            labelControl1.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelControl1.Appearance.Options.UseFont = true;
            labelControl1.Location = new Point(16, 14);
            labelControl1.Margin = new Padding(3, 4, 3, 4);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(147, 19);
            labelControl1.TabIndex = 1;
            labelControl1.Text = "САНАЛ ӨГӨХ ҮНЭ";
            //
            // call_price
            //
            call_price.EditValue = "1000";
            call_price.Location = new Point(16, 41);
            call_price.Margin = new Padding(3, 4, 3, 4);
            call_price.Name = "call_price";
            call_price.Properties.Appearance.Font = new Font("Tahoma", 24F, FontStyle.Bold, GraphicsUnit.Point, 0);
            call_price.Properties.Appearance.Options.UseFont = true;
            call_price.Properties.EditFormat.FormatString = "c";
            call_price.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            call_price.Properties.Mask.EditMask = "N0";
            call_price.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            call_price.Properties.Mask.UseMaskAsDisplayFormat = true;
            call_price.RightToLeft = RightToLeft.Yes;
            call_price.Size = new Size(451, 54);
            call_price.TabIndex = 0;
            //
            // panelControl1
            //
            panelControl1.Controls.Add(layoutControl2);
            panelControl1.Location = new Point(12, 291);
            panelControl1.Margin = new Padding(3, 4, 3, 4);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new Size(1219, 680);
            panelControl1.TabIndex = 4;
            //
            // layoutControl2
            //
            layoutControl2.Controls.Add(panel2);
            layoutControl2.Controls.Add(panel1);
            layoutControl2.Dock = DockStyle.Fill;
            layoutControl2.Location = new Point(2, 2);
            layoutControl2.Margin = new Padding(3, 4, 3, 4);
            layoutControl2.Name = "layoutControl2";
            layoutControl2.Root = layoutControlGroup1;
            layoutControl2.Size = new Size(1215, 676);
            layoutControl2.TabIndex = 0;
            layoutControl2.Text = "layoutControl2";
            //
            // panel2
            //
            panel2.Controls.Add(price_offer_listbox);
            panel2.Location = new Point(2, 21);
            panel2.Margin = new Padding(3, 4, 3, 4);
            panel2.Name = "panel2";
            panel2.Size = new Size(381, 653);
            panel2.TabIndex = 5;
            //
            // price_offer_listbox
            //
            price_offer_listbox.Dock = DockStyle.Fill;
            price_offer_listbox.ItemHeight = 64;
            price_offer_listbox.Location = new Point(0, 0);
            price_offer_listbox.Margin = new Padding(3, 4, 3, 4);
            price_offer_listbox.Name = "price_offer_listbox";
            price_offer_listbox.Size = new Size(381, 653);
            price_offer_listbox.TabIndex = 1;
            itemTemplateBase1.Columns.Add(tableColumnDefinition1);
            itemTemplateBase1.Columns.Add(tableColumnDefinition2);
            templatedItemElement1.Appearance.Normal.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            templatedItemElement1.Appearance.Normal.Options.UseFont = true;
            templatedItemElement1.FieldName = "price";
            templatedItemElement1.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            templatedItemElement1.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            templatedItemElement1.Text = "price";
            templatedItemElement1.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            templatedItemElement1.TextLocation = new Point(5, 0);
            templatedItemElement2.FieldName = "company";
            templatedItemElement2.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            templatedItemElement2.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            templatedItemElement2.RowIndex = 1;
            templatedItemElement2.Text = "company";
            templatedItemElement2.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            templatedItemElement2.TextLocation = new Point(5, 0);
            templatedItemElement3.Appearance.Normal.ForeColor = Color.FromArgb(0, 0, 192);
            templatedItemElement3.Appearance.Normal.Options.UseForeColor = true;
            templatedItemElement3.ColumnIndex = 1;
            templatedItemElement3.FieldName = "date_time";
            templatedItemElement3.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            templatedItemElement3.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            templatedItemElement3.RowIndex = 1;
            templatedItemElement3.Text = "date_time";
            templatedItemElement3.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleRight;
            templatedItemElement3.TextLocation = new Point(-5, 0);
            itemTemplateBase1.Elements.Add(templatedItemElement1);
            itemTemplateBase1.Elements.Add(templatedItemElement2);
            itemTemplateBase1.Elements.Add(templatedItemElement3);
            itemTemplateBase1.Name = "template1";
            tableRowDefinition1.Length.Value = 29D;
            tableRowDefinition2.Length.Value = 25D;
            tableRowDefinition2.PaddingBottom = 5;
            tableRowDefinition2.PaddingTop = 2;
            itemTemplateBase1.Rows.Add(tableRowDefinition1);
            itemTemplateBase1.Rows.Add(tableRowDefinition2);
            tableSpan1.ColumnSpan = 2;
            itemTemplateBase1.Spans.Add(tableSpan1);
            price_offer_listbox.Templates.Add(itemTemplateBase1);
            //
            // panel1
            //
            panel1.Controls.Add(auction_request_org_listbox);
            panel1.Location = new Point(397, 21);
            panel1.Margin = new Padding(3, 4, 3, 4);
            panel1.Name = "panel1";
            panel1.Size = new Size(816, 653);
            panel1.TabIndex = 4;
            //
            // auction_request_org_listbox
            //
            auction_request_org_listbox.Dock = DockStyle.Fill;
            auction_request_org_listbox.ItemHeight = 68;
            auction_request_org_listbox.Location = new Point(0, 0);
            auction_request_org_listbox.Margin = new Padding(3, 4, 3, 4);
            auction_request_org_listbox.Name = "auction_request_org_listbox";
            auction_request_org_listbox.Padding = new Padding(12, 0, 0, 0);
            auction_request_org_listbox.SelectionMode = SelectionMode.MultiExtended;
            auction_request_org_listbox.Size = new Size(816, 653);
            auction_request_org_listbox.TabIndex = 0;
            tableColumnDefinition3.Length.Value = 317D;
            tableColumnDefinition4.Length.Value = 324D;
            itemTemplateBase2.Columns.Add(tableColumnDefinition3);
            itemTemplateBase2.Columns.Add(tableColumnDefinition4);
            templatedItemElement4.Appearance.Normal.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            templatedItemElement4.Appearance.Normal.Options.UseFont = true;
            templatedItemElement4.FieldName = "org_name";
            templatedItemElement4.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            templatedItemElement4.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            templatedItemElement4.Text = "org_name";
            templatedItemElement4.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            templatedItemElement4.TextLocation = new Point(10, 0);
            templatedItemElement5.Appearance.Normal.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            templatedItemElement5.Appearance.Normal.ForeColor = Color.FromArgb(0, 192, 0);
            templatedItemElement5.Appearance.Normal.Options.UseFont = true;
            templatedItemElement5.Appearance.Normal.Options.UseForeColor = true;
            templatedItemElement5.ColumnIndex = 1;
            templatedItemElement5.FieldName = "price";
            templatedItemElement5.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            templatedItemElement5.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            templatedItemElement5.Text = "price";
            templatedItemElement5.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            templatedItemElement6.Appearance.Normal.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            templatedItemElement6.Appearance.Normal.Options.UseFont = true;
            templatedItemElement6.ColumnIndex = 1;
            templatedItemElement6.FieldName = "c_date";
            templatedItemElement6.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            templatedItemElement6.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            templatedItemElement6.RowIndex = 1;
            templatedItemElement6.Text = "c_date";
            templatedItemElement6.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            templatedItemElement7.FieldName = "security_code";
            templatedItemElement7.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            templatedItemElement7.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            templatedItemElement7.RowIndex = 1;
            templatedItemElement7.Text = "security_code";
            templatedItemElement7.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            templatedItemElement7.TextLocation = new Point(10, 0);
            itemTemplateBase2.Elements.Add(templatedItemElement4);
            itemTemplateBase2.Elements.Add(templatedItemElement5);
            itemTemplateBase2.Elements.Add(templatedItemElement6);
            itemTemplateBase2.Elements.Add(templatedItemElement7);
            itemTemplateBase2.Name = "template1";
            tableRowDefinition3.Length.Value = 25D;
            tableRowDefinition4.Length.Value = 26D;
            tableRowDefinition4.PaddingBottom = 10;
            itemTemplateBase2.Rows.Add(tableRowDefinition3);
            itemTemplateBase2.Rows.Add(tableRowDefinition4);
            auction_request_org_listbox.Templates.Add(itemTemplateBase2);
            //
            // layoutControlGroup1
            //
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                layoutControlItem3,
                layoutControlItem4});
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Size = new Size(1215, 676);
            layoutControlGroup1.TextVisible = false;
            //
            // layoutControlItem3
            //
            layoutControlItem3.Control = panel1;
            layoutControlItem3.Location = new Point(395, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new Size(820, 676);
            layoutControlItem3.Text = "Дуудлага худалдаанд оролцож буй Аж ахуйн нэгжүүд";
            layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem3.TextSize = new Size(316, 16);
            //
            // layoutControlItem4
            //
            layoutControlItem4.Control = panel2;
            layoutControlItem4.CustomizationFormText = "Санал болгож буй сүүлийн 10 үнийн мэдээлэл";
            layoutControlItem4.Location = new Point(0, 0);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 12, 2, 2);
            layoutControlItem4.Size = new Size(395, 676);
            layoutControlItem4.Text = "Санал болгож буй сүүлийн 10 үнийн мэдээлэл";
            layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem4.TextSize = new Size(316, 16);
            //
            // Root
            //
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                layoutControlItem1,
                layoutControlItem2,
                DownloadTXT_das});
            Root.Name = "Root";
            Root.Size = new Size(1243, 1004);
            Root.TextVisible = false;
            //
            // layoutControlItem1
            //
            layoutControlItem1.Control = panelControl1;
            layoutControlItem1.Location = new Point(0, 279);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(1223, 684);
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            //
            // layoutControlItem2
            //
            layoutControlItem2.Control = panel3;
            layoutControlItem2.Location = new Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(1223, 279);
            layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem2.TextSize = new Size(0, 0);
            layoutControlItem2.TextVisible = false;
            //
            // DownloadTXT_das
            //
            DownloadTXT_das.Control = DownloadTXT;
            DownloadTXT_das.ControlAlignment = ContentAlignment.TopRight;
            DownloadTXT_das.Location = new Point(0, 963);
            DownloadTXT_das.Name = "DownloadTXT_das";
            DownloadTXT_das.Size = new Size(1223, 21);
            DownloadTXT_das.Text = "Download: {kbps:F2} KB/s";
            DownloadTXT_das.TextSize = new Size(0, 0);
            DownloadTXT_das.TextVisible = false;
            //
            // Auction
            //
            AcceptButton = send_money_btn;
            AutoScaleDimensions = new SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1243, 1004);
            Controls.Add(layoutControl1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            Name = "Auction";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Auction";
            FormClosing += Auction_FormClosing;
            FormClosed += Auction_FormClosed;
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)call_price.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControl2).EndInit();
            layoutControl2.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)price_offer_listbox).EndInit();
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)auction_request_org_listbox).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)DownloadTXT_das).EndInit();
            ResumeLayout(false);
        }

        // ══════════════════════════════════════════════════════
        //  CLASSES
        // ══════════════════════════════════════════════════════
        public class TickData
        {
            /// <summary>
            /// Any member may be null. ApplyTick skips the sections whose member is null, so the
            /// server can push only status, only offers or only participants.
            /// </summary>
            public string server_status { get; set; }
            public string server_time { get; set; }
            /// <summary>
            /// Declared as object because the payload's shape is settled only when ApplyTick
            /// converts it to a typed list.
            /// </summary>
            public object price_offers { get; set; }
            public object org_list { get; set; }
        }

        /// <summary>
        /// Public fields, which Json.NET maps by name. Prices and percentages stay strings and are
        /// parsed only where they are needed.
        /// </summary>
        public class auction_details_class
        {
            public string id, is_active, aimagcode, soum_code;
            public string request_s_date, request_e_date;
            public string auction_open_date, auction_closed_date;
            public string auction_name, auction_group_name;
            public string description, nuts_kg;
            public string bank_name, bank_account;
            public string stock_price, orginal_price, up_price_percent;
            public string files, contact_phone, contact_email, live_time;
        }

        /// <summary>
        /// Envelope for auction_details. When response_status is false, response_JSON is not read.
        /// </summary>
        public class auction_details_JSON
        {
            public bool response_status;
            public List<auction_details_class> response_JSON;
        }

        public class price_offer_class
        {
            public string id, auction_id, org_id, org_name;
            public string auction_user_id, auction_user_name;
            public string c_date, call_price;
        }

        /// <summary>
        /// Uses properties, not fields, so that the list box templates can bind to them by name.
        /// </summary>
        public class price_offer
        {
            public string price { get; set; }
            public string company { get; set; }
            public string date_time { get; set; }
        }

        public class auction_request_class
        {
            public string id, auction_id, security_code;
            public string org_name, price, c_date;
        }

        /// <summary>
        /// Row shape for the participant list box. It is bound through properties like price_offer.
        /// </summary>
        public class auction_request
        {
            public string org_name { get; set; }
            public string price { get; set; }
            public string c_date { get; set; }
            public string security_code { get; set; }
        }

        /// <summary>
        /// Reply to insert_price_offer. server_desc is shown to the user whether or not the offer
        /// was accepted.
        /// </summary>
        public class insert_price_offer_JSON
        {
            public bool response_status;
            public string server_desc;
        }
    }
}
