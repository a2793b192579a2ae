/*
 * Shows every price offer of one auction in a fixed dialog. On Load it posts the auction id and
 * organisation id from the constructor as multipart form fields to the price_offer_list endpoint.
 * It then binds each successful envelope's offers, highest price first, to a templated list box.
 * Any failure is only written to debug output, which leaves the list empty.
 */
using auction_forest_desktop.Function;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

namespace auction_forest_desktop.Moduls
{
    public class Auction_price_list : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Static, so every instance of the dialog shares one client and its connection pool.
        /// </summary>
        private static readonly HttpClient _http = new HttpClient();

        private string server_org_id;
        private string auction_id;

        public Auction_price_list(string org_id, string auction_id)
        {
            InitializeComponent();
            server_org_id = org_id;
            this.auction_id = auction_id;
        }

        // ══════════════════════════════════════════════════════
        //  PRICE OFFER LIST — цонх нээгдэхэд бүх үнийн саналыг авна
        // ══════════════════════════════════════════════════════
        private async void Auction_price_list_Load(object sender, EventArgs e)
        {
            // Being async void, an escaping exception would be rethrown on the UI thread, so every
            // failure is caught here.
            try
            {
                var content = new MultipartFormDataContent();
                content.Add(new StringContent(auction_id), "auction_id");
                content.Add(new StringContent(server_org_id), "org_id");

                var resp = await _http.PostAsync(function.API_url + "auction/price_offer_list", content);
                resp.EnsureSuccessStatusCode();

                string json = await resp.Content.ReadAsStringAsync();
                foreach (price_offer_list_JSON check in JsonConvert.DeserializeObject<List<price_offer_list_JSON>>(json))
                {
                    if (!check.response_status)
                    {
                        XtraMessageBox.Show("Интернэт холболтоо шалгана уу.", "Анхаар",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // The anonymous property names must match the template FieldName values
                        // price, company, user and date_time. A call_price that double.Parse
                        // cannot read throws into the catch, so nothing is bound.
                        price_offer_listbox.DataSource = check.response_JSON
                            .OrderByDescending(p => double.Parse(p.call_price))
                            .Select(p => new
                            {
                                price = function.string_to_moneyTXT(p.call_price),
                                company = p.org_name,
                                user = p.auction_user_name,
                                date_time = p.c_date
                            }).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("[price_offer_list] " + ex.Message);
            }
        }

        public class price_offer_list_JSON
        {
            public bool response_status;
            public List<Auction.price_offer_class> response_JSON;
        }

        // ══════════════════════════════════════════════════════
        //  DESIGNER
        // ══════════════════════════════════════════════════════
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ListBoxControl price_offer_listbox;

        /// <summary>
        /// Each list row is one 30-pixel row of four columns: 150, 230 and 110 wide, then a fourth
        /// with no length set. The elements put price, company, user and date_time into columns 0
        /// to 3.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.TableLayout.ItemTemplateBase itemTemplateBase1 = new DevExpress.XtraEditors.TableLayout.ItemTemplateBase();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition1 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition2 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition3 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition4 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement1 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
            DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement2 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
            DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement3 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
            DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement4 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition1 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            price_offer_listbox = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)price_offer_listbox).BeginInit();
            SuspendLayout();
            //
            // labelControl1
            //
            labelControl1.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelControl1.Appearance.Options.UseFont = true;
            labelControl1.Location = new Point(12, 12);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(220, 19);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "Ирсэн бүх үнийн санал";
            //
            // price_offer_listbox
            //
            price_offer_listbox.ItemHeight = 30;
            price_offer_listbox.Location = new Point(12, 40);
            price_offer_listbox.Name = "price_offer_listbox";
            price_offer_listbox.Size = new Size(676, 460);
            price_offer_listbox.TabIndex = 1;
            tableColumnDefinition1.Length.Value = 150D;
            tableColumnDefinition2.Length.Value = 230D;
            tableColumnDefinition3.Length.Value = 110D;
            itemTemplateBase1.Columns.Add(tableColumnDefinition1);
            itemTemplateBase1.Columns.Add(tableColumnDefinition2);
            itemTemplateBase1.Columns.Add(tableColumnDefinition3);
            itemTemplateBase1.Columns.Add(tableColumnDefinition4);
            templatedItemElement1.Appearance.Normal.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            templatedItemElement1.Appearance.Normal.Options.UseFont = true;
            templatedItemElement1.FieldName = "price";
            templatedItemElement1.Text = "price";
            templatedItemElement1.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            templatedItemElement1.TextLocation = new Point(5, 0);
            templatedItemElement2.ColumnIndex = 1;
            templatedItemElement2.FieldName = "company";
            templatedItemElement2.Text = "company";
            templatedItemElement2.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            templatedItemElement3.ColumnIndex = 2;
            templatedItemElement3.FieldName = "user";
            templatedItemElement3.Text = "user";
            templatedItemElement3.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            templatedItemElement4.Appearance.Normal.ForeColor = Color.FromArgb(0, 0, 192);
            templatedItemElement4.Appearance.Normal.Options.UseForeColor = true;
            templatedItemElement4.ColumnIndex = 3;
            templatedItemElement4.FieldName = "date_time";
            templatedItemElement4.Text = "date_time";
            templatedItemElement4.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleRight;
            templatedItemElement4.TextLocation = new Point(-5, 0);
            itemTemplateBase1.Elements.Add(templatedItemElement1);
            itemTemplateBase1.Elements.Add(templatedItemElement2);
            itemTemplateBase1.Elements.Add(templatedItemElement3);
            itemTemplateBase1.Elements.Add(templatedItemElement4);
            itemTemplateBase1.Name = "template1";
            tableRowDefinition1.Length.Value = 30D;
            itemTemplateBase1.Rows.Add(tableRowDefinition1);
            price_offer_listbox.Templates.Add(itemTemplateBase1);
            //
            // Auction_price_list
            //
            AutoScaleDimensions = new SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(700, 512);
            Controls.Add(price_offer_listbox);
            Controls.Add(labelControl1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Auction_price_list";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Үнийн санал дэлгэрэнгүй";
            Load += Auction_price_list_Load;
            ((System.ComponentModel.ISupportInitialize)price_offer_listbox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
