/*
 * A settings dialog that copies a session's AppSettings into edit controls and writes control
 * changes back into Session.Cfg. On load, SetCfg fills the controls from the session config.
 * SdhInit is then raised, so the password and phone-initial handlers act only after that first
 * fill. The phone-initial preview is rebuilt from the initials text and the chosen phone format.
 * Captions come from BaseConfig<CT>.Current, and the form registers itself in App.TranslateForms.
 */
namespace Obsalin
{
    using Sunny.UI;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class FrmLocantoInSetting : UIEditForm
    {
        private AppSession Session;
        /// <summary>
        /// Stays false until Load has filled the controls. While it is false, Password_TextChanged
        /// does not touch Session.Cfg.Password, so SetCfg's clear-then-decrypt assignments do not
        /// re-encrypt the stored value.
        /// </summary>
        private bool SdhInit;
        private IContainer components;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel LblTo1;
        private UITextBox IntervalListMax;
        private UILabel LblTo2;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel LblTo3;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        public FrmLocantoInSetting(AppSession session)
        {
            this.SdhInit = false;
            this.components = null;
            this.InitializeComponent();
            this.Session = session;
            // The tab pages take the form's back colour so they blend with the edit form.
            this.TabOptions.BackColor = this.BackColor;
            this.TabFilters.BackColor = this.BackColor;
            // Captions are applied right after registration, so the dialog opens already
            // translated.
            App.TranslateForms.Add(this);
            this.TranslateForm();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Only the controls are loaded from a new AppSettings instance; Session.Cfg changes
            // only through the change handlers that run afterwards.
            this.SetCfg(new AppSettings());
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            // Skipped during the first fill because Load calls SetFilterPhoneInitial itself once
            // the flag is set.
            if (this.SdhInit)
            {
                this.SetFilterPhoneInitial();
            }
        }

        private void FrmLocantoInSetting_Load(object sender, EventArgs e)
        {
            // The order matters: fill first, then raise the flag, then build the preview once from
            // the filled values.
            this.SetCfg(this.Session.Cfg);
            this.SdhInit = true;
            this.SetFilterPhoneInitial();
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            // This has no SdhInit guard, so it also writes while SetCfg assigns the checkbox.
            this.Session.Cfg.IsSaveOnlyHasPhone = this.IsSaveOnlyHasPhone.Checked;
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The format is stored even before init; only the preview rebuild waits for the flag.
            this.Session.Cfg.PhoneFormat = this.PhoneFormat.Text;
            if (this.SdhInit)
            {
                this.SetFilterPhoneInitial();
            }
        }

        private void Username_TextChanged(object sender, EventArgs e)
        {
            this.Session.Cfg.Username = this.Username.Text;
        }

        private void Password_TextChanged(object sender, EventArgs e)
        {
            if (this.SdhInit)
            {
                // An empty box stores an empty string instead of a ciphertext. Any other text is
                // RSA-encrypted with the same key SetCfg uses to decrypt.
                this.Session.Cfg.Password = this.Password.Text == "" ? "" : this.Password.Text.EncryptRSA(Module1.SERT("緕緢緢緣", 1054688852));
            }
        }

        private void Interval_TextChanged(object sender, EventArgs e)
        {
            // All six intervals are read again whenever any one interval box changes.
            AppSettings cfg = this.Session.Cfg;
            cfg.IntervalListMin = Number(this.IntervalListMin, cfg.IntervalListMin);
            cfg.IntervalListMax = Number(this.IntervalListMax, cfg.IntervalListMax);
            cfg.IntervalNextPageMin = Number(this.IntervalNextPageMin, cfg.IntervalNextPageMin);
            cfg.IntervalNextPageMax = Number(this.IntervalNextPageMax, cfg.IntervalNextPageMax);
            cfg.IntervalDetailMin = Number(this.IntervalDetailMin, cfg.IntervalDetailMin);
            cfg.IntervalDetailMax = Number(this.IntervalDetailMax, cfg.IntervalDetailMax);
        }

        private static int Number(UITextBox box, int stored)
        {
            int value;
            // The stored value is kept when parsing fails. For example, "15" gives 15, while "" or
            // "1x" returns the stored value unchanged.
            return int.TryParse(box.Text, out value) ? value : stored;
        }

        private void FilterUrls_TextChanged(object sender, EventArgs e)
        {
            this.Session.Cfg.FilterUrls = this.FilterUrls.Text;
        }

        public void SetCfg(AppSettings cfg)
        {
            this.Username.Text = cfg.Username;
            // Cleared first so that a config without a password leaves the box empty rather than
            // showing earlier text.
            this.Password.Text = "";
            this.FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // FindStringExact gives -1 when the saved format is not in the list, and that -1 is
            // assigned as the index.
            this.PhoneFormat.SelectedIndex = this.PhoneFormat.FindStringExact(cfg.PhoneFormat);
            if (!string.IsNullOrEmpty(cfg.Password))
            {
                this.Password.Text = cfg.Password.DecryptRSA(Module1.SERT("緕緢緢緣", 1054688852));
            }
            this.IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            // Concatenating with "" turns each int into its decimal text.
            this.IntervalListMin.Text = "" + cfg.IntervalListMin;
            this.IntervalListMax.Text = "" + cfg.IntervalListMax;
            this.IntervalNextPageMin.Text = "" + cfg.IntervalNextPageMin;
            this.IntervalNextPageMax.Text = "" + cfg.IntervalNextPageMax;
            this.IntervalDetailMin.Text = "" + cfg.IntervalDetailMin;
            this.IntervalDetailMax.Text = "" + cfg.IntervalDetailMax;
            this.FilterUrls.Text = cfg.FilterUrls;
        }

        /// <summary>
        /// Strips a marker from the initials box and saves the cleaned text to Session.Cfg. It
        /// takes the prefix found between two markers in PhoneFormat, appends a fixed suffix to
        /// each prefix-plus-initial pair, and joins them into the preview label text.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            string info = Module1.SERT("ﶒﶏﶋﶁﷁﷁ", 1238695353);
            try
            {
                this.FilterPhoneInitial.Text = this.FilterPhoneInitial.Text.Replace(Module1.SERT("\uDB10", 362076983), "");
                this.Session.Cfg.FilterPhoneInitial = this.FilterPhoneInitial.Text;
                // With no format or no initials, info keeps its default text.
                if (!string.IsNullOrEmpty(this.PhoneFormat.Text) && !string.IsNullOrEmpty(this.FilterPhoneInitial.Text))
                {
                    string prefix = StringHelper.GetBetween(this.PhoneFormat.Text, Module1.SERT("ë", 13107395), Module1.SERT("\uF8A4", 1896413325));
                    if (!string.IsNullOrEmpty(this.FilterPhoneInitial.Text))
                    {
                        // Splitting uses StringSplitOptions.None, so empty pieces between
                        // separators still produce entries made of just the prefix and suffix.
                        string[] items = this.FilterPhoneInitial.Text.Split(Module1.SERT("Ƙ", 1513685411), StringSplitOptions.None);
                        List<string> list = new List<string>();
                        foreach (string initial in items)
                        {
                            list.Add(prefix + initial + Module1.SERT("軫軫", 1214090899));
                        }
                        info = string.Join(Module1.SERT("废库", 459366067), list);
                    }
                }
            }
            catch (Exception exception)
            {
                // On any exception the message is logged and info stays at its last assigned
                // value. The label below is still updated.
                App.Debug(Module1.SERT("＿）８Ｊ％\uFF00８）＞＼＄＃＂）Ｅ＂％８％－\uFF00ｖｌ", 1101660012) + exception.Message, Module1.SERT("緕緢緢緿緢", 1670217104));
            }
            // The PhoneInitial caption from the current translation is always appended after the
            // preview.
            this.FilterPhoneInitialInfo.Text = info + Module1.SERT("９７", 948698935) + BaseConfig<CT>.Current.PhoneInitial;
        }

        /// <summary>
        /// Only the listed controls get captions. The form title, the options tab and LblOptions
        /// all share the Options text.
        /// </summary>
        public void TranslateForm()
        {
            CT current = BaseConfig<CT>.Current;
            this.Text = current.Options;
            this.TabOptions.Text = current.Options;
            this.TabFilters.Text = current.Filters;
            this.LblLogin.Text = current.Login;
            this.LblUsername.Text = current.Username;
            this.LblPassword.Text = current.Password;
            this.LblOptions.Text = current.Options;
            this.IsSaveOnlyHasPhone.Text = current.IsSaveOnlyHasPhone;
            this.LblInterval.Text = current.Interval;
            this.LblIntervalList.Text = current.GetList;
            this.LblIntervalNextPage.Text = current.NextPage;
            this.LblIntervalDetail.Text = current.GetDetail;
            this.LblSecond1.Text = current.Seconds;
            this.LblSecond2.Text = current.Seconds;
            this.LblSecond3.Text = current.Seconds;
            this.LblFilterUrls.Text = current.FilterBlockedUrls;
            this.BtnReset.Text = current.ResetDefault;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it was created, before the
            // base form releases its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
