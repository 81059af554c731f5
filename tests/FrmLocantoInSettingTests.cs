/*
 * Drives the Locanto settings form through its private controls. The tests check that the form
 * shows the session's settings and the CT texts, and that each edit reaches the session's settings
 * at once. They also check that reset brings back defaults and that the session keeps the lists
 * passed to SetData. Each test builds its own session and opens the form with Show.
 */
namespace Obsalin.Tests
{
    using Sunny.UI;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;
    using Xunit;

    public class FrmLocantoInSettingTests
    {
        /// <summary>
        /// Name of the RSA key container that the tests encrypt stored passwords under. The tests
        /// expect the form to show those passwords decrypted, so they and the form must use the
        /// same container.
        /// </summary>
        private static readonly string Key = Module1.SERT("緕緢緢緣", 1054688852);

        private static FrmLocantoInSetting Open(AppSession session)
        {
            FrmLocantoInSetting form = new FrmLocantoInSetting(session);
            // Show raises the Load event wired in InitializeComponent, so the load handler has run
            // before a test reads any control.
            form.Show();
            return form;
        }

        private static T Get<T>(Form form, string name)
        {
            // Reads a private instance field by name through reflection. A misspelled name makes
            // GetField return null, so the call throws NullReferenceException; a wrong T throws
            // InvalidCastException.
            return (T)typeof(FrmLocantoInSetting).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static string Text(Form form, string name)
        {
            return Get<Control>(form, name).Text;
        }

        [Fact]
        public void OpeningShowsTextsAndSettings()
        {
            string stored = "s3cret".EncryptRSA(Key);
            AppSettings cfg = new AppSettings { Username = "ana", Password = stored, IsSaveOnlyHasPhone = true, IntervalDetailMax = 9, FilterUrls = "a.example" };
            using (FrmLocantoInSetting form = Open(new AppSession("c", "n", cfg)))
            {
                // Opening must leave the stored password unchanged, even though the password box
                // shows it decrypted as s3cret.
                Assert.Equal(stored, cfg.Password);
                CT ct = BaseConfig<CT>.Current;
                Assert.Equal(ct.Options, form.Text);
                Assert.Equal(ct.Login, Text(form, "LblLogin"));
                Assert.Equal(ct.GetList, Text(form, "LblIntervalList"));
                Assert.Equal(ct.ResetDefault, Text(form, "BtnReset"));
                Assert.Equal("ana", Text(form, "Username"));
                Assert.Equal("s3cret", Text(form, "Password"));
                Assert.Equal("9", Text(form, "IntervalDetailMax"));
                Assert.Equal("a.example", Text(form, "FilterUrls"));
                Assert.True(Get<CheckBox>(form, "IsSaveOnlyHasPhone").Checked);
                // Opening the form registers it in App.TranslateForms.
                Assert.Contains(form, App.TranslateForms);
            }
        }

        [Fact]
        public void ChoosingPhoneFormatStoresItAndRefreshesPreview()
        {
            AppSession session = new AppSession("c", "n", new AppSettings());
            using (FrmLocantoInSetting form = Open(session))
            {
                // Before any format is chosen, the preview already starts with a fixed text.
                Assert.StartsWith(Module1.SERT("ﶒﶏﶋﶁﷁﷁ", 1238695353), Text(form, "FilterPhoneInitialInfo"));
                Get<ComboBox>(form, "PhoneFormat").SelectedIndex = 1;
                // Choosing item 1 stores that item's whole text, the +1 example, as PhoneFormat.
                Assert.Equal(Text(form, "PhoneFormat"), session.Cfg.PhoneFormat);
                // The preview then starts with the chosen code +1, followed by the stored initials
                // and a fixed suffix.
                Assert.StartsWith("+1" + session.Cfg.FilterPhoneInitial + Module1.SERT("軫軫", 1214090899), Text(form, "FilterPhoneInitialInfo"));
            }
        }

        [Fact]
        public void TypingPhoneInitialsStoresAndListsThem()
        {
            AppSession session = new AppSession("c", "n", new AppSettings());
            using (FrmLocantoInSetting form = Open(session))
            {
                string separator = Module1.SERT("Ƙ", 1513685411), suffix = Module1.SERT("軫軫", 1214090899);
                // Index 0 is the +62 entry, so every listed initial gets +62 in front of it.
                Get<ComboBox>(form, "PhoneFormat").SelectedIndex = 0;
                Get<Control>(form, "FilterPhoneInitial").Text = "81" + separator + "8" + Module1.SERT("\uDB10", 362076983) + "2";
                // The expected stored value keeps 81 and 82 but drops the character typed between
                // the 8 and the 2.
                Assert.Equal("81" + separator + "82", session.Cfg.FilterPhoneInitial);
                // Worked example: the initials 81 and 82 under +62 give +6281 and +6282. Each is
                // followed by the suffix, with fixed text between and after them, and CT's
                // PhoneInitial text comes last.
                string expected = "+6281" + suffix + Module1.SERT("废库", 459366067) + "+6282" + suffix + Module1.SERT("９７", 948698935) + BaseConfig<CT>.Current.PhoneInitial;
                Assert.Equal(expected, Text(form, "FilterPhoneInitialInfo"));
            }
        }

        [Fact]
        public void SaveOnlyHasPhoneReachesSettings()
        {
            AppSession session = new AppSession("c", "n", new AppSettings());
            using (FrmLocantoInSetting form = Open(session))
            {
                // Setting Checked fires CheckedChanged, and its handler must update the settings
                // with no separate save step.
                Get<CheckBox>(form, "IsSaveOnlyHasPhone").Checked = true;
                Assert.True(session.Cfg.IsSaveOnlyHasPhone);
            }
        }

        [Fact]
        public void TypedLoginIntervalsAndUrlsShowWhenOpenedAgain()
        {
            AppSession session = new AppSession("c", "n", new AppSettings());
            using (FrmLocantoInSetting form = Open(session))
            {
                Get<Control>(form, "Username").Text = "bob";
                Get<Control>(form, "Password").Text = "pa55";
                Get<Control>(form, "IntervalListMin").Text = "7";
                // The test expects the non-numeric x to leave IntervalListMax at 5, and the
                // reopened form shows that value.
                Get<Control>(form, "IntervalListMax").Text = "x";
                Get<Control>(form, "FilterUrls").Text = "b.example";
            }
            // After disposal the settings hold the password in a form other than the typed text,
            // yet the reopened form shows pa55 again.
            Assert.NotEqual("pa55", session.Cfg.Password);
            Assert.Equal(5, session.Cfg.IntervalListMax);
            // Reopening with the same session shows that the edits live in session.Cfg, not in the
            // disposed form.
            using (FrmLocantoInSetting form = Open(session))
            {
                Assert.Equal("bob", Text(form, "Username"));
                Assert.Equal("pa55", Text(form, "Password"));
                Assert.Equal("7", Text(form, "IntervalListMin"));
                Assert.Equal("5", Text(form, "IntervalListMax"));
                Assert.Equal("b.example", Text(form, "FilterUrls"));
            }
        }

        [Fact]
        public void ResetBringsBackDefaults()
        {
            AppSettings cfg = new AppSettings { Username = "ana", Password = "s3cret".EncryptRSA(Key), IsSaveOnlyHasPhone = true, IntervalDetailMin = 3, FilterPhoneInitial = "81" };
            AppSession session = new AppSession("c", "n", cfg);
            using (FrmLocantoInSetting form = Open(session))
            {
                // Changing the format first checks that reset also restores PhoneFormat.
                Get<ComboBox>(form, "PhoneFormat").SelectedIndex = 2;
                // PerformClick runs BtnReset_Click, and each field is then compared with a freshly
                // built AppSettings.
                Get<Button>(form, "BtnReset").PerformClick();
                AppSettings defaults = new AppSettings();
                Assert.Equal(defaults.Username, session.Cfg.Username);
                Assert.Equal(defaults.Password, session.Cfg.Password);
                Assert.Equal(defaults.PhoneFormat, session.Cfg.PhoneFormat);
                Assert.Equal(defaults.FilterPhoneInitial, session.Cfg.FilterPhoneInitial);
                Assert.Equal(defaults.IsSaveOnlyHasPhone, session.Cfg.IsSaveOnlyHasPhone);
                Assert.Equal(defaults.IntervalDetailMin, session.Cfg.IntervalDetailMin);
                // The controls refresh as well: the password box empties and the interval box
                // shows the default number.
                Assert.Equal("", Text(form, "Password"));
                Assert.Equal("" + defaults.IntervalDetailMin, Text(form, "IntervalDetailMin"));
            }
        }

        [Fact]
        public void SetDataKeepsListsAndMovesLastUpdate()
        {
            AppSession session = new AppSession("c", "n", new AppSettings());
            // Starting from DateTime.MinValue means any time SetData records compares greater.
            session.LastUpdate = DateTime.MinValue;
            List<Lead> results = new List<Lead>();
            List<Log> logs = new List<Log>();
            session.SetData(results, logs);
            // Assert.Same checks that the session keeps the very list objects passed in, not
            // copies.
            Assert.Same(results, session.Results);
            Assert.Same(logs, session.Logs);
            Assert.True(session.LastUpdate > DateTime.MinValue);
        }
    }
}
