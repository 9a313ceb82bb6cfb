/*
 * Keeps live activity counters and log text for one monitored server, split into a store side and
 * an SMTP side. The constructor builds one StoreUser and one SmtpUser, both tied back to this
 * object, and each reads its data through Owner's AdditionalData. A user exchanges value pairs
 * with its LogSink as an object[2, n] array: row 0 holds value ids and row 1 holds values.
 * SetInitialValues loads the starting counters, ehSetValue applies single updates, and Zero writes
 * zeros back to the sink. Updates and log lines go through Utils.Manipulations.set_data together
 * with the pane set in AMPane.
 */
using System;
using Evtenia.Utils;
using System.Threading;

namespace PMAdminControls
{
	internal partial class ActivityMonitorBusinessObject : BusinessObject<ActivityMonitorData>
	{
	
		/// <summary>
		/// Both users read their data through this reference, so ServerListDataObject is null until
		/// Owner is set.
		/// </summary>
		ServerListData<ActivityMonitorData> owner;

        public ServerListData<ActivityMonitorData> Owner
        {
            get { return owner; }
            set { owner = value; }
        }

		/// <summary>
		/// Both users are created here and handed this instance, so each reaches Owner through it.
		/// </summary>
		public ActivityMonitorBusinessObject()
		{
			storeBusinessObject = new StoreUser (this);
			smtpBusinessObject = new SmtpUser (this);
		}

		public abstract partial class BeaconUser
		{
			/// <summary>
			/// The smtp flag is fixed at construction: the StoreUser constructor passes false and
			/// the SmtpUser constructor passes true. Log lines pass it to AppendLogEntry.
			/// </summary>
			ActivityMonitorBusinessObject owner;
			bool smtp;
			/// <summary>
			/// Only Zero resets this to false. Nothing in this class sets it to true, so callers
			/// set it to ask for a reset.
			/// </summary>
			bool shouldZero = false;

			public BeaconUser (ActivityMonitorBusinessObject owner, bool smtp)
			{
				this.owner = owner;
				this.smtp = smtp;
			}

			/// <summary>
			/// Goes through the owner's field each time, so a later change to Owner is seen here.
			/// </summary>
			public ServerListData<ActivityMonitorData> ServerListDataObject {
				get { return owner.owner; }
			}

			protected bool SMTP {
				get {
					return smtp;
				}
			}
				 
			public bool ShouldZero {
				get {
					return shouldZero;
				}
				set {
					shouldZero = value;
				}
			}
	
			public event EventHandler BeaconChanged;
			beaconLib.ILocalServ m_iLocalServ;	
			/// <summary>
			/// Replacing the beacon moves the event sinks from the old object to the new one before
			/// BeaconChanged is raised.
			/// </summary>
			public beaconLib.ILocalServ Beacon {
				get {
					return m_iLocalServ;
				}
				set {
					// Assigning the same instance again returns early, so its sinks are not
					// detached and reattached and no event is raised.
					if (m_iLocalServ == value)
						return;
					// The old beacon is detached first, so it stops reporting into this user once
					// it is replaced.
					if (m_iLocalServ != null)
						DetachEventSinks (m_iLocalServ);
				
					m_iLocalServ = value;
				
					if (m_iLocalServ != null) 
						AttachEventSinks (m_iLocalServ);
				
					// Handler exceptions are logged and not passed on, so a failing subscriber
					// does not undo the assignment that has already happened.
					if (BeaconChanged == null) return;
					try {
						BeaconChanged (this, EventArgs.Empty);
					} catch(Exception ex) {
						Trace.LogErr ("A BeaconChanged event handler threw an exception");
						Trace.LogException (ex);
					}
				}
			}
        
			/// <summary>
			/// Each subclass maps a value id to one counter field, and NumberOfValues gives how
			/// many ids that side has.
			/// </summary>
			protected abstract void ehSetValue (int lValueID, int newVal);
			protected abstract int NumberOfValues {get;}
			/// <summary>
			/// The subclasses pass this to set_data as its first argument. Log lines also pass it
			/// twice, once as the target and once as the value for the lambda's first parameter.
			/// </summary>
			protected PMAdminControls.ResultPanes.ActivityMonitorPane amPane;
			/// <summary>
			/// Write-only. Assigning the current pane again changes nothing.
			/// </summary>
			public PMAdminControls.ResultPanes.ActivityMonitorPane AMPane 
			{
				set
				{
					if (amPane == value)
						return;
					
					amPane = value;
				}
			}

