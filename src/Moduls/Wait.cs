/*
 * A small wait form, centred on screen, always on top and hidden from the taskbar, that only
 * builds its single label.
 */
using System.Drawing;
using System.Windows.Forms;

namespace auction_forest_desktop.Moduls
{
    public class Wait : DevExpress.XtraWaitForm.WaitForm
    {
        public Wait()
        {
            InitializeComponent();
        }

        // ══════════════════════════════════════════════════════
        //  DESIGNER
        // ══════════════════════════════════════════════════════
        private DevExpress.XtraEditors.LabelControl labelControl1;

        private void InitializeComponent()
        {
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            SuspendLayout();
            //
            // labelControl1
            //
            labelControl1.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelControl1.Appearance.Options.UseFont = true;
            labelControl1.Location = new Point(24, 26);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(170, 19);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "Түр хүлээнэ үү...";
            //
            // Wait
            //
            AutoScaleDimensions = new SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(246, 73);
            Controls.Add(labelControl1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "Wait";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Wait";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
