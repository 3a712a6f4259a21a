/*
 * Starts the Windows Forms application by enabling DevExpress form skins and the bonus and Office
 * skin sets, setting standard rendering defaults, then running the message loop on one shared main
 * form.
 */
using System;
using System.Windows.Forms;
using SyncroKnightApp.UI;

namespace SyncroKnightApp
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>

        [STAThread]
        static void Main()
        {

            DevExpress.Skins.SkinManager.EnableFormSkins();

            DevExpress.UserSkins.BonusSkins.Register();
            DevExpress.UserSkins.OfficeSkins.Register();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;
            // Application.Run blocks until this form closes, so every setup call must stay above
            // it.
            Application.Run(SyncroKnight.Nested.instance);
        }
    }
}
