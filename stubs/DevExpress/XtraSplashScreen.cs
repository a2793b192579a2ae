// Stand-in for DevExpress (DevExpress.XtraSplashScreen, DevExpress.XtraWaitForm): a wait form shown until closed.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraWaitForm
{
    public class WaitForm : XtraEditors.XtraForm
    {
    }
}

namespace DevExpress.XtraSplashScreen
{
    public static class SplashScreenManager
    {
        private static Form shown;

        public static void ShowForm(Type type)
        {
            CloseForm();
            // Runs on the caller's thread here; DevExpress uses a thread of its own.
            shown = (Form)Activator.CreateInstance(type);
            shown.Show();
            shown.Refresh();
        }

        public static void CloseForm()
        {
            if (shown != null) shown.Close();
            shown = null;
        }
    }
}
