/*
 * Plays the client's user from code. Main starts the application and its message loop. On the
 * first idle moment, PlayTheUser opens two forms of type 139 and the settings form, raises a click
 * and a data-add, and reads back sizes and item positions. It then closes the three forms and
 * leaves the loop, while the form classes print each event they receive through Print.
 */
using System;
using SAPbouiCOM;
using SAPbouiCOM.Framework;
using Application = SAPbouiCOM.Framework.Application;

namespace ExampleAddon
{
    /// <summary>
    /// Extends the client's forms of type 139 with the items of the package's OrderExtras layout.
    /// </summary>
    [Form("139", "OrderExtras")]
    public class OrderForm : SystemFormBase
    {
        public OrderForm()
        {
            LoadAfter += pVal => Program.Print("LoadAfter", this, pVal.FormUID);
            // A ref delegate needs its lambda parameter written out with ref and its type; an
            // implicitly typed lambda won't compile here.
            DataAddAfter += (ref BusinessObjectInfo pVal) => Program.Print("DataAddAfter", this, pVal.FormUID);
            CloseAfter += pVal => Program.Print("CloseAfter", this, pVal.FormUID);
        }
    }

    /// <summary>
    /// The add-on's own form, laid out by the package's SettingsForm layout.
    /// </summary>
    [Form("ExampleAddon.Settings", "SettingsForm")]
    public class SettingsForm : UserFormBase
    {
        public SettingsForm()
        {
            ClickAfter += pVal => Program.Print("ClickAfter", this, pVal.FormUID);
            CloseAfter += pVal => Program.Print("CloseAfter", this, pVal.FormUID);
        }
    }

    public static class Program
    {
        private static Application app;

        public static void Main(string[] args)
        {
            app = args.Length > 0 ? new Application(args[0]) : new Application();
            // Idle fires each time the loop finishes its queued messages; the handler removes
            // itself first, so the script runs once.
            System.Windows.Forms.Application.Idle += PlayTheUser;
            app.Run();
        }

        public static void Print(string eventName, FormBase form, string formUID)
        {
            // Left-aligns the event name in 13 columns and the form type in 22;
            // ExampleAddon.Settings, 21 characters, still fits.
            Console.WriteLine("{0,-13} {1,-22} {2}", eventName, form.FormType, formUID);
        }

        /// <summary>
        /// Once the message loop runs, acts as the client's user through the stand-in, then leaves
        /// the loop.
        /// </summary>
        private static void PlayTheUser(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.Idle -= PlayTheUser;
            Forms forms = Application.SBO_Application.Forms;

            IForm order1 = forms.Add("139");
            IForm order2 = forms.Add("139");
            SettingsForm settings = new SettingsForm();
            Console.WriteLine("SettingsForm opened as {0}, type {1}, alive {2}", settings.UIAPIRawForm.UniqueID, settings.UIAPIRawForm.TypeEx, settings.Alive);
            forms.GetEventForm(settings.FormType).Raise("ClickAfter", settings.UIAPIRawForm.UniqueID);
            forms.GetEventForm("139").Raise("DataAddAfter", order2.UniqueID);

            SystemFormBase second = app.GetSystemForm("139", 2);
            Console.WriteLine("GetSystemForm(\"139\", 2): {0} on {1}", second.GetType().Name, second.UIAPIRawForm.UniqueID);
            // Forms.Add opens each form at height 300 and width 400; the arguments print height
            // before width.
            Console.WriteLine("{0} opened at {1} x {2}; its layout was stored at 400 x 500", order1.UniqueID, order1.ClientHeight, order1.ClientWidth);
            foreach (string uid in new[] { "ExNote", "ExTotal" })
            {
                Item item = order1.Items.Item(uid);
                Console.WriteLine("  {0} landed at top {1}, left {2}", uid, item.Top, item.Left);
            }

            order1.Close();
            order2.Close();
            settings.UIAPIRawForm.Close();
            System.Windows.Forms.Application.Exit();
        }
    }
}
