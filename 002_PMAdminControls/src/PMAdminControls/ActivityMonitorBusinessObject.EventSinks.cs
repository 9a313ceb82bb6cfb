/*
 * The part of BeaconUser that the Beacon property calls: it hooks the beacon's events (counter
 * values, message-log entries and job log lines) to the user's handlers and unhooks them.
 */
using beaconLib;

namespace PMAdminControls
{
	internal partial class ActivityMonitorBusinessObject
	{
		public abstract partial class BeaconUser
		{
			private void AttachEventSinks(ILocalServ beacon)
			{
				_ILocalServEvents_Event events = (_ILocalServEvents_Event)beacon;
				events.SetValue += ehSetValue;
				events.MessageForLog += ehMessageForLog;
				events.StringForLog += ehStringForLog;
			}

			private void DetachEventSinks(ILocalServ beacon)
			{
				_ILocalServEvents_Event events = (_ILocalServEvents_Event)beacon;
				events.SetValue -= ehSetValue;
				events.MessageForLog -= ehMessageForLog;
				events.StringForLog -= ehStringForLog;
			}
		}
	}
}
