/*
 * Converts raw quarantine record fields into display text. Reason and source-job IDs are parsed
 * from their string form and mapped to text, with unparseable input giving an empty string. Threat
 * data arrives as a two-row object array that is joined into one string and can also be copied
 * into a ListView.
 */
namespace PMAdminControls
{
	using System;
	using System.Collections.Generic; 
	using System.Windows.Forms;

    public class QuarantineUtils
    {
        /// <summary>
        /// Parses reasonID's string form as an int and maps it to a localized reason. The switch
        /// has no default case, so a valid number matching no reason gives an empty string, as do
        /// text such as "abc" and a null reasonID (whose ToString throws); both failures are
        /// caught.
        /// </summary>
        public static String GetReason(object reasonID)
        {
            String reasonText = "";

            try
            {
                int tmpReasonID = int.Parse(reasonID.ToString());

                switch ((EQuarantineReason)tmpReasonID)
                {
                    case EQuarantineReason.QR_VIRUS:
                        reasonText = Properties.Resources.MSG_DETAILS_VIRAL;
                        break;
                    case EQuarantineReason.QR_ENCRYPTED:
                        reasonText = Properties.Resources.MSG_DETAILS_ENCRYPTED;
                        break;
                    case EQuarantineReason.QR_BADATTACHMENT:
                        reasonText = Properties.Resources.MSG_DETAILS_RESTRICTED_ATTCMNT;
                        break;
                    case EQuarantineReason.QR_SUSPECT:
                        reasonText = Properties.Resources.MSG_DETAILS_SUSPC_ATTACMENT;
                        break;
                    case EQuarantineReason.QR_BLOCKPHRASE:
                        reasonText = Properties.Resources.MSG_DETAILS_BLOCKED_PHRASE;
                        break;
                    case EQuarantineReason.QR_OFFENSIVE:
                        reasonText = Properties.Resources.MSG_DETAILS_OFFENSIVE_LANGUAGE;
                        break;
                    case EQuarantineReason.QR_SPAM:
                        reasonText = Properties.Resources.MSG_DETAILS_SPAM;
                        break;
                    case EQuarantineReason.QR_SUSPECT_SPAM:
                        reasonText = Properties.Resources.MSG_DETAILS_SUSPC_SPAM;
                        break;
                    case EQuarantineReason.QR_FAILED:
                        reasonText = Properties.Resources.MSG_DETAILS_SCAN_ERROR;
                        break;
                    case EQuarantineReason.QR_ERROR:
                        reasonText = Properties.Resources.MSG_DETAILS_APPLICATION_ERROR;
                        break;
                }
            }
            catch (Exception)
            {
                reasonText = "";
            }

            return reasonText;
        }

        /// <summary>
        /// Expects an object[,] in which row 0 holds scanned item names and row 1 holds the
        /// matching threat names, one column per finding; any other type throws
        /// InvalidCastException, which is not caught. GetUpperBound(1) is the last column index, so
        /// the loop is inclusive: a [2,3] array gives 2 and visits three columns. A null threat
        /// name is left out of the joined text but still adds a row with empty text.
        /// </summary>
        public static string GetThreatsOrInfections(object threatsOrInfections, ListView listView)
        {
            if (threatsOrInfections == null)
                return null;

            object[,] threatsOrInfectionsArray = (object[,])threatsOrInfections;

            int count = threatsOrInfectionsArray.GetUpperBound(1);
            List<string> threatsOrInfectionsTextList = new List<string>();
            for (int i = 0; i <= count; i++)
            {
                if (threatsOrInfectionsArray[1, i] != null)
                {
                    threatsOrInfectionsTextList.Add(threatsOrInfectionsArray[1, i].ToString()); //threat or infection name
                }
                if (listView != null)
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = threatsOrInfectionsArray[1, i] == null ? "" : threatsOrInfectionsArray[1, i].ToString(); //threat or infection name
                    lvi.SubItems.Add((threatsOrInfectionsArray[0, i] == null ? "" : threatsOrInfectionsArray[0, i].ToString())); //scanned item name
                    listView.Items.Add(lvi);
                }
            }
            // Joins the names with the localized list separator; zero columns yield an empty
            // string, unlike null input, which returns null.
            string threatsOrInfectionsText = String.Join(Properties.Resources.NATLANG_LIST_SEPARATOR, threatsOrInfectionsTextList.ToArray());

            return threatsOrInfectionsText;
        }

        /// <summary>
        /// Parses jobID the same way GetReason does, but unknown numbers map to the UNKNOWN
        /// resource, while unparseable or null input yields an empty string. The SMTP and Realtime
        /// Store labels are literal strings rather than resources.
        /// </summary>
        public static string GetSourceJob(object jobID)
        {
            string sourceJobText = "";

            try
            {
                int tmpJobID = int.Parse(jobID.ToString());

                switch ((EPolicyType)tmpJobID)
                {
                    case EPolicyType.POLICY_SMTP:
                        sourceJobText = "SMTP";
                        break;
                    case EPolicyType.POLICY_REALTIME:
                        sourceJobText = "Realtime Store";
                        break;
                    default:
                        sourceJobText = Properties.Resources.UNKNOWN;
                        break;
                }
            }
            catch (Exception)
            {
                sourceJobText = "";
            }

            return sourceJobText;
        }
    }
}