			/// <summary>
			/// The argument is cast straight to SellaDex.IMsgInfo, so any other object type throws
			/// InvalidCastException.
			/// </summary>
			private void ehMessageForLog(object pDisp)
			{
				using (new Trace.LogFuncScope ()) {
					// Sets this thread's UI culture to match its current culture before the entry
					// is built.
					Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
					SellaDex.IMsgInfo  pMsgInfo = (SellaDex.IMsgInfo) pDisp;
					string message = pMsgInfo.FormattedString;
					// Trailing CR and LF characters are removed, so "text\r\n" is logged as
					// "text". The smtp flag goes in as the lambda's third argument.
					Utils.Manipulations.set_data<PMAdminControls.ResultPanes.ActivityMonitorPane, string, bool> (amPane, 
					                 (am, s, which) => am.AppendLogEntry (s, ServerListDataObject, which),
					                 amPane, message.TrimEnd('\n','\r'), smtp);
				}
			}

			/// <summary>
			/// Does the same as ehMessageForLog, except that it takes a plain string instead of an
			/// IMsgInfo object.
			/// </summary>
			private void ehStringForLog(string str)
			{
				using (new Trace.LogFuncScope ()) {
					Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
					Utils.Manipulations.set_data<PMAdminControls.ResultPanes.ActivityMonitorPane, string, bool> (amPane,
					                 (am, s, which) => am.AppendLogEntry (s, ServerListDataObject, which),
					                 amPane, str.TrimEnd ('\n', '\r'), smtp);
				}
			}

			SellaDex.IEvteniaLogSink m_iLogSink;	
			public event EventHandler LogSinkChanged;
			/// <summary>
			/// Unlike the Beacon setter, no event sinks are attached here. LogSinkChanged is raised
			/// without a try, so a handler's exception reaches the caller after the new sink is
			/// stored.
			/// </summary>
			public SellaDex.IEvteniaLogSink LogSink {
				get {
					return m_iLogSink;
				}
				set {
					if (m_iLogSink == value)
						return;
					m_iLogSink = value;

					if (LogSinkChanged == null) return;
					LogSinkChanged (this, EventArgs.Empty);
				}
			}

            /// <summary>
            /// With no sink, nothing is written, but ShouldZero is still cleared.
            /// </summary>
            public void Zero(System.Windows.Forms.Control logclearingthread)
			{
				if (LogSink != null) {
					// For the store side, NumberOfValues is 6, so this builds row 0 =
					// {0,1,2,3,4,5} (the ids) and row 1 = six zeros.
					object[,] valuepairs = new object[2, NumberOfValues];
					for (int i = 0; i < NumberOfValues; i++) {
						valuepairs [1, i] = 0;
						valuepairs [0, i] = i;
					}
					
					// Any exception from the sink is ignored. The method then continues and clears
					// ShouldZero as if the reset had worked.
					try {
						LogSink.SetValuesAndStrings (valuepairs, SellaDex.SLS_ITEM_CHANGE_METHOD.SLS_ITEM_SET_VALUE);
					} catch {
					}
				}

				ShouldZero = false;
			}
		}

		/// <summary>
		/// Store-side user with six counters, ids 0 to 5.
		/// </summary>
		public class StoreUser : ActivityMonitorBusinessObject.BeaconUser
		{
            public StoreUser(ActivityMonitorBusinessObject owner)
                : base(owner, false)
            {
            }

			/// <summary>
			/// Follows Owner, then AdditionalData, then StoreDataObj with no null checks, so a
			/// missing link throws NullReferenceException. SmtpUser.DataObj instead logs the
			/// problem and returns null.
			/// </summary>
			public ActivityMonitorData.StoreData DataObj
			{
				get {
					return ServerListDataObject.AdditionalData.StoreDataObj;
				}
			}

