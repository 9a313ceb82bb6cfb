/*
 * Shows a bound list of ServerListData objects as grid rows and keeps the grid's selected row and
 * the binding's current position in step. Setting DataSource or DataMember, or a BindingContext
 * change, picks a CurrencyManager. Its ListChanged, PositionChanged and CurrentChanged events then
 * insert, rewrite, remove, move or rebuild rows. The flags positionChanging, selectionChanging and
 * updatingAllData stop those handlers and the grid's SelectionChanged handler from feeding back
 * into each other. Every row built by createRow also starts a background thread that waits on its
 * server's transitions and runs the host-assigned refresh, connect, disconnect and reset
 * callbacks. After each list change, the worst SortStatus across all servers sets the header
 * status icon.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Collections.Specialized;
using static Evtenia.Utils.Trace;
using PMAdminControls.Properties;
using PMAdminControls.Utils;
using autoconfigLib;

namespace PMAdminControls.CustomControls
{
    public partial class ServerGrid : UserControl
    {
        /// <summary>
        /// Host callbacks, assigned through the write-only internal properties below. Each is
        /// checked for null at the moment of use, so an unset callback is simply skipped, and
        /// Connect then reports false. Because the worker threads read them at call time, a later
        /// assignment takes effect on the next transition.
        /// </summary>
        private Action<ServerListData> refreshServerAdditionalData;
        private Func<ServerListData, bool> connectServer;
        private Action<ServerListData> disconnectServer;
        private Action<ServerListData> resetServerAdditionalData;

        internal Action<ServerListData> RefreshServerAdditionalData { set { refreshServerAdditionalData = value; } }
        internal Func<ServerListData, bool> ConnectServer { set { connectServer = value; } }
        internal Action<ServerListData> DisconnectServer { set { disconnectServer = value; } }
        internal Action<ServerListData> ResetServerAdditionalData { set { resetServerAdditionalData = value; } }

        /// <summary>
        /// dataSource and dataMember select the bound list. dataManager is the CurrencyManager
        /// whose events this control is currently subscribed to.
        /// </summary>
        object dataSource = null;
        string dataMember = "";
        CurrencyManager dataManager;
        [DefaultValue(null)]
        [Category("Data")]
        [TypeConverter( "System.Windows.Forms.Design.DataSourceConverter, System.Design" )]
        public
        object DataSource
        {
			get
			{
				return dataSource;
			}
			set
			{
				// Assigning the same reference again returns early, so rows are rebuilt and worker
				// threads started only when the source really changes.
				if( dataSource == value )
					return;
				dataSource = value;
				tryDataBinding();
            }
        }

        [DefaultValue( "")]
        [Editor( "System.Windows.Forms.Design.DataMemberListEditor, System.Design",
			"System.Drawing.Design.UITypeEditor, System.Drawing" )]
        [Category( "Data" )]
        public
        string DataMember
        {
			get
			{
				return dataMember;
			}
			set
			{
				// An unchanged member name is ignored for the same reason as in DataSource.
				if( dataMember == value )
					return;
				dataMember = value;
				tryDataBinding();
			}
		}

		/// <summary>
		/// A DataSource set while the control has no BindingContext yet is bound only when this
		/// event arrives.
		/// </summary>
		protected override void OnBindingContextChanged( EventArgs e )
		{
			tryDataBinding();
			base.OnBindingContextChanged( e );
		}


		/// <summary>
		/// Resolves the CurrencyManager for DataSource/DataMember, moves the event subscriptions
		/// from the old manager to the new one, and rebuilds all rows. It returns with nothing
		/// changed when the source or context is missing, when the lookup throws ArgumentException,
		/// or when the resolved manager is the one already in use.
		/// </summary>
		private void tryDataBinding()
		{
			if( DataSource == null || BindingContext == null )
				return;
            CurrencyManager mgr;
			try
			{
				// An ArgumentException here, such as for a DataMember path the source does not
				// have, leaves the previous manager and its rows in place.
				mgr = (CurrencyManager)BindingContext[DataSource, DataMember];
			}
			catch( ArgumentException )
			{
				return;
			}
			// The same manager means subscriptions and rows are already current. Returning here
			// avoids clearing every row and starting a new worker thread per item in
			// updateAllData.
			if( dataManager == mgr )
				return;
			// Unsubscribing first keeps the old list's events from editing rows that now belong to
			// the new list.
			if( dataManager != null )
			{
				dataManager.ListChanged -= listHandler;
				dataManager.PositionChanged -= positionChangedHandler;
				dataManager.CurrentChanged -= dataManager_CurrentChanged;
			}
			dataManager = mgr;

			if( dataManager != null )
			{
				// listHandler and positionChangedHandler are created in the constructor before
				// InitializeComponent, so they are set by the time any binding happens.
				dataManager.ListChanged += listHandler;
				dataManager.PositionChanged += positionChangedHandler;
                dataManager.CurrentChanged += dataManager_CurrentChanged;
			}
			updateAllData();
		}

        /// <summary>
        /// prev is the item that was current last time; it is used to restore the position after
        /// unwanted current-item changes and to notify the outgoing item. positionChanging is true
        /// while this control itself moves the position or selection, so SelectionChanged and
        /// CurrentChanged do not treat that as a user choice.
        /// </summary>
        ServerListData prev = null;
        bool positionChanging = false;

        void dataManager_CurrentChanged(Object sender, EventArgs e)
        {
            // When Manipulations.check_gui_thread returns true, the handler returns before
            // touching prev or the position.
            if (Manipulations.check_gui_thread(this))
                return;

            // since the databinding code resets the selected item when "current item changed" events
            // arrive at the wrong times (e.g item added/deleted), we reset it back to what it was.
            if (prev != null && !positionChanging && !selectionChanging)
                dataManager.Position = dataManager.List.IndexOf(prev);

            // After any restore, the current item is compared with the old one, and notifications
            // go out only when they differ. Example: prev = A, current becomes B, so
            // A.BecomeNotCurrent() is called, prev becomes B, and B.BecomeCurrent() is called. A
            // repeated event for B sends nothing.
            ServerListData crnt = (ServerListData)dataManager.Current;
            ServerListData old = prev;
            if (old != null && crnt != old) old.BecomeNotCurrent();
            prev = (ServerListData)dataManager.Current;
            if (crnt != null && crnt != old) crnt.BecomeCurrent();
        }

        /// <summary>
        /// Describes the list item at idx for log lines. Instead of throwing, it returns a fixed
        /// marker text for a null manager, an index out of range (ListChangedEventArgs uses -1 for
        /// an unused index), a null item, a non-ServerListData item or a null name.
        /// </summary>
        static string svrname(CurrencyManager dataManager, int idx)
        {
            if (dataManager == null) return "null dataManager";
            if (idx >= dataManager.Count) return "none";
            if (idx < 0) return "none";
            if (dataManager.List == null) return "null list";
            Object o = dataManager.List[idx];
            if (o == null) return "null object";
            ServerListData s = o as ServerListData;
            if (s == null) return "not serverlistdata";
            if (s.Name == null) return "null name";
            return s.Name;
        }

        /// <summary>
        /// Like svrname but for the current item. Count is tested before Current because
        /// CurrencyManager.Current throws when the list is empty.
        /// </summary>
        static string crntsvrname(CurrencyManager dataManager)
        {
            if (dataManager == null) return "null dataManager";

            if (dataManager.Count == 0) return "no items";

            if (dataManager.Current == null) return "null object";

            ServerListData s = dataManager.Current as ServerListData;
            if (s == null) return "not serverlistdata";

            if (s.Name == null) return "null name";

            return s.Name;
        }
 
        /// <summary>
        /// Hash code of the current server, matching the "SVR {0}" identifiers the worker threads
        /// log with. It is 0 in each case where no ServerListData is current.
        /// </summary>
        static int crntsvrhashcode(CurrencyManager dataManager)
        {
            if (dataManager == null) return 0;

            if (dataManager.Count == 0) return 0;

            if (dataManager.Current == null) return 0;

            ServerListData s = dataManager.Current as ServerListData;
            if (s == null) return 0;

            return s.GetHashCode();
        }
 
		/// <summary>
		/// Mirrors one list change into the grid so that row i always shows list item i, then
		/// recomputes the overall status icon. Both log lines are written before the thread check,
		/// so they appear even when the handler returns early.
		/// </summary>
		private void dataManager_ListChanged( Object sender, ListChangedEventArgs e )
		{
            using (new LogFuncScope())
            {
                LogInf(String.Format("current: {0}({1})", crntsvrhashcode(dataManager), crntsvrname(dataManager)));
                LogInf(String.Format("ListChanged: Type {0}, OldIdx {1}({4}), NewIdx {2}({5}), Property {3}",
                    e.ListChangedType,
                    e.OldIndex, e.NewIndex,
                    e.PropertyDescriptor != null ? e.PropertyDescriptor.DisplayName : "null property",
                    svrname(dataManager, e.OldIndex), svrname(dataManager, e.NewIndex)));

                if (Manipulations.check_gui_thread(this))
                    return;

                switch (e.ListChangedType)
                {
                    case ListChangedType.ItemAdded:
                        // The first item added rebuilds everything through updateAllData, which
                        // also selects the current row. Later additions insert just one row at
                        // NewIndex and call NeedNewData on the item.
                        if (dataManager.List.Count == 1)
                            updateAllData();
                        else
                        {
                            ServerListData svr = (ServerListData)dataManager.List[e.NewIndex];
                            // createRow also starts the new item's worker thread, not just its
                            // row.
                            dataGridView1.Rows.Insert(e.NewIndex, createRow(svr));
                            svr.NeedNewData();
                        }
                        break;
                    case ListChangedType.ItemChanged:
                        // Rewrites every cell of the row at NewIndex from the item's current Name,
                        // Status and MaybeData.
                        changeRow(dataGridView1.Rows[e.NewIndex], (ServerListData)dataManager.List[e.NewIndex]);
                        break;
                    case ListChangedType.ItemDeleted:
                        // For ItemDeleted, NewIndex is the index the removed item had, which is
                        // also the index of its row.
                        dataGridView1.Rows.RemoveAt(e.NewIndex);
                        break;
                    case ListChangedType.ItemMoved:
                        // positionChanging stays true through the move, so the position and
                        // selection changes below do not come back through SelectionChanged or
                        // CurrentChanged. The earlier value is restored in finally rather than
                        // cleared, so an outer caller's flag survives.
                        dataGridView1.SuspendLayout();
                        bool oldPositionChanging = positionChanging;
                        try
                        {
                            positionChanging = true;
                            LogInf(String.Format("oi: {2}, prev {0}, ni: {1}", prev.GetHashCode(), dataManager.List[e.NewIndex].GetHashCode(), dataManager.List[e.OldIndex].GetHashCode()));
                            // If the previously current item sits at either index, the position is
                            // set to that index. The row is then moved from OldIndex to NewIndex
                            // and the row at the position is selected. Example: current item at
                            // index 4 moves to 1, so Position = 1, row 4 is removed and reinserted
                            // at 1, and row 1 is selected.
                            if (prev == dataManager.List[e.NewIndex])
                            {
                                dataManager.Position = e.NewIndex;
                            }
                            if (prev == dataManager.List[e.OldIndex])
                            {
                                dataManager.Position = e.OldIndex;
                            }

                            DataGridViewRow r = dataGridView1.Rows[e.OldIndex];
                            dataGridView1.Rows.RemoveAt(e.OldIndex);
                            dataGridView1.Rows.Insert(e.NewIndex, r);
                            do_syncronise_position();
                        }
                        finally
                        {
                            positionChanging = oldPositionChanging;
                            dataGridView1.ResumeLayout();
                        }
                        break;
                    // A reset or any change to the item properties rebuilds all rows.
                    case ListChangedType.Reset:
                    case ListChangedType.PropertyDescriptorAdded:
                    case ListChangedType.PropertyDescriptorDeleted:
                    case ListChangedType.PropertyDescriptorChanged:
                        updateAllData();
                        break;
                }
                // Overall status starts at NORMAL. An ERROR always wins, a WARNING counts only if
                // no ERROR has been seen, and other SortStatus values change nothing. Example:
                // NORMAL, WARNING, ERROR, WARNING gives ERROR. An empty list gives NORMAL. This
                // runs after every change type.
                SavexDefs.ServerStatus.SVX_SERVER_STATUS status = SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_NORMAL;
                foreach (ServerListData server in dataManager.List)
                {
                    switch (server.SortStatus)
                    {
                        case SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_ERROR:
                            status = SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_ERROR; break;
                        case SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_WARNING:
                            if (status != SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_ERROR)
                                status = SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_WARNING;
                            break;
                    }
                }
                // Maps the overall status to the header icon and its tooltip text.
                switch (status)
                {
                    case SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_NORMAL:
                        pctStatus.BackgroundImage = Resources.system_status_ok;
                        toolTip1.SetToolTip(pctStatus, Resources.OK_TEXT);
                        break;
                    case SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_WARNING:
                        pctStatus.BackgroundImage = Resources.system_status_alert;
                        toolTip1.SetToolTip(pctStatus, Resources.WARNING_TEXT);
                        break;
                    case SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_ERROR:
                        pctStatus.BackgroundImage = Resources.system_status_critical;
                        toolTip1.SetToolTip(pctStatus, Resources.ERROR_TEXT);
                        break;

                }
            }
        }


        /// <summary>
        /// Selects the grid row for the new position unless SelectionChanged caused the move
        /// (selectionChanging), the selected row already matches, or the grid has no rows.
        /// positionChanging is true meanwhile, so the selection this causes is ignored by
        /// SelectionChanged. It is reset in finally, including after the early returns.
        /// </summary>
        void dataManager_PositionChanged(Object sender, EventArgs e)
        {
            using (new LogFuncScope())
            {
                if (Manipulations.check_gui_thread(this))
                    return;

                positionChanging = true;
                try
                {
                    if (selectionChanging) return;
                    if (dataGridView1.SelectedRows.Count > 0 && dataManager.Position == dataGridView1.SelectedRows[0].Index) return;
                    if (dataGridView1.Rows.Count == 0) return;

                    do_syncronise_position();
                }
                finally
                {
                    positionChanging = false;
                }
            }
        }

        /// <summary>
        /// Selects the row whose index equals the binding position, relying on rows matching list
        /// order. An empty manager, or a position outside 0..Count-1 such as -1, leaves the
        /// selection untouched.
        /// </summary>
        void do_syncronise_position()
        {
            using (new LogFuncScope())
            {
                if (dataManager.Count == 0) return;
                if (dataManager.Position < 0 || dataManager.Position >= dataManager.Count) return;
                dataGridView1.Rows[dataManager.Position].Selected = true;
            }
        }

		private List<System.Threading.Thread> thread_list = new List<System.Threading.Thread>();

        /// <summary>
        /// Makes the UI culture equal to the formatting culture, so Resources texts are looked up
        /// for the same culture used to format values such as the update time. After
        /// InitializeComponent, header height resizing is disabled and the logo column is made
        /// non-resizable.
        /// </summary>
        public ServerGrid()
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            listHandler = new ListChangedEventHandler(dataManager_ListChanged);
            positionChangedHandler = new EventHandler(dataManager_PositionChanged);
            InitializeComponent();
			dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView1.Columns[0].Resizable = DataGridViewTriState.False;
        }

        /// <summary>
        /// Maps a job name to its grid column: "SMTP" goes to 2 (colSmtpScanning) and "Realtime
        /// Store" to 3 (colExchangeScanning). The comparison is exact and case-sensitive, and any
        /// other name throws.
        /// </summary>
        static int jobColumn(string job)
        {
            if (job.Equals("SMTP")) return 2;
            if (job.Equals("Realtime Store")) return 3;
            throw new Exception("Not all SavexDefs.JobName cases are handled");
        }

		/// <summary>
		/// Writes a job's state text and colour into its column. Unavailable is red, running black
		/// and stopped orange-red. A null status, meaning the server lacks that capability, shows
		/// the short not-applicable text in black, and an unlisted enum value throws.
		/// SelectionForeColor is set as well so the colour stays when the row is selected.
		/// </summary>
		private void changeRowJobState(DataGridViewRow dataGridRow, SavexDefs.JobStatus.SVX_JOB_STATUS? status, string job)
		{
			string text;
            Color color;

			if (status.HasValue)
			{
				switch (status.Value)
				{
					case SavexDefs.JobStatus.SVX_JOB_STATUS.SVX_JOB_STATE_UNAVAILABLE:
						text = Resources.UNAVAILABLE; color = Color.Red; break;
					case SavexDefs.JobStatus.SVX_JOB_STATUS.SVX_JOB_STATE_RUNNING:
						text = Resources.RUNNING; color = Color.Black; break;
					case SavexDefs.JobStatus.SVX_JOB_STATUS.SVX_JOB_STATE_STOPPED:
						text = Resources.STOPPED; color = Color.OrangeRed; break;
					default:
						throw new Exception("Not all SavexDefs.JobStatus cases are handled");
				}
            }
			else { text = Resources.NOT_APPLICABLE_SHORT; color = Color.Black; }

            int job_column = jobColumn(job);
			dataGridRow.Cells[job_column].Value = text;
			dataGridRow.Cells[job_column].Style.ForeColor = color;
			dataGridRow.Cells[job_column].Style.SelectionForeColor = color;
		}


        /// <summary>
        /// Fills one row from svrdata by column index, in the order the columns were added in
        /// InitializeComponent. Column 0 is the status icon, 1 the name, 2 and 3 the job states, 4
        /// the last update and 5 the outbreak. Columns 6 and 7 are not written here. A null Name
        /// shows as empty text.
        /// </summary>
        private void changeRow(DataGridViewRow dataGridRow, ServerListData svrdata)
        {
			dataGridRow.Cells[1].Value = svrdata.Name ?? "";

			if (!svrdata.Status.HasValue)
			{
				// Status is set to null by the worker thread at the start of a refresh, so the
				// reloading icon shows until RefreshServerData stores a new status. Any non-NORMAL
				// status shows the error icon.
				dataGridRow.Cells[0].Value = Resources.server_reloading;
			}
			else
			{
				if (svrdata.Status == SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_NORMAL)
					dataGridRow.Cells[0].Value = Resources.server;
				else
					dataGridRow.Cells[0].Value = Resources.server_with_error;
			}

			if (svrdata.MaybeData != null)
			{
				changeRowJobState(dataGridRow, svrdata.MaybeData.SMTPJobState, "SMTP");

				changeRowJobState(dataGridRow, svrdata.MaybeData.STOREJobState, "Realtime Store");

				SetLastUpdateTime(dataGridRow, svrdata.MaybeData.UpdateStatus,svrdata.MaybeData.UpdateTime);

				// valid = true makes SetOutbreakStatus evaluate the two statuses. The else branch
				// passes false and gets "---".
				SetOutbreakStatus(dataGridRow, svrdata.MaybeData.SMTPOutbreakStatus, svrdata.MaybeData.STOREOutbreakStatus, true);

			}
			else
			{
				dataGridRow.Cells[2].Value = "---";
				dataGridRow.Cells[2].Style.ForeColor = Color.Black;
				dataGridRow.Cells[2].Style.SelectionForeColor = Color.Black;
				dataGridRow.Cells[3].Value = "---";
				dataGridRow.Cells[3].Style.ForeColor = Color.Black;
				dataGridRow.Cells[3].Style.SelectionForeColor = Color.Black;
				SetLastUpdateTime(dataGridRow, null, null);

				SetOutbreakStatus(dataGridRow, null, null, false);
			}
		}

		/// <summary>
		/// Builds a detached row shaped for this grid's columns and filled by changeRow, then
		/// starts a background thread with svrdata as its argument. The thread loops with no exit:
		/// it waits for the server's next target state, runs the steps for it, and reports the
		/// result. Being a background thread, it ends with the process.
		/// </summary>
		private DataGridViewRow createRow(ServerListData svrdata)
		{
			DataGridViewRow row = new DataGridViewRow();
			row.CreateCells(dataGridView1);
			changeRow(row, svrdata);

			Thread t = new Thread(delegate(Object data)
			{
				ServerListData server = (ServerListData)data;
				while (true)
				{
					// WaitForTransition blocks until a new target state is requested. Every pass
					// ends with FinaliseTransition(target, failure), even for a target no case
					// handles, with failure still false.
					ServerListData.State target = server.WaitForTransition();
					LogInf(String.Format("SVR {0}: Targetting state {1}", server.GetHashCode(), target));
					bool failure = false;
					switch (target)
					{
						// Clears Status so the reloading icon shows, starts the spinner, reloads
						// the row data, connects, then refreshes the lower pane. failure is set
						// true before RefreshRowData, so an exception there or in Connect is
						// reported as failure, and afterwards it reflects Connect's result.
						// RefreshData stops the spinner in its finally, and the catch stops it
						// only when failure is true, so each path after the spinner starts also
						// stops it.
						case ServerListData.State.RefreshedDataConnected:
							try
							{
								LogInf(String.Format("SVR {0}: Schedule the server status icon to \"updating\"", server.GetHashCode()));
								Manipulations.set_data<ServerListData>(this, delegate(ServerListData s)
								{
									s.Status = null;
								}, server);

								LogInf(String.Format("SVR {0}: Schedule the spinner to start", server.GetHashCode()));
								Manipulations.set_data<ServerListData>(this, delegate(ServerListData s) { s.LoadingAdditionalData = true; }, server);

								failure = true;
								RefreshRowData(server);

								failure = !Connect(server);

								RefreshData(server);
							}
							catch (Exception ex)
							{
								Evtenia.Utils.Trace.LogException(ex);
								if (failure)
									Manipulations.set_data<ServerListData>(this, delegate(ServerListData s) { s.LoadingAdditionalData = false; }, server);
							}
							break;
						// Same opening steps as the connected refresh, but it disconnects instead
						// and never calls RefreshData. The spinner is stopped in finally, and
						// failure stays false even when an exception is logged.
						case ServerListData.State.RefreshedDataDisconnected:
							try
							{
								LogInf(String.Format("SVR {0}: Schedule the server status icon to \"updating\"", server.GetHashCode()));
								Manipulations.set_data<ServerListData>(this, delegate(ServerListData s)
								{
									s.Status = null;
								}, server);

								LogInf(String.Format("SVR {0}: Schedule the spinner to start", server.GetHashCode()));
								Manipulations.set_data<ServerListData>(this, delegate(ServerListData s) { s.LoadingAdditionalData = true; }, server);

								RefreshRowData(server);

								Disconnect(server);
							}
							catch (Exception ex)
							{
								Evtenia.Utils.Trace.LogException(ex);
							}
							finally
							{
								LogInf(String.Format("SVR {0}: Schedule the spinner to stop", server.GetHashCode()));
								Manipulations.set_data<ServerListData>(this, delegate(ServerListData s) { s.LoadingAdditionalData = false; }, server);
							}
							break;
						// Disconnects and then runs the reset callback. If Disconnect throws,
						// CleanupData is skipped and the exception is only logged.
						case ServerListData.State.ResetDataDisconnected:
							try
							{
								Disconnect(server);

								CleanupData(server);
							}
							catch (Exception ex)
							{
								Evtenia.Utils.Trace.LogException(ex);
							}
							break;
						// Connects without reloading any data. A false result or an exception
						// reports failure.
						case ServerListData.State.StaleDataConnected:
							try
							{
								failure = !Connect(server);
							}
							catch (Exception ex)
							{
								failure = true;
								Evtenia.Utils.Trace.LogException(ex);
							}
							break;
						// Disconnects only. Errors are logged and not reported as failure.
						case ServerListData.State.StaleDataDisconnected:
							try
							{
								Disconnect(server);
							}
							catch (Exception ex)
							{
								Evtenia.Utils.Trace.LogException(ex);
							}
							break;
					}
					server.FinaliseTransition(target, failure);
				}
			});
			t.SetApartmentState(ApartmentState.STA);
			t.IsBackground = true;
			t.Start(svrdata);

			return row;
		}

		/// <summary>
		/// CleanupData, Connect, Disconnect and RefreshRowData each wrap one step in a trace Scope
		/// named with the server's hash code. Each logs any exception and rethrows it, so the
		/// worker loop's catch decides the outcome.
		/// </summary>
		private void CleanupData(ServerListData server)
		{
			using (new Scope(String.Format("SVR {0}: Cleanup the lower pane data", server.GetHashCode())))
			{
				try
				{
					if (resetServerAdditionalData != null) resetServerAdditionalData(server);
				}
				catch (Exception ex)
				{
					Evtenia.Utils.Trace.LogException(ex);
					throw;
				}
			}
		}

		private bool Connect(ServerListData server)
		{
			using (new Scope(String.Format("SVR {0}: Connect", server.GetHashCode())))
			{
				try
				{
					// No connect callback counts as a failed connection.
					return connectServer != null && connectServer(server);
				}
				catch (Exception ex)
				{
					Evtenia.Utils.Trace.LogException(ex);
					throw;
				}
			}
		}

		private void Disconnect(ServerListData server)
		{
			using (new Scope(String.Format("SVR {0}: Disconnect", server.GetHashCode())))
			{
				try
				{
					if (disconnectServer != null) disconnectServer(server);
				}
				catch (Exception ex)
				{
					Evtenia.Utils.Trace.LogException(ex);
					throw;
				}
			}
		}

		private void RefreshRowData(ServerListData server)
		{
			using (new Scope(String.Format("SVR {0}: refresh grid row data", server.GetHashCode())))
			{
				try
				{
					RefreshServerData(server);
				}
				catch (Exception ex)
				{
					Evtenia.Utils.Trace.LogException(ex);
					throw;
				}
			}
		}

		/// <summary>
		/// Runs the lower-pane refresh callback, if one is set, and in every case schedules the
		/// spinner to stop in finally, whether the callback ran, was absent or threw.
		/// </summary>
		private void RefreshData(ServerListData server)
		{
			try
			{
				using (new Scope(String.Format("SVR {0}: Refresh lower pane data", server.GetHashCode())))
				{
					try
					{
						if (refreshServerAdditionalData != null) refreshServerAdditionalData(server);
					}
					catch (Exception ex)
					{
						Evtenia.Utils.Trace.LogException(ex);
						throw;
					}
				}
			}
			finally
			{
				LogInf(String.Format("SVR {0}: Schedule the spinner to stop", server.GetHashCode()));
                Manipulations.set_data<ServerListData>(this, delegate(ServerListData s) { s.LoadingAdditionalData = false; }, server);
			}
		}

		/// <summary>
		/// Clears the grid and adds one row per list item in list order, so row i matches item i.
		/// The current item gets BecomeCurrent and the rest NeedNewData, then the current row is
		/// selected. updatingAllData makes SelectionChanged ignore the selection churn from
		/// clearing and adding rows, and it is reset in finally. Each rebuild starts a new worker
		/// thread per item through createRow.
		/// </summary>
		private void updateAllData()
		{
            updatingAllData = true;
            try
            {
                // clear the table data
                dataGridView1.Rows.Clear();
                DataGridViewRow rd;
                foreach (ServerListData item in dataManager.List)
                {
                    rd = createRow(item);
                    dataGridView1.Rows.Add(rd);
                    if (dataManager.Current == item) item.BecomeCurrent();
                    else item.NeedNewData();
                }
                do_syncronise_position();
            }
            finally
            {
                updatingAllData = false;
            }
        }

        /// <summary>
        /// Built once in the constructor and subscribed or unsubscribed in tryDataBinding.
        /// </summary>
        ListChangedEventHandler listHandler;
        EventHandler positionChangedHandler;
#region additional properties 
        private string groupName = null;
    /// <summary>
    /// Custom-paints only the header cell of column 0 (RowIndex -1): a gray one-pixel frame around
    /// a fill in the header's back colour, then the server-group image at (7,6). The cell is marked
    /// handled so default painting is skipped. Rectangles start at 0,0 rather than
    /// CellBounds.Location, which lines up because row headers are hidden and this is the first,
    /// frozen column.
    /// </summary>
    private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
        if (e.ColumnIndex == 0 && e.RowIndex == -1)
        {
            Brush b = new SolidBrush(e.CellStyle.BackColor);
            Rectangle rect = new Rectangle(0, 0, e.CellBounds.Width, e.CellBounds.Height);
            e.Graphics.FillRectangle(Brushes.Gray, rect);
            rect = new Rectangle(1, 1, e.CellBounds.Width - 2, e.CellBounds.Height - 2);
            e.Graphics.FillRectangle(b, rect);
            b.Dispose();
            e.Graphics.DrawImage(
                   Resources.server_group,
                   new Point(7, 6));
            e.Handled = true;
        }
    }

    /// <summary>
    /// The setter also puts the text in column 1's header. RefreshServerData reads GroupName to
    /// reach each server, and LoadServerEx sets it before adding any server.
    /// </summary>
    public string GroupName
    {
      get { return groupName; }
      set
      {
        groupName = value;
        dataGridView1.Columns[1].HeaderText = groupName;
      }
    }

		/// <summary>
		/// Fills column 4. Success shows the time formatted by DateTime.ToString in black, or empty
		/// text if no time was given. Cancelled, failed and unknown show red resource texts, and a
		/// null status shows "---". Any other enum value throws.
		/// </summary>
		private void SetLastUpdateTime(DataGridViewRow dataGridRow, SavexDefs.UpdateStatus.SVX_UPDATE_STATUS? status, DateTime? time)
		{
			if (status.HasValue)
			{
				switch (status.Value)
				{
					case SavexDefs.UpdateStatus.SVX_UPDATE_STATUS.SVX_UPDATE_STATE_SUCCESS:
						if (time.HasValue)
						{
							dataGridRow.Cells[4].Value = time.Value.ToString();
							dataGridRow.Cells[4].Style.ForeColor = Color.Black;
							dataGridRow.Cells[4].Style.SelectionForeColor = Color.Black;
						}
						else
						{
							dataGridRow.Cells[4].Value = "";
							dataGridRow.Cells[4].Style.ForeColor = Color.Black;
							dataGridRow.Cells[4].Style.SelectionForeColor = Color.Black;
						}
						break;
					case SavexDefs.UpdateStatus.SVX_UPDATE_STATUS.SVX_UPDATE_STATE_CANCELLED:
						dataGridRow.Cells[4].Value = Resources.CANCELLED;
						dataGridRow.Cells[4].Style.ForeColor = Color.Red;
						dataGridRow.Cells[4].Style.SelectionForeColor = Color.Red;
						break;
					case SavexDefs.UpdateStatus.SVX_UPDATE_STATUS.SVX_UPDATE_STATE_FAILED:
						dataGridRow.Cells[4].Value = Resources.FAILED;
						dataGridRow.Cells[4].Style.ForeColor = Color.Red;
						dataGridRow.Cells[4].Style.SelectionForeColor = Color.Red;
						break;
					case SavexDefs.UpdateStatus.SVX_UPDATE_STATUS.SVX_UPDATE_STATE_UNKNOWN:
						dataGridRow.Cells[4].Value = Resources.UNKNOWN;
						dataGridRow.Cells[4].Style.ForeColor = Color.Red;
						dataGridRow.Cells[4].Style.SelectionForeColor = Color.Red;
						break;
					default:
						throw new Exception("Not all SavexDefs.UpdateStatus.SVX_UPDATE_STATUS cases are handled");
				}
			}
			else
			{
				dataGridRow.Cells[4].Value = "---";
				dataGridRow.Cells[4].Style.ForeColor = Color.Black;
				dataGridRow.Cells[4].Style.SelectionForeColor = Color.Black;
			}
		}

		/// <summary>
		/// The setter shows or hides colExchangeScanning by name. LoadServerEx sets it from the
		/// admin manager's store capability query.
		/// </summary>
		bool storeCapable = false;
		public bool StoreCapable
		{
			get { return storeCapable; }
			set
			{
				storeCapable = value;
				dataGridView1.Columns["colExchangeScanning"].Visible = storeCapable;
			}
		}

		/// <summary>
		/// The setter shows or hides colSmtpScanning by name. LoadServerEx sets it from the SMTP
		/// capability query.
		/// </summary>
		bool smtpCapable = false;
		public bool SmtpCapable
		{
			get { return smtpCapable; }
			set
			{
				smtpCapable = value;
				dataGridView1.Columns["colSmtpScanning"].Visible = smtpCapable;
			}
		}

        bool selectionChanging = false;
        /// <summary>
        /// Pushes a user's row choice into dataManager.Position, ignoring selections this control
        /// makes itself (positionChanging, updatingAllData). selectionChanging makes
        /// PositionChanged skip and CurrentChanged skip its restore while the position is set.
        /// Example: the user clicks row 3 while Position is 1, so Position becomes 3 and
        /// CurrentChanged moves prev from item 1 to item 3.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            using (new Evtenia.Utils.Trace.LogFuncScope())
            {
                if (positionChanging)
                    return;
                if (updatingAllData)
                    return;
                selectionChanging = true;
                try
                {
                    if (dataGridView1.SelectedRows.Count < 1) return;
                    int idx = dataGridView1.SelectedRows[0].Index;
                    if (dataManager.Position == idx) return;
                    dataManager.Position = idx;
                    do_syncronise_position();
                }
                finally
                {
                    selectionChanging = false;
                }
            }
        }

        /// <summary>
        /// Runs fn and returns its result. On an exception it shows an error box with the details,
        /// using the lost-connection text for a COMException and the restart text for anything
        /// else, then rethrows so the caller still fails.
        /// </summary>
        private static T MsgBoxOnError<T>(Func<T> fn)
        {
            try
            {
                return fn();
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                PMMessageBox.ShowError(Resources.CONNECTION_TO_DATABASESERVER_LOST_TRY_AGAIN, ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                PMMessageBox.ShowError(Resources.ERROR_RESTART_MMC, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Fetches the group name, capability flags and server list, then replaces the contents of
        /// data with one new ServerListData&lt;Data, Row&gt; per name. The fetch as a whole goes
        /// through Functional.with_retries with ReconnectToServer as the second delegate, and each
        /// query has its own with_retries(2u). data.Clear runs only after the fetch, so a failure,
        /// rethrown from MsgBoxOnError, leaves the existing entries.
        /// </summary>
        internal void LoadServerEx<Data, Row>(IAdminManager adminManager, ServerBindingList<Data, Row> data) where Row : BusinessObject<Data>, new()
        {
            var list = MsgBoxOnError<StringCollection>(delegate
            {
                return Functional.with_retries<StringCollection>(2u, delegate
                {

                    Manipulations.set_data(this, delegate { GroupName = Functional.with_retries<String>(2u, () => adminManager.ConnectedGroupName); });
                    Manipulations.set_data(this, delegate { StoreCapable = Functional.with_retries<bool>(2u, () => adminManager.ServerHasExchangeStoreCapability()); });
                    Manipulations.set_data(this, delegate { SmtpCapable = Functional.with_retries<bool>(2u, () => adminManager.ServerHasSMTPCapability()); });
                    return Functional.with_retries<StringCollection>(2u, () => adminManager.GetServerList());
                },
                () => adminManager.ReconnectToServer());
            });

            Manipulations.set_data(this, data.Clear);
            foreach (string s in list)
            {
                // Each new item starts with only Name set and is passed to set_data as the
                // argument to add.
                ServerListData<Data, Row> svr = new ServerListData<Data, Row>();
                svr.Name = s;
                Manipulations.set_data(this, delegate(ServerListData<Data, Row> added) { data.Add(added); }, svr);
            }
        }

        #endregion
#region Refresh Methods

    private static void SetDataCell(DataGridViewRow dataGridRow, int indx, Color color, string text)
    {
        dataGridRow.Cells[indx].Value = text;
        dataGridRow.Cells[indx].Style.ForeColor = color;
        dataGridRow.Cells[indx].Style.SelectionForeColor = color;
    }

    /// <summary>
    /// Sets column 5, tried in order: both null gives unknown; each null or OUTBREAK_UNKNOWN gives
    /// no; presence on one side only gives that side in red; any check disabled gives disabled;
    /// both present gives the combined red text. A nullable compared with a value is false when
    /// null. Example: SMTP PRESENT and STORE CHECK_DISABLED gives "SMTP" in red, because presence
    /// is tested before disabled. Any combination matching none of these throws.
    /// </summary>
    private void SetOutbreakStatus(DataGridViewRow dataGridRow, SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS? SMTPStatus, SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS? STOREStatus, bool valid)
    {
        if (valid)
        {
            if (!(STOREStatus.HasValue || SMTPStatus.HasValue))
                SetOutbreakText(dataGridRow, 5, Resources.UNKNOWN);
            else if ((!SMTPStatus.HasValue || SMTPStatus == SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS.OUTBREAK_UNKNOWN) &&
                     (!STOREStatus.HasValue || STOREStatus == SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS.OUTBREAK_UNKNOWN))
                SetOutbreakText(dataGridRow, 5, Resources.NO);
            else if (SMTPStatus == SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS.OUTBREAK_PRESENT &&
                    !(STOREStatus.HasValue && STOREStatus == SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS.OUTBREAK_PRESENT))
                SetOutbreakTextAttention(dataGridRow, 5, Resources.SMTP);
            else if (STOREStatus == SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS.OUTBREAK_PRESENT &&
                    !(SMTPStatus.HasValue && SMTPStatus == SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS.OUTBREAK_PRESENT))
                SetOutbreakTextAttention(dataGridRow, 5, Resources.STORE);
            else if ((SMTPStatus.HasValue && SMTPStatus == SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS.OUTBREAK_CHECK_DISABLED) ||
                  (STOREStatus.HasValue && STOREStatus == SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS.OUTBREAK_CHECK_DISABLED))
                SetOutbreakText(dataGridRow, 5, Resources.DISABLED);
            else if (SMTPStatus == SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS.OUTBREAK_PRESENT &&
                     STOREStatus == SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS.OUTBREAK_PRESENT)
                SetOutbreakTextAttention(dataGridRow, 5, Resources.SMTP_STORE_LIST);
            else
                throw new Exception("Not all outbreak status cases are handled");
        }
        else
            SetOutbreakText(dataGridRow, 5, "---");
    }

    /// <summary>
    /// Red text for column 5 when an outbreak is present.
    /// </summary>
    private void SetOutbreakTextAttention(DataGridViewRow dataGridRow, int index, string outbreak)
    {
        dataGridRow.Cells[index].Value = outbreak;
        dataGridRow.Cells[index].Style.ForeColor = Color.Red;
        dataGridRow.Cells[index].Style.SelectionForeColor = Color.Red;
    }

    /// <summary>
    /// Black text for the other outbreak results and the "---" placeholder.
    /// </summary>
    private
    void SetOutbreakText(DataGridViewRow dataGridRow, int index, string outbreak)
    {
        dataGridRow.Cells[index].Value = outbreak;
        dataGridRow.Cells[index].Style.ForeColor = Color.Black;
        dataGridRow.Cells[index].Style.SelectionForeColor = Color.Black;
    }

    /// <summary>
    /// Queries one server on the worker thread through GroupMemberServer, built from its name and
    /// GroupName. It hands the results to the control through Manipulations.set_data: capability
    /// flags, a status, and a new OtherServerListData. Job and outbreak states are fetched only for
    /// capabilities the flags report, and the others stay null so the row shows not-applicable.
    /// </summary>
    private void RefreshServerData(ServerListData server)
    {
        ServerListData.OtherServerListData otherData = null;
        try
        {
            GroupMemberServer gm = new GroupMemberServer(server.Name, GroupName, 2u);
            PMX_CAPS cap = gm.Capabilities;
            Manipulations.set_data<PMX_CAPS, ServerListData>(this, delegate(PMX_CAPS c, ServerListData s) { s.Capabilities = c; }, cap, server);

            bool hasSMTPCap = (cap & PMX_CAPS.PMX_CAPSHighFlag_SMTPScanning) != 0;
            bool hasSTORECap = (cap & PMX_CAPS.PMX_CAPSHighFlag_RealtimeExchangeStoreScanning) != 0;
            otherData = new ServerListData.OtherServerListData();
            if (hasSMTPCap)
            {
                otherData.SMTPOutbreakStatus = gm.GetOutbreakStatus("SMTP");
                otherData.SMTPJobState = gm.GetJobState("SMTP");
            }
            else
            {
                otherData.SMTPOutbreakStatus = null;
                otherData.SMTPJobState = null;
            }

            if (hasSTORECap)
            {
                otherData.STOREOutbreakStatus = gm.GetOutbreakStatus("Realtime Store");
                otherData.STOREJobState = gm.GetJobState("Realtime Store");
            }
            else
            {
                otherData.STOREOutbreakStatus = null;
                otherData.STOREJobState = null;
            }

            // A failed update-status query does not abort the refresh. The status becomes UNKNOWN
            // with no time, which also forces ERROR below.
            try
            {
                GroupMemberServer.UpdateStatusOuts resp = gm.GetUpdateStatus();
                otherData.UpdateStatus = (SavexDefs.UpdateStatus.SVX_UPDATE_STATUS)resp.status;
                otherData.UpdateTime = (DateTime?)resp.time;
            }
            catch (Exception ex)
            {
                otherData.UpdateStatus = SavexDefs.UpdateStatus.SVX_UPDATE_STATUS.SVX_UPDATE_STATE_UNKNOWN;
                LogWar("Failed to get update status. " + ex.ToString());
            }

            // Per capability, an unavailable job gives ERROR, while a stopped job or a present
            // outbreak gives WARNING unless ERROR is already set. Example: SMTP running with an
            // outbreak gives WARNING, then an unavailable store job raises it to ERROR.
            SavexDefs.ServerStatus.SVX_SERVER_STATUS sortStatus = SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_NORMAL;

            if (hasSMTPCap)
            {
                if (otherData.SMTPJobState == SavexDefs.JobStatus.SVX_JOB_STATUS.SVX_JOB_STATE_UNAVAILABLE)
                    sortStatus = SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_ERROR;
                else if (otherData.SMTPJobState == SavexDefs.JobStatus.SVX_JOB_STATUS.SVX_JOB_STATE_STOPPED && sortStatus != SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_ERROR)
                    sortStatus = SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_WARNING;
                if (otherData.SMTPOutbreakStatus == SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS.OUTBREAK_PRESENT && sortStatus != SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_ERROR)
                    sortStatus = SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_WARNING;
            }

            if (hasSTORECap)
            {
                if (otherData.STOREJobState == SavexDefs.JobStatus.SVX_JOB_STATUS.SVX_JOB_STATE_UNAVAILABLE)
                    sortStatus = SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_ERROR;
                else if (otherData.STOREJobState == SavexDefs.JobStatus.SVX_JOB_STATUS.SVX_JOB_STATE_STOPPED && sortStatus != SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_ERROR)
                    sortStatus = SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_WARNING;
                if (otherData.STOREOutbreakStatus == SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS.OUTBREAK_PRESENT && sortStatus != SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_ERROR)
                    sortStatus = SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_WARNING;
            }

            // Any update status other than success gives ERROR, whatever the job and outbreak
            // checks found.
            if (otherData.UpdateStatus != SavexDefs.UpdateStatus.SVX_UPDATE_STATUS.SVX_UPDATE_STATE_SUCCESS)
                sortStatus = SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_ERROR;

            Manipulations.set_data(this, delegate(SavexDefs.ServerStatus.SVX_SERVER_STATUS v, ServerListData s) { s.Status = v; }, sortStatus, server);
        }
        catch (Exception ex)
        {
            // Any exception above, including building GroupMemberServer or reading capabilities,
            // drops the partial data and marks the server ERROR.
            LogErr(String.Format("{1}\n\n{0}", ex.StackTrace, ex.Message));
            otherData = null;
            Manipulations.set_data(this, delegate(ServerListData s) { s.Status = SavexDefs.ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATE_ERROR; }, server);
        }
        finally
        {
            // The new data, or null after a failure, is swapped into MaybeData, so a failed
            // server's row shows "---" placeholders. EndCurrentEdit is then called on the binding
            // manager.
            Manipulations.set_data(this, delegate(ServerListData s, ServerListData.OtherServerListData d) { s.SwapMaybeData(ref d); }, server, otherData);
            Manipulations.set_data(this, delegate { dataManager.EndCurrentEdit(); });
        }
    }
#endregion
        /// <summary>
        /// True only while updateAllData is rebuilding the rows.
        /// </summary>
        private bool updatingAllData = false;
	}
}
