/*
 * Tests the options dialog and the string and RSA helpers. The first test opens the dialog through
 * the main form's Options button. That click does not return until the dialog closes, so a timer
 * started beforehand fills in the fields and presses OK from inside the dialog. The other tests
 * show the dialog without a modal loop.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Obsalin;
using Xunit;

namespace Tests
{
	public class FrmIndonetworkCoIdSettingTests
	{
		[Fact]
		public void OptionsStoreTheFieldsIntoTheSession()
		{
			using (FrmMidlandComHk form = Ui.Open(Ui.Session(0)))
			{
				FrmIndonetworkCoIdSetting dialog = null;
				string shown = null, info = null;
				Timer timer = new Timer { Interval = 100 };
				timer.Tick += (sender, e) =>
				{
					timer.Stop();
					// The dialog is found as the newest entry in App.TranslateForms, so opening it
					// must add it there.
					dialog = (FrmIndonetworkCoIdSetting)App.TranslateForms.Last();
					shown = Ui.Get<TextBox>(dialog, "IntervalListMax").Text;
					Ui.Get<TextBox>(dialog, "Username").Text = "agent1";
					Ui.Get<TextBox>(dialog, "Password").Text = "secret";
					Ui.Get<TextBox>(dialog, "IntervalDetailMax").Text = "7";
					Ui.Get<TextBox>(dialog, "FilterUrls").Text = "*.png";
					Ui.Get<ComboBox>(dialog, "PhoneFormat").Text = "+852";
					Ui.Get<TextBox>(dialog, "FilterPhoneInitial").Text = "9";
					info = Ui.Get<Label>(dialog, "FilterPhoneInitialInfo").Text;
					Ui.Get<Button>(dialog, "btnOK").PerformClick();
				};
				timer.Start();
				Ui.Get<Button>(form, "BtnOtherOptions").PerformClick();
				AppSettings cfg = Ui.Get<AppSession>(form, "Session").Cfg;
				Assert.Equal("0", shown);
				Assert.StartsWith("9", info);
				Assert.Equal("agent1", cfg.Username);
				Assert.NotEmpty(cfg.Password);
				// The password is stored transformed, not as it was typed.
				Assert.DoesNotContain("secret", cfg.Password);
				Assert.Equal(7, cfg.IntervalDetailMax);
				Assert.Equal("*.png", cfg.FilterUrls);
				Assert.Equal("9", cfg.FilterPhoneInitial);
				Assert.True(dialog.IsDisposed);
			}
		}

		[Fact]
		public void OptionsWithAnIntervalThatIsNotANumberStopThere()
		{
			AppSession session = Ui.Session(0);
			using (FrmIndonetworkCoIdSetting dialog = new FrmIndonetworkCoIdSetting(session))
			{
				dialog.Show();
				Ui.Get<TextBox>(dialog, "Username").Text = "agent1";
				Ui.Get<TextBox>(dialog, "IntervalListMax").Text = "x";
				Ui.Get<TextBox>(dialog, "IntervalDetailMax").Text = "7";
				Ui.Get<Button>(dialog, "btnOK").PerformClick();
				Assert.Equal("agent1", session.Cfg.Username);
				// Both values stay 0. OK stops at the list maximum, which is not a number, after
				// Username was stored but before the detail maximum.
				Assert.Equal(0, session.Cfg.IntervalListMax);
				Assert.Equal(0, session.Cfg.IntervalDetailMax);
			}
		}

		[Fact]
		public void ResetShowsTheDefaults()
		{
			using (FrmIndonetworkCoIdSetting dialog = new FrmIndonetworkCoIdSetting(Ui.Session(0)))
			{
				dialog.Show();
				Ui.Get<TextBox>(dialog, "Username").Text = "agent1";
				Ui.Get<Button>(dialog, "BtnReset").PerformClick();
				Assert.Equal("", Ui.Get<TextBox>(dialog, "Username").Text);
				// Reset puts default values in the fields: here 5 for the list maximum and 1 for
				// the detail minimum, not the session's 0s.
				Assert.Equal("5", Ui.Get<TextBox>(dialog, "IntervalListMax").Text);
				Assert.Equal("1", Ui.Get<TextBox>(dialog, "IntervalDetailMin").Text);
			}
		}

		[Fact]
		public void StringRulesOfTheDialog()
		{
			Assert.Equal("ab", StringHelper.Left("abc", 2));
			Assert.Equal("abc", StringHelper.Left("abc", 5));
			Assert.Equal("bc", StringHelper.Right("abc", 2));
			Assert.Equal("abc", StringHelper.Right("abc", 5));
			Assert.Equal("852", StringHelper.GetBetween("(+852) (9)", "+", ")"));
			Assert.Equal("", StringHelper.GetBetween("(+852", "+", ")"));
			Assert.Equal("", StringHelper.GetBetween("852)", "+", ")"));
			// With StringSplitOptions.None, a trailing separator leaves an empty last entry.
			Assert.Equal(new[] { "9", "6", "" }, "9, 6, ".Split(", ", StringSplitOptions.None));
		}

		[Fact]
		public void PasswordsComeBackOnlyWithTheirOwnKey()
		{
			string password = Extensions.EncryptRSA("secret", "TestKeyA");
			Assert.NotEqual("secret", password);
			Assert.Equal("secret", Extensions.DecryptRSA(password, "TestKeyA"));
			// Each container name holds its own key pair, so text encrypted under one key fails to
			// decrypt under another and comes back as an empty string.
			Assert.Equal("", Extensions.DecryptRSA(password, "TestKeyB"));
		}
	}
}