			/// <summary>
			/// LogSink must be set before calling this, because it is used without a null check.
			/// </summary>
			public void SetInitialValues(ActivityMonitorData.StoreData store)
			{
				// Asks for ids 0 to 5. Row 1 is set to zeros so that every slot holds a boxed int
				// before the call.
				object[,] valuepairs = new object[2, 6];
				
				for (int i = 0; i < 6; i++) {
					valuepairs [0, i] = i;
					valuepairs [1, i] = 0;
				}
				object oPass = valuepairs;
				
				// The array is passed boxed as an object by ref, and the result is cast back to
				// object[,].
				LogSink.GetValuesAndStrings (ref oPass);
				
				valuepairs = (object[,]) oPass;
				
				// Column k is read as value id k, which holds only if the sink returns the columns
				// in the requested order. The (int) casts throw if a slot is not a boxed int.
				store.svx_store_infected_attach_count = (int) valuepairs [1, 1];
				store.svx_store_processed_attach_count = (int) valuepairs [1, 0];
				store.svx_store_quarantined_attach_count = (int) valuepairs [1, 2];
				store.svx_store_replaced_attach_count = (int) valuepairs [1, 3];
				store.svx_store_unscannable_attach_count = (int) valuepairs [1, 4];
				store.svx_store_encrypted_attach_count = (int) valuepairs [1, 5];
				// Valid is set only after all six fields are assigned. A throw earlier in the
				// method leaves it unchanged.
				store.Valid = true;
			}

			/// <summary>
			/// Uses the same id-to-field mapping as SetInitialValues, so a change to one needs the
			/// same change in the other. Ids outside 0 to 5 are ignored.
			/// </summary>
			protected override void ehSetValue (int lValueID, 
			                                    int newVal)
			{
				using (new Trace.LogFuncScope ()) {
					Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
					switch (lValueID) {
					case 1:
						// DataObj is read inside the lambda, so its value is the one current when
						// set_data runs the lambda.
						Utils.Manipulations.set_data (amPane,
						         () => { DataObj.svx_store_infected_attach_count = newVal; });
						break;
					case 0:
						Utils.Manipulations.set_data (amPane,
						         () => { DataObj.svx_store_processed_attach_count = newVal; });
						break;
					case 2:
						Utils.Manipulations.set_data (amPane,
						         () => { DataObj.svx_store_quarantined_attach_count = newVal; });
						break;
					case 3:
						Utils.Manipulations.set_data (amPane,
						         () => { DataObj.svx_store_replaced_attach_count = newVal; });
						break;
					case 4:
						Utils.Manipulations.set_data (amPane,
						         () => { DataObj.svx_store_unscannable_attach_count = newVal; });
						break;
					case 5:
						Utils.Manipulations.set_data (amPane,
						         () => { DataObj.svx_store_encrypted_attach_count = newVal; });
						break;
					}
				}
			}

			protected override int NumberOfValues
			{
				get {
					return 6;
				}
			}
		}

		/// <summary>
		/// SMTP-side user with 44 counters, ids 0 to 43.
		/// </summary>
		public class SmtpUser : ActivityMonitorBusinessObject.BeaconUser
		{
            public SmtpUser(ActivityMonitorBusinessObject owner)
                : base(owner, true)
            {
            }

			/// <summary>
			/// Checks each link in turn and throws to a local catch, which logs the failure and
			/// returns null. Callers must therefore handle null instead of an exception.
			/// </summary>
			public ActivityMonitorData.SMTPData DataObj
			{
				get {
					ActivityMonitorData.SMTPData result = null;
					try {
						ServerListData<ActivityMonitorData>slData=ServerListDataObject;
						if( slData==null )
							throw new Exception("null ServerListData" );
						ActivityMonitorData amd=slData.AdditionalData;
						if( amd==null )
							throw new Exception("null AdditionalData" );
						result=amd.SmtpDataObj;
						if( result==null )
							throw new Exception("null SMTPData" );
					} catch (Exception ex ) {
						Trace.LogErr ("DataObj not available");
						Trace.LogException (ex);
					} 
					return result;
				}
			}

