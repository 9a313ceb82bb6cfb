/*
 * Drives the Exchange store anti-virus pane through ConsoleFixture. Clicks and action values are
 * set on the pane, and queued dialog steps fill the stores and scan pages of the settings dialog
 * that taskItem3_Click opens. SaveAndRestart then writes the configuration and connects a fresh
 * console, which the test reads back. A second test writes the VSAPI working days and hours
 * straight into the back-end config, then checks that confirming the stores page without changes
 * leaves them as they were.
 */
using System;
using System.Windows.Forms;
using autoconfigLib;
using PMAdminControls;
using PMAdminControls.CustomControls;
using Xunit;

/// <summary>C32: the store anti-virus pane, its settings dialog (stores and scan pages), save and a new console.</summary>
public class StoreAntiVirusTests : ConsoleFixture
{
    /// <summary>
    /// Reads through the current admin manager, so after SaveAndRestart it reflects the newly
    /// connected console.
    /// </summary>
    private IVSAPISettings Vsapi
    {
        get { return BackEnd.ExchangeStoreConfig.VSAPISettings; }
    }

    [Fact]
    public void C32_StoreActionsScheduleAndScanOptionsAreSavedAndShownAgain()
    {
        ExchangeAntiVirusPane pane = ShowPane<ExchangeAntiVirusPane>();
        Click(Get<StatusIndicator>(pane, "InfStoreScanEnabledIndicator"));
        Get<PolicyExpandoLbl>(pane, "EISSOnInfection").TitleRowActionSelectedMappedValue = 2;
        Get<PolicyExpandoLbl>(pane, "EISSOnEncryptedAtt").TitleRowActionSelectedMappedValue = 4;
        // Queued before taskItem3_Click, because the fixture's timer hands this step the next
        // modal dialog it sees.
        Dialogs(form =>
        {
            ExchangeStoreSettingsPage stores = Find<ExchangeStoreSettingsPage>(form);
            Get<CheckBox>(stores, "chkEnableBkGroundScanHours").Checked = true;
            Get<CheckBox>(stores, "chkMon").Checked = false;
            Get<CheckBox>(stores, "chkSat").Checked = true;
            // Only the time of day is compared later, so the date part does not matter.
            Get<DateTimePicker>(stores, "timeFrom").Value = new DateTime(9997, 1, 1, 7, 30, 0);
            Get<DateTimePicker>(stores, "timeTo").Value = new DateTime(9997, 1, 1, 19, 15, 0);
            Get<CheckBox>(Find<ExchangeStoreScanSettingsPage>(form), "chkScanInsideArchv").Checked = false;
            OK(form);
        });
        Call(pane, "taskItem3_Click", null, EventArgs.Empty);

        // DialogsDone runs first inside SaveAndRestart, so a failing dialog step surfaces here
        // rather than after the save.
        SaveAndRestart();

        pane = ShowPane<ExchangeAntiVirusPane>();
        // The indicator clicked once before the save reads back as off on the new console.
        Assert.False(Get<StatusIndicator>(pane, "InfStoreScanEnabledIndicator").Status);
        Assert.Equal(2, Get<PolicyExpandoLbl>(pane, "EISSOnInfection").TitleRowActionSelectedMappedValue);
        Assert.Equal(4, Get<PolicyExpandoLbl>(pane, "EISSOnEncryptedAtt").TitleRowActionSelectedMappedValue);
        bool shown = false;
        Dialogs(form =>
        {
            ExchangeStoreSettingsPage stores = Find<ExchangeStoreSettingsPage>(form);
            Assert.True(Get<CheckBox>(stores, "chkEnableBkGroundScanHours").Checked);
            Assert.False(Get<CheckBox>(stores, "chkMon").Checked);
            Assert.True(Get<CheckBox>(stores, "chkSat").Checked);
            Assert.Equal(new TimeSpan(7, 30, 0), Get<DateTimePicker>(stores, "timeFrom").Value.TimeOfDay);
            Assert.Equal(new TimeSpan(19, 15, 0), Get<DateTimePicker>(stores, "timeTo").Value.TimeOfDay);
            Assert.False(Get<CheckBox>(Find<ExchangeStoreScanSettingsPage>(form), "chkScanInsideArchv").Checked);
            shown = true;
            // Cancel closes the dialog without changes; the fixture counts a step that leaves
            // DialogResult at None as a failure.
            form.DialogResult = DialogResult.Cancel;
        });
        Call(pane, "taskItem3_Click", null, EventArgs.Empty);
        // Rethrows any dialog step error; shown then proves the step actually ran.
        DialogsDone();
        Assert.True(shown);
    }

    [Fact]
    public void WorkingDaysAndHoursAreKeptWhenTheStoresPageIsConfirmedUnchanged()
    {
        // Three bits of the day mask are set, and times are in minutes since midnight: 7*60+45 is
        // 465 for 07:45, and 23*60+59 is 1439 for 23:59.
        Vsapi.WorkingDays = 1 + 4 + 64;
        Vsapi.WorkingHoursStart = 7 * 60 + 45;
        Vsapi.WorkingHoursEnd = 23 * 60 + 59;
        ExchangeAntiVirusPane pane = ShowPane<ExchangeAntiVirusPane>();
        // Presses OK on the opened dialog with every page left as it loaded.
        Dialogs(OK);
        Call(pane, "taskItem3_Click", null, EventArgs.Empty);

        Assert.Equal(1 + 4 + 64, Vsapi.WorkingDays);
        Assert.Equal(7 * 60 + 45, Vsapi.WorkingHoursStart);
        Assert.Equal(23 * 60 + 59, Vsapi.WorkingHoursEnd);
    }
}
