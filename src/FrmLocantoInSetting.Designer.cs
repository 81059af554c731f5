namespace Obsalin
{
    using Sunny.UI;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FrmLocantoInSetting
    {
        private void InitializeComponent()
        {
            this.Tab1 = new UITabControl();
            this.TabOptions = new TabPage();
            this.TabFilters = new TabPage();
            this.Tab1.TabPages.AddRange(new[] { this.TabOptions, this.TabFilters });
            Put(this.TabOptions, this.LblLogin = new UILabel(), 10, 10, 400);
            Put(this.TabOptions, this.LblUsername = new UILabel(), 10, 40, 120);
            Put(this.TabOptions, this.Username = new UITextBox(), 140, 40, 270);
            Put(this.TabOptions, this.LblPassword = new UILabel(), 10, 70, 120);
            Put(this.TabOptions, this.Password = new UITextBox { PasswordChar = '*' }, 140, 70, 270);
            Put(this.TabOptions, this.LblOptions = new UILabel(), 10, 110, 400);
            Put(this.TabOptions, this.IsSaveOnlyHasPhone = new UICheckBox(), 10, 140, 400);
            Put(this.TabOptions, this.LblInterval = new UILabel(), 10, 180, 400);
            this.IntervalRow(210, this.LblIntervalList = new UILabel(), this.IntervalListMin = new UITextBox(), this.LblTo1 = new UILabel(), this.IntervalListMax = new UITextBox(), this.LblSecond1 = new UILabel());
            this.IntervalRow(240, this.LblIntervalNextPage = new UILabel(), this.IntervalNextPageMin = new UITextBox(), this.LblTo2 = new UILabel(), this.IntervalNextPageMax = new UITextBox(), this.LblSecond2 = new UILabel());
            this.IntervalRow(270, this.LblIntervalDetail = new UILabel(), this.IntervalDetailMin = new UITextBox(), this.LblTo3 = new UILabel(), this.IntervalDetailMax = new UITextBox(), this.LblSecond3 = new UILabel());
            Put(this.TabFilters, this.LblPhoneFormat = new UILabel { Text = "Phone format" }, 10, 10, 120);
            Put(this.TabFilters, this.PhoneFormat = new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 140, 10, 270);
            string left = Module1.SERT("ë", 13107395), right = Module1.SERT("\uF8A4", 1896413325);
            this.PhoneFormat.Items.AddRange(new object[] { left + "+62" + right + " 812 3456 789", left + "+1" + right + " 555 123 4567", left + "+44" + right + " 7911 123456" });
            Put(this.TabFilters, this.LblFilterPhoneInitial = new UILabel { Text = "Phone initial" }, 10, 40, 120);
            Put(this.TabFilters, this.FilterPhoneInitial = new UITextBox(), 140, 40, 270);
            Put(this.TabFilters, this.FilterPhoneInitialInfo = new UILabel(), 10, 70, 400);
            this.FilterPhoneInitialInfo.Height = 40;
            Put(this.TabFilters, this.LblFilterUrls = new UILabel(), 10, 120, 400);
            Put(this.TabFilters, this.FilterUrls = new UITextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, 10, 150, 400);
            this.FilterUrls.Height = 170;
            Put(this, this.Tab1, 10, 10, 440);
            this.Tab1.Height = 370;
            Put(this, this.BtnReset = new UISymbolButton(), 10, 390, 160);
            this.BtnReset.Height = 30;
            this.ClientSize = new Size(460, 430);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += this.FrmLocantoInSetting_Load;
            this.BtnReset.Click += this.BtnReset_Click;
            this.FilterPhoneInitial.TextChanged += this.FilterPhoneInitial_TextChanged;
            this.IsSaveOnlyHasPhone.CheckedChanged += this.IsSaveOnlyHasPhone_CheckedChanged;
            this.PhoneFormat.SelectedIndexChanged += this.PhoneFormat_SelectedIndexChanged;
            this.Username.TextChanged += this.Username_TextChanged;
            this.Password.TextChanged += this.Password_TextChanged;
            this.FilterUrls.TextChanged += this.FilterUrls_TextChanged;
            foreach (UITextBox box in new[] { this.IntervalListMin, this.IntervalListMax, this.IntervalNextPageMin, this.IntervalNextPageMax, this.IntervalDetailMin, this.IntervalDetailMax })
            {
                box.TextChanged += this.Interval_TextChanged;
            }
        }

        private void IntervalRow(int y, params Control[] row)
        {
            int[] x = { 10, 140, 205, 230, 300 }, width = { 120, 60, 20, 60, 100 };
            for (int i = 0; i < row.Length; i++)
            {
                Put(this.TabOptions, row[i], x[i], y, width[i]);
            }
            row[2].Text = "-";
        }

        private static void Put(Control parent, Control control, int x, int y, int width)
        {
            control.SetBounds(x, y, width, 24);
            parent.Controls.Add(control);
        }
    }
}
