/*
 * The part of BlockedAttachmentNamesPage that LoadData calls: fills the attachment-name grid from
 * the policy's blocked attachment names (name and largest size let through).
 */
using autoconfigLib;

namespace PMAdminControls
{
	public partial class BlockedAttachmentNamesPage
	{
		void LoadListAttachmentNames(object blockedAttachmentsArray)
		{
			m_dtAttNames.Rows.Clear();
			m_ulstAttNames.Clear();

			foreach (object o in (object[])blockedAttachmentsArray)
			{
				IBlockedAttachmentName bat = (IBlockedAttachmentName)o;
				AddAttNameRow(bat.AttachmentName, bat.MaxAttachmentSize);
			}
		}
	}
}
