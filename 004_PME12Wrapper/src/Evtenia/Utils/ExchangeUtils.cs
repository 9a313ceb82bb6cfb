using System;
using Microsoft.Exchange.Data.Mime;
using Microsoft.Exchange.Data.Transport;

namespace Evtenia.Utils
{
    static class ExchangeUtils
    {

        public static void AppendHeader(HeaderList Headers, string strHeaderName, string strHeaderValue, bool bReplace)
        {
            using (new Evtenia.Utils.Trace.LogFuncScope())
            {
                Trace.LogInf("strHeaderName=" + strHeaderName);
                Trace.LogInf("strHeaderValue=" + strHeaderValue);
                Trace.LogInf("bReplace=" + bReplace);
                Header header = Headers.FindFirst(strHeaderName);
                if (header != null)
                {
                    Trace.LogInf("Existing matching header found");
                    if (bReplace)
                    {
                        Trace.LogInf("Removing existing matching header");
                        header.RemoveFromParent();
                    }
                    else
                    {
                        Trace.LogInf("Retaining existing matching header");
                        return;
                    }
                }
                Trace.LogInf("Appending new header");
                header = new TextHeader(strHeaderName, strHeaderValue);
                Headers.AppendChild(header);
            }
        }



        /// <summary>
        /// Method adds the given property set to the email . the string is created as  
        /// property str : internallyscanned;  
        /// property val : yes 
        /// property vals are case insensitive.
        /// if the property already exists adds nothing and exits gracefully.
        /// @param MailItem instance whose method will be utilised.
        /// @param string the property string to be set to
        /// @param string the value the property to be set.
        /// </summary>
        public static void SetEmailProperty(MailItem m, string strPropertyKey, string strPropertyVal)
        {
            Object val = null;

            //check if the property already is set in email found
            if (!m.Properties.TryGetValue(strPropertyKey, out val))
            {
                Trace.LogInf("Property not present - adding.");

                // if not found then add it refering the docs at 
                // http://msdn.microsoft.com/en-us/library/microsoft.exchange.data.transport.mailitem.aspx
                try
                {
                    m.Properties.Add(strPropertyKey, strPropertyVal);
                }
                catch (Exception e)
                {
                    Trace.LogWar("Exception while adding property:" + e.Message + ". Continuing.");
                }
            }
            else
            {
                Trace.LogInf("Property found. Value:" + val.ToString());
            }

        }

        /// <summary>
        /// Method inquires whether the property set is true.
        /// property vals are case insensitive.
        /// @param MailItem instance whose method will be utilised.
        /// @param string the property string to be inquired about
        /// @param string the value that the property should take(case insensitive)
        /// </summary>
        /// <returns>
        /// true if the value is set true
        /// false if the value is not set.
        /// </returns>
        public static bool EmailPropertyValueExists(MailItem m, string strPropertyKey, string strPropertyVal)
        {
            Object val = null;
            //check if the property already is set in email found
            if (!m.Properties.TryGetValue(strPropertyKey, out val))
            {
                //the property was not found
                Trace.LogInf("Email does not contain the given property.");
                return false;
            }
            else
            {
                // property found
                Trace.LogInf("Property detected. Checking the value.");
                if (strPropertyVal.ToLower() == val.ToString().ToLower())
                {
                    //the value is compared case insensitive
                    Trace.LogInf("Email contains the given property value.");
                    return true;
                }
                else
                {
                    //the property values do not match
                    Trace.LogInf("Property value not equal. Type: " + val.GetType().ToString() + ", String Value:" + val.ToString());
                    return false;
                }
            }

        }
    }

}
