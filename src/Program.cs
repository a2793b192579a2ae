/*
 * Entry point that needs six command-line arguments and passes them in order to the Auction
 * window. It returns 2 with a usage line when fewer are given, and 0 once the window closes.
 */
using auction_forest_desktop.Function;
using auction_forest_desktop.Moduls;
using System;
using System.Configuration;
using System.Windows.Forms;

namespace auction_forest_desktop
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs its UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 6)
            {
                Console.Error.WriteLine("usage: auction_forest_desktop request_id auction_id org_id auction_user_id auction_name auction_group_name");
                return 2;
            }
            // When the API_url app setting is missing, function.API_url keeps the value it already
            // holds.
            function.API_url = ConfigurationManager.AppSettings["API_url"] ?? function.API_url;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            function.count_dialog++;
            Application.Run(new Auction(args[0], args[1], args[2], args[3], args[4], args[5]));
            return 0;
        }
    }
}
