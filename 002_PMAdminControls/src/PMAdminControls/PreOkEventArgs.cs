/*
 * Carries a commit flag that starts true and can only be switched off.
 */
using System;

namespace PMAdminControls
{
	public class PreOkEventArgs : EventArgs
	{
		public bool Commit { get; private set; }

		public void DisableCommit()
		{
			Commit = false;
		}

		public PreOkEventArgs()
		{
			Commit = true;
		}
	}
}
