/*
 * Settings dialog that copies an AppSettings object from the shared AppSession into its controls
 * on Load, writes the edited values back to Session.Cfg when OK is clicked, and shows a preview
 * line built from the phone format and the phone-prefix filter. Some handlers write to Session.Cfg
 * as soon as a control changes, not only on OK. IsInitialized keeps the preview from being rebuilt
 * while Load is still filling the controls. TranslateForm sets the visible captions from the
 * current CT configuration.
 */
using Sunny.UI;
using System;

namespace Obsalin
{
    public partial class FrmIndonetworkCoIdSetting : UIEditForm
    {
        /// <summary>
        /// Shared session whose Cfg object every handler in this form reads and changes directly.
        /// </summary>
        private AppSession Session;
        /// <summary>
        /// Stays false until Load has run SetCfg, so the change events raised while the controls
        /// are first filled do not rebuild the phone-prefix preview.
        /// </summary>
        private bool IsInitialized;
        private System.ComponentModel.IContainer components;
        private Sunny.UI.UITabControl Tab1;
        private System.Windows.Forms.TabPage TabOptions;
        private System.Windows.Forms.TabPage TabFilters;
        private Sunny.UI.UITextBox FilterUrls;
        private Sunny.UI.UILabel LblFilterUrls;
        private Sunny.UI.UILabel LblSecond1;
        private Sunny.UI.UITextBox IntervalListMin;
        private Sunny.UI.UILabel LblIntervalList;
        private Sunny.UI.UILabel LblIntervalListTo;
        private Sunny.UI.UITextBox IntervalListMax;
        private Sunny.UI.UILabel LblIntervalNextPageTo;
        private Sunny.UI.UITextBox IntervalNextPageMax;
        private Sunny.UI.UILabel LblSecond2;
        private Sunny.UI.UITextBox IntervalNextPageMin;
        private Sunny.UI.UILabel LblIntervalNextPage;
        private Sunny.UI.UILabel LblIntervalDetailTo;
        private Sunny.UI.UITextBox IntervalDetailMax;
        private Sunny.UI.UILabel LblSecond3;
        private Sunny.UI.UITextBox IntervalDetailMin;
        private Sunny.UI.UILabel LblIntervalDetail;
        private Sunny.UI.UISymbolButton BtnReset;
        private Sunny.UI.UITextBox Password;
        private Sunny.UI.UILabel LblPassword;
        private Sunny.UI.UITextBox Username;
        private Sunny.UI.UILabel LblUsername;
        private Sunny.UI.UILabel LblLogin;
        private Sunny.UI.UILabel LblInterval;
        private Sunny.UI.UILabel LblOptions;
        private Sunny.UI.UICheckBox IsSaveOnlyHasPhone;
        private Sunny.UI.UILabel FilterPhoneInitialInfo;
        private Sunny.UI.UITextBox FilterPhoneInitial;
        private Sunny.UI.UILabel LblPhoneFormat;
        private Sunny.UI.UILabel LblFilterPhoneInitial;
        private Sunny.UI.UIComboBox PhoneFormat;
        /// <summary>
        /// Gives both tab pages the form's BackColor, adds the form to App.TranslateForms and
        /// applies the captions once before the form is shown.
        /// </summary>
        public FrmIndonetworkCoIdSetting(AppSession session)
        {
            IsInitialized = false;
            components = null;
            InitializeComponent();
            Session = session;
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;
            App.TranslateForms.Add(this);
            TranslateForm();
        }
        /// <summary>
        /// Copies the selected format into Session.Cfg at once, even during the initial SetCfg, and
        /// refreshes the preview only after Load.
        /// </summary>
        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (IsInitialized) SetFilterPhoneInitial();
        }
        private void FrmIndonetworkCoIdSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            IsInitialized = true;
            SetFilterPhoneInitial();
        }
        /// <summary>
        /// Fills the controls from a new AppSettings instance. Events raised by that refill write
        /// some of the new values, such as the phone format and the check box, into Session.Cfg
        /// before OK is clicked.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            SetCfg(new AppSettings());
        }
        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }
        /// <summary>
        /// Step records how far the copy had got, so the debug message can name the failed stage.
        /// Fields assigned before a failing line keep their new values.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            int Step = 0;
            try
            {
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                Step = 2;
                // Before parsing, a box that holds one specific literal gets a fixed replacement
                // text, so that Convert.ToInt32 below receives the replacement.
                if (IntervalListMin.Text == Module1.SERT("븵", 1231994369)) IntervalListMin.Text = Module1.SERT("ﰮ", 119012379);
                if (IntervalListMax.Text == Module1.SERT("ᵳ", 1626938687)) IntervalListMax.Text = Module1.SERT("僡", 1954369744);
                if (IntervalNextPageMin.Text == Module1.SERT("斶", 1303995778)) IntervalNextPageMin.Text = Module1.SERT("瓞", 664106219);
                if (IntervalNextPageMax.Text == Module1.SERT("勮", 346444506)) IntervalNextPageMax.Text = Module1.SERT("雴", 916166333);
                if (IntervalDetailMin.Text == Module1.SERT("㦎", 1371027898)) IntervalDetailMin.Text = Module1.SERT("\uDD66", 645979475);
                if (IntervalDetailMax.Text == Module1.SERT("渌", 1128361528)) IntervalDetailMax.Text = Module1.SERT("딜", 910669093);
                // Drops at most one trailing character from FilterUrls, and only when it equals
                // the given literal.
                if (StringHelper.Right(FilterUrls.Text, 1) == Module1.SERT("썶", 1926415110)) FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - 1);
                Step = 3;
                Session.Cfg.Username = Username.Text;
                // The password is stored only in the form returned by Extensions.EncryptRSA.
                // SetCfg turns it back into plain text with DecryptRSA.
                Session.Cfg.Password = Extensions.EncryptRSA(Password.Text, Module1.SERT("", 309688878));
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                // Convert.ToInt32 throws on text that is not an integer. That jumps to the catch,
                // so the later fields and LastUpdate are not written.
                Session.Cfg.IntervalListMin = System.Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = System.Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = System.Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = System.Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = System.Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = System.Convert.ToInt32(IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = FilterUrls.Text;
                // Reached only when every field above was copied without an exception.
                Session.LastUpdate = System.DateTime.UtcNow;
            }
            catch (System.Exception ex)
            {
                App.Debug(string.Format(Module1.SERT("ܪܘ\u070Fܜݙ܊ܜ܍܍ܐܗܞݙ܊܍ܜ܉ݙ܂݉܄ݙ݃ݙ܂݈܄", 2101086069), Step, ex.Message), Module1.SERT("摢摅摍摄", 304899111));
            }
        }
        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (IsInitialized) SetFilterPhoneInitial();
        }
        /// <summary>
        /// Loads a settings object into the controls. Setting PhoneFormat.SelectedIndex and
        /// FilterPhoneInitial.Text raises their change handlers, which write back to Session.Cfg.
        /// </summary>
        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // Cleared first so a settings object with no stored password does not leave the
            // previous text in the box.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // Selects the item whose text matches the stored format exactly.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
            if (System.String.IsNullOrEmpty(cfg.Password) == false)
                Password.Text = Extensions.DecryptRSA(cfg.Password, Module1.SERT("͇͕͒̈́ͧ̇̅͒̄ͺ͟͠Ϳͽ̇ͫ͢͟ͅͽ", 2039350063));
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }
        public void TranslateForm()
        {
            CT ct = Sunny.UI.BaseConfig<CT>.Current;
            this.Text = ct.Options;
            TabOptions.Text = ct.Options;
            TabFilters.Text = ct.Filters;
            LblLogin.Text = ct.Login;
            LblUsername.Text = ct.Username;
            LblPassword.Text = ct.Password;
            LblOptions.Text = ct.Options;
            IsSaveOnlyHasPhone.Text = ct.IsSaveOnlyHasPhone;
            LblInterval.Text = ct.Interval;
            LblIntervalList.Text = ct.GetList;
            LblIntervalNextPage.Text = ct.NextPage;
            LblIntervalDetail.Text = ct.GetDetail;
            LblSecond1.Text = ct.Seconds;
            LblSecond2.Text = ct.Seconds;
            LblSecond3.Text = ct.Seconds;
            LblFilterUrls.Text = ct.FilterBlockedUrls;
            BtnReset.Text = ct.ResetDefault;
        }
        /// <summary>
        /// Strips one literal character from the prefix filter, saves the result to Session.Cfg and
        /// rebuilds the preview label from it.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            string Info = Module1.SERT("", 317582181);
            try
            {
                // Assigning Text can raise TextChanged, which calls this method again once
                // IsInitialized is true. On that second pass there is nothing left to strip.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(Module1.SERT("炗", 271741100), "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                // The preview list is built only when both a phone format and at least one prefix
                // are present. Otherwise Info keeps its initial value.
                if (!System.String.IsNullOrEmpty(PhoneFormat.Text) && System.String.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                {
                    // Prefix is the part of the format text between the two delimiters. For
                    // example, if Prefix is "X" and the filter splits into "1" and "2", the
                    // entries are "X1" and "X2", each followed by the two-character suffix, and
                    // they are then joined with the two-character separator.
                    string Prefix = StringHelper.GetBetween(PhoneFormat.Text, Module1.SERT("徦", 1822384010), Module1.SERT("敷", 1318413658));
                    if (System.String.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                    {
                        string[] Initials = Extensions.Split(FilterPhoneInitial.Text, Module1.SERT("鎹", 708416382), System.StringSplitOptions.None);
                        System.Collections.Generic.List<string> InitialsInfo = new System.Collections.Generic.List<string>();
                        foreach (string Initial in Initials)
                        {
                            InitialsInfo.Add(Prefix + Initial + Module1.SERT("咧咧", 4412635));
                        }
                        Info = string.Join(Module1.SERT("휱휽", 1885984537), InitialsInfo);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A failure is only logged. Info then keeps whatever value it had, and the label
                // below is still updated.
                App.Debug(Module1.SERT("", 360370106) + ex.Message, Module1.SERT("赘赯赯赲赯", 1038322969));
            }
            // Runs whether or not the try succeeded, and always appends the translated
            // PhoneInitial text to the preview.
            FilterPhoneInitialInfo.Text = Info + Module1.SERT("釲釼", 16749016) + Sunny.UI.BaseConfig<CT>.Current.PhoneInitial;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