			/// <summary>
			/// LogSink must be set before calling this. Unlike the update lambdas, it writes into
			/// the smtp argument directly and does not use DataObj.
			/// </summary>
			public void SetInitialValues(ActivityMonitorData.SMTPData smtp)
			{
				// The 44 ids match NumberOfValues, so Zero clears the same set of ids that this
				// method reads.
				object[,] valuepairs = new object[2, 44];
				
				for (int i = 0; i < 44; i++) {
					valuepairs [0, i] = i;
					valuepairs [1, i] = 0;
				}
				
				object oPass = valuepairs;

				LogSink.GetValuesAndStrings (ref oPass);
				valuepairs = (object[,]) oPass;
				
				// determine values from returned pairs
				smtp.svx_smtp_received_msg_count = (int) valuepairs [1, 4];
				smtp.svx_smtp_blocked_hosts_count = (int) valuepairs [1, 0];
				smtp.svx_smtp_blocked_senders_count = (int) valuepairs [1, 1];
				smtp.svx_smtp_rejected_recipients_count = (int) valuepairs [1, 2];
				smtp.svx_smtp_dha_attacks_count = (int) valuepairs [1, 3];
				smtp.svx_smtp_inbound_infected_msg_count = (int) valuepairs [1, 5];
				smtp.svx_smtp_inbound_encrypted_msg_count = (int) valuepairs [1, 6];
				smtp.svx_smtp_inbound_encrypted_attach_msg_count = (int) valuepairs [1, 7];
				smtp.svx_smtp_inbound_spam_msg_count = (int) valuepairs [1, 8];
				smtp.svx_smtp_inbound_suspected_attach_msg_count = (int) valuepairs [1, 9];
				smtp.svx_smtp_inbound_restricted_attach_msg_count = (int) valuepairs [1, 10];
				smtp.svx_smtp_inbound_blocked_phrase_msg_count = (int) valuepairs [1, 11];
				smtp.svx_smtp_inbound_offensive_language_msg_count = (int) valuepairs [1, 12];
				smtp.svx_smtp_inbound_quar_msg_count = (int) valuepairs [1, 13];
				smtp.svx_smtp_inbound_deleted_msg_count = (int) valuepairs [1, 14];
				smtp.svx_smtp_inbound_delivered_msg_count = (int) valuepairs [1, 16];
				smtp.svx_smtp_inbound_replaced_attach_count = (int) valuepairs [1, 15];
				smtp.svx_smtp_inbound_unscannable_msg_count = (int) valuepairs [1, 17];
				smtp.svx_smtp_outbound_infected_msg_count = (int) valuepairs [1, 18];
				smtp.svx_smtp_outbound_encrypted_msg_count = (int) valuepairs [1, 19];
				smtp.svx_smtp_outbound_encrypted_attach_msg_count = (int) valuepairs [1, 20];
				smtp.svx_smtp_outbound_spam_msg_count = (int) valuepairs [1, 21];
				smtp.svx_smtp_outbound_suspected_attach_msg_count = (int) valuepairs [1, 22];
				smtp.svx_smtp_outbound_restricted_attach_msg_count = (int) valuepairs [1, 23];
				smtp.svx_smtp_outbound_blocked_phrase_msg_count = (int) valuepairs [1, 24];
				smtp.svx_smtp_outbound_offensive_language_msg_count = (int) valuepairs [1, 25];
				smtp.svx_smtp_outbound_quar_msg_count = (int) valuepairs [1, 26];
				smtp.svx_smtp_outbound_deleted_msg_count = (int) valuepairs [1, 27];
				// Here too the replaced count comes before the delivered count (28, then 29). In
				// the internal group, spam is id 32, before the encrypted counts at 33 and 34.
				smtp.svx_smtp_outbound_delivered_msg_count = (int) valuepairs [1, 29];
				smtp.svx_smtp_outbound_replaced_attach_count = (int) valuepairs [1, 28];
				smtp.svx_smtp_outbound_unscannable_msg_count = (int) valuepairs [1, 30];
				smtp.svx_smtp_internal_infected_msg_count = (int) valuepairs [1, 31];
				smtp.svx_smtp_internal_encrypted_msg_count = (int) valuepairs [1, 33];
				smtp.svx_smtp_internal_encrypted_attach_msg_count = (int) valuepairs [1, 34];
				smtp.svx_smtp_internal_spam_msg_count = (int) valuepairs [1, 32];
				smtp.svx_smtp_internal_suspected_attach_msg_count = (int) valuepairs [1, 35];
				smtp.svx_smtp_internal_restricted_attach_msg_count = (int) valuepairs [1, 36];
				smtp.svx_smtp_internal_blocked_phrase_msg_count = (int) valuepairs [1, 37];
				smtp.svx_smtp_internal_offensive_language_msg_count = (int) valuepairs [1, 38];
				smtp.svx_smtp_internal_quar_msg_count = (int) valuepairs [1, 39];
				smtp.svx_smtp_internal_deleted_msg_count = (int) valuepairs [1, 40];
				smtp.svx_smtp_internal_delivered_msg_count = (int) valuepairs [1, 42];
				smtp.svx_smtp_internal_replaced_attach_count = (int) valuepairs [1, 41];
				smtp.svx_smtp_internal_unscannable_msg_count = (int) valuepairs [1, 43];
				smtp.Valid = true;
			}


