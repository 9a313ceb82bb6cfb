using System;
using System.Collections.Generic;
using Microsoft.Exchange.Data.Mime;
using Microsoft.Exchange.Data.Transport;
using Evtenia.Utils;

namespace Evtenia.Utils
{
  /// <summary>
  /// Class to provide utility functionality for Exchange products.
  /// </summary>
  static class ExchangeUtils
  {
    /// <summary>
    /// Appends a given Header object to the end of the headers list.
    /// </summary>
    /// <param name="Headers">List of email headers.</param>
    /// <param name="strHeaderName">Header name.</param>
    /// <param name="strHeaderValue">Header contents.</param>
    /// <param name="bReplace">Bool indicating whether or not to overwrite an existing header with the same name.</param>
    public static void AppendHeader(HeaderList Headers, string strHeaderName, string strHeaderValue, bool bReplace)
    {
      using (new Trace.LogFuncScope())
      {
        Trace.LogInf(string.Format("strHeaderName={0}", strHeaderName));
        Trace.LogInf(string.Format("strHeaderValue={0}", strHeaderValue));
        Trace.LogInf(string.Format("bReplace={0}", bReplace));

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
    /// Method to add an email property
    /// </summary>
    /// <param name="m"> Email message item</param>
    /// <param name="strPropertyKey"> Key to property</param>
    /// <param name="strPropertyVal"> Value of the property</param>
    public static void SetEmailProperty(MailItem m, String strPropertyKey, string strPropertyVal)
    {
      Object objPropertyVal;

      if (m.Properties.TryGetValue(strPropertyKey, out objPropertyVal) == false)
      {
        Trace.LogInf("Property not present - adding.");
        try
        {
          m.Properties.Add(strPropertyKey, strPropertyVal);
        }
        catch (Exception ex)
        {
          Trace.LogWar("Exception while adding property:" + ex.Message + ". Continuing.");
        }
      }
      else
      {
        Trace.LogInf("Property found. Value:" + objPropertyVal.ToString());
      }
    }

    /// <summary>
    /// Method to check whether a particular property value is present in the email message item.
    /// </summary>
    /// <param name="m"> Email message item</param>
    /// <param name="strPropertyKey"> Key to property</param>
    /// <param name="strPropertyVal"> Value of the property</param>
    /// <returns> true if the property value is present in the email item else false</returns>
    public static Boolean EmailPropertyValueExists(MailItem m, String strPropertyKey, string strPropertyVal)
    {
      Object objPropertyVal;

      if (m.Properties.TryGetValue(strPropertyKey, out objPropertyVal) == true)
      {
        Trace.LogInf("Property detected. Checking the value.");
        if (strPropertyVal.ToLower() == objPropertyVal.ToString().ToLower())
        {
          Trace.LogInf("Email contains the given property value.");
          return true;
        }
        Trace.LogInf("Property value not equal. Type: " + objPropertyVal.GetType().ToString() + ", String Value:" + objPropertyVal.ToString());
      }
      else
      {
        Trace.LogInf("Email does not contain the given property.");
      }

      return false;
    }


  }
}
