/*
 * Tests the add-on framework's Application against a stubbed client. Each test calls Start, which
 * writes a .b1s package holding two form layouts beside the test executable and then constructs an
 * Application that connects a fresh client. The attributed form classes below tie form types to
 * those layouts. The tests check how system forms are found per open instance and have their items
 * shifted, how raised events reach the matching instance and bubble back, and how a user form
 * opens. Tests run one at a time because each Start replaces the shared client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using B1Studio.Designer.FileManager;
using SAPbouiCOM;
using SAPbouiCOM.Framework;
using Xunit;
using Application = SAPbouiCOM.Framework.Application;

// The tests share Application.SBO_Application and FormBase.m_app.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SAPbouiCOM.Framework.Tests
{
    [Form("TestSys", "SysLayout")]
    public class TestSystemForm : SystemFormBase { }

    [Form("TestUser", "UserLayout")]
    public class TestUserForm : UserFormBase { }

    /// <summary>
    /// No layout name is given. The constructor's LoadBefore handler clears BubbleEvent, and the
    /// events test uses this to check that a cancelled load registers no form.
    /// </summary>
    [Form("TestCancel", "")]
    public class TestCancelledForm : SystemFormBase
    {
        public TestCancelledForm()
        {
            LoadBefore += (SBOItemEventArg pVal, out bool BubbleEvent) => BubbleEvent = false;
        }
    }

    public class ApplicationTests
    {
        // Stored client size 400 x 500; the client opens forms at 300 x 400.
        private const string SysLayout = "<Application><forms><action type=\"update\"><form uid=\"stored\" client_height=\"400\" client_width=\"500\"><items><action type=\"add\">"
            + "<item uid=\"Lower\" top=\"350\" left=\"20\" width=\"80\"/><item uid=\"Right\" top=\"120\" left=\"450\" width=\"40\"/>"
            + "</action></items></form></action></forms></Application>";

        private const string UserLayout = "<Application><forms><action type=\"add\"><form uid=\"U1\" FormType=\"StoredType\" client_height=\"200\" client_width=\"300\"/></action></forms></Application>";

        private static Forms Forms
        {
            get { return Application.SBO_Application.Forms; }
        }

        /// <summary>
        /// Writes the package beside the test exe, or removes it, then starts as an add-on does.
        /// </summary>
        private static Application Start(bool withPackage = true)
        {
            // The package is named after the entry assembly, so an executable named Tests reads
            // Tests.b1s from its own folder.
            string package = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), Assembly.GetEntryAssembly().GetName().Name + ".b1s");
            // Deleting first means a start without a package really finds none, whatever an
            // earlier test left behind.
            File.Delete(package);
            if (withPackage)
            {
                B1SFileManagerEx manager = new B1SFileManagerEx { B1sPackageName = package };
                manager.Initialize();
                manager.CreateNewProject("VSIcreated", "project");
                manager.CreateNewFile("VSIcreated", "SysLayout", "form");
                manager.SetFileContent("VSIcreated", "SysLayout", SysLayout);
                manager.CreateNewFile("VSIcreated", "UserLayout", "form");
                manager.SetFileContent("VSIcreated", "UserLayout", UserLayout);
                manager.SaveAllFiles();
            }

            // The stub client only checks that the connection string is non-empty, and each
            // connect creates a new client object.
            return new Application("test-connection");
        }

        [Fact]
        public void Start_ConnectsAFreshClientAndReadsThePackageBesideTheExe()
        {
            Start(withPackage: false);
            SAPbouiCOM.Application first = Application.SBO_Application;
            Assert.NotNull(first);
            // With no package, a new user form is not alive; the same construction after a start
            // with the package is alive.
            Assert.False(new TestUserForm().Alive);

            Start();
            Assert.NotSame(first, Application.SBO_Application);
            Assert.True(new TestUserForm().Alive);
        }

        [Fact]
        public void SystemForms_EachOpenedFormGetsItsOwnInstanceWithTheResourceItemsMoved()
        {
            Application app = Start();
            IForm first = Forms.Add("TestSys");
            IForm second = Forms.Add("TestSys");

            SystemFormBase one = app.GetSystemForm("TestSys");
            // The second argument selects the second opened instance of the form type; without it
            // the first instance is returned.
            SystemFormBase two = app.GetSystemForm("TestSys", 2);
            Assert.IsType<TestSystemForm>(one);
            Assert.NotSame(one, two);
            Assert.Same(first, one.UIAPIRawForm);
            Assert.Same(second, two.UIAPIRawForm);
            Assert.True(one.Alive);
            // OrigH holds the height the client opened the form at, 300, not the stored 400.
            Assert.Equal(300, one.OrigH);

            // Past the half, items move by the size difference of 100; the others stay.
            Assert.Equal(250, first.Items.Item("Lower").Top);
            Assert.Equal(20, first.Items.Item("Lower").Left);
            Assert.Equal(120, first.Items.Item("Right").Top);
            // Right's left of 450 lies past half the width, so it moves by 500 minus 400 to 350,
            // while its top of 120 stays.
            Assert.Equal(350, first.Items.Item("Right").Left);
            Assert.Equal(250, second.Items.Item("Lower").Top);

            // Constructing a system form directly throws; instances come from GetSystemForm.
            Assert.Throws<InvalidOperationException>(() => new TestSystemForm());
        }

        [Fact]
        public void Events_ReachTheInstanceOfTheirFormAndBubbleBackToTheClient()
        {
            Application app = Start();
            IForm raw = Forms.Add("TestSys");
            SystemFormBase form = app.GetSystemForm("TestSys");
            List<string> seen = new List<string>();
            form.ClickBefore += (SBOItemEventArg pVal, out bool BubbleEvent) =>
            {
                seen.Add("ClickBefore " + pVal.FormUID);
                BubbleEvent = false;
            };
            form.DataAddAfter += (ref BusinessObjectInfo pVal) => seen.Add("DataAddAfter " + pVal.FormUID);
            form.CloseAfter += pVal => seen.Add("CloseAfter " + form.Alive);

            EventForm events = Forms.GetEventForm("TestSys");
            // Raise returns the bubble flag: false after the handler cleared it, and true for a
            // form UID that no add-on instance owns.
            Assert.False(events.Raise("ClickBefore", raw.UniqueID));
            Assert.True(events.Raise("ClickBefore", "not-an-add-on-form"));
            events.Raise("DataAddAfter", raw.UniqueID);
            raw.Close();

            // CloseAfter still sees the form alive; only after the close completes is it dead and
            // no longer found.
            Assert.Equal(new[] { "ClickBefore " + raw.UniqueID, "DataAddAfter " + raw.UniqueID, "CloseAfter True" }, seen);
            Assert.False(form.Alive);
            Assert.Null(app.GetSystemForm("TestSys"));

            // A load that the form's own LoadBefore cancels leaves no form to find.
            Forms.Add("TestCancel");
            Assert.Null(app.GetSystemForm("TestCancel"));
        }

        [Fact]
        public void UserForm_OpensWithItsOwnTypeAndReceivesItsEvents()
        {
            Start();
            TestUserForm form = new TestUserForm();

            IForm raw = form.UIAPIRawForm;
            // The raw form takes its type from the Form attribute rather than the layout's
            // StoredType, while its UID U1 comes from the layout.
            Assert.Equal("TestUser", raw.TypeEx);
            Assert.Same(raw, Forms.Item("U1"));
            Assert.True(form.Alive);

            string clicked = null;
            form.ClickAfter += pVal => clicked = pVal.FormUID;
            Forms.GetEventForm("TestUser").Raise("ClickAfter", "U1");
            Assert.Equal("U1", clicked);
        }
    }
}