			/// <summary>
			/// Keep this switch in step with SetInitialValues. Ids outside 0 to 43 are ignored.
			/// </summary>
			protected override void ehSetValue (int lValueID, 
			                                    int newVal)
			{
				using (new Trace.LogFuncScope ()) {
					Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
					switch (lValueID) {
					case 4:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_received_msg_count = newVal; });
						break;
					case 0:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_blocked_hosts_count = newVal; });
						break;
					case 1:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_blocked_senders_count = newVal; });
						break;
					case 2:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_rejected_recipients_count = newVal; });
						break;
					case 3:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_dha_attacks_count = newVal; });
						break;
					case 5:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_inbound_infected_msg_count = newVal; });
						break;
					case 6:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_inbound_encrypted_msg_count = newVal; });
						break;
					case 7:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_inbound_encrypted_attach_msg_count = newVal; });
						break;
					case 8:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_inbound_spam_msg_count = newVal; });
						break;
					case 9:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_inbound_suspected_attach_msg_count = newVal; });
						break;
					case 10:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_inbound_restricted_attach_msg_count = newVal; });
						break;
					case 11:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_inbound_blocked_phrase_msg_count = newVal; });
						break;
					case 12:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_inbound_offensive_language_msg_count = newVal; });
						break;
					case 13:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_inbound_quar_msg_count = newVal; });
						break;
					case 14:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_inbound_deleted_msg_count = newVal; });
						break;
					case 16:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_inbound_delivered_msg_count = newVal; });
						break;
					case 15:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_inbound_replaced_attach_count = newVal; });
						break;
					case 17:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_inbound_unscannable_msg_count = newVal; });
						break;
					case 18:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_outbound_infected_msg_count = newVal; });
						break;
					case 19:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_outbound_encrypted_msg_count = newVal; });
						break;
					case 20:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_outbound_encrypted_attach_msg_count = newVal; });
						break;
					case 21:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_outbound_spam_msg_count = newVal; });
						break;
					case 22:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_outbound_suspected_attach_msg_count = newVal; });
						break;
					case 23:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_outbound_restricted_attach_msg_count = newVal; });
						break;
					case 24:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_outbound_blocked_phrase_msg_count = newVal; });
						break;
					case 25:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_outbound_offensive_language_msg_count = newVal; });
						break;
					case 26:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_outbound_quar_msg_count = newVal; });
						break;
					case 27:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_outbound_deleted_msg_count = newVal; });
						break;
					case 29:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_outbound_delivered_msg_count = newVal; });
						break;
					case 28:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_outbound_replaced_attach_count = newVal; });
						break;
					case 30:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_outbound_unscannable_msg_count = newVal; });
						break;
					case 31:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_internal_infected_msg_count = newVal; });
						break;
					case 33:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_internal_encrypted_msg_count = newVal; });
						break;
					case 34:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_internal_encrypted_attach_msg_count = newVal; });
						break;
					case 32:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_internal_spam_msg_count = newVal; });
						break;
					case 35:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_internal_suspected_attach_msg_count = newVal; });
						break;
					case 36:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_internal_restricted_attach_msg_count = newVal; });
						break;
					case 37:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_internal_blocked_phrase_msg_count = newVal; });
						break;
					case 38:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_internal_offensive_language_msg_count = newVal; });
						break;
					case 39:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_internal_quar_msg_count = newVal; });
						break;
					case 40:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_internal_deleted_msg_count = newVal; });
						break;
					case 42:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_internal_delivered_msg_count = newVal; });
						break;
					case 41:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_internal_replaced_attach_count = newVal; });
						break;
					case 43:
						Utils.Manipulations.set_data (amPane,
						         () => { if (DataObj != null) DataObj.svx_smtp_internal_unscannable_msg_count = newVal; });
						break;
					}
				}
			}
			/// <summary>
			/// Zero uses this count, so it must match the highest id in the switch plus one.
			/// </summary>
			protected override int NumberOfValues
			{
				get {
					return 44;
				}
			}
		}

		/// <summary>
		/// Created in the constructor and never replaced, so callers always get the same StoreUser.
		/// </summary>
		StoreUser storeBusinessObject;
		public StoreUser StoreBusinessObject {
			get {
				return storeBusinessObject;
			}
		}

		/// <summary>
		/// Like the store user, created once in the constructor and exposed read-only.
		/// </summary>
		SmtpUser smtpBusinessObject;
		public SmtpUser SmtpBusinessObject {
			get {
				return smtpBusinessObject;
			}
		}
	}
}
