/*
 * Manages the form's run state: ContinueProcess locks the filter and action controls, shows
 * progress, starts the save timers and calls GetDetail, while Resetter undoes those changes,
 * stamps the session's last update time and saves it. InitFilterUrls splits the configured URL
 * list and hands it to the browser as filters for every resource type, and PrintText advances the
 * progress bar one step per call.
 */
using System;
using Sunny.UI;
using Microsoft.Web.WebView2.Core;
using Obsalin.Shared;

namespace Obsalin
{
    public partial class FrmMidlandComHk : FrmWithCallBack
    {
        private void ContinueProcess()
        {
            BtnContinue.Visible = false;
            // Only the continue button is hidden unless the session's last process equals this
            // value, so any other last process leaves the form idle.
            if (Session.LastProcess == Module1.SERT("", 2074827460))
            {
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;
                Progres.Visible = true;
                BtnExportToExcel.Visible = false;
                Session.IsProcessing = true;
                Session.IsStopScroll = true;            
               
                // The same button now shows the Stop text, so pressing it during the run stops
                // rather than starts.
                this.BtnProses.Text = BaseConfig<CT>.Current.Stop;
                BtnProses.Enabled = true;

                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;

                GetDetail();
            }
        }

        private void StopAction()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        private void InitFilterUrls()
        {
            // A null or empty setting skips the split, so no filter is installed.
            if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                var urls = Session.Cfg.FilterUrls.Split(Module1.SERT("콄", 1128451896), StringSplitOptions.None);
                Browser.InitFilterUrl(urls, CoreWebView2WebResourceContext.All);
            }
        }

        private void Resetter()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;
            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;
            this.BtnProses.Text = BaseConfig<CT>.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            // Export is offered only when at least one result was collected.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;

            Session.LastUpdate = DateTime.UtcNow;
            SaveSession(false);
        }
        private void PrintText()
        {
            Progres.Value += 1;
        }
    }
}
