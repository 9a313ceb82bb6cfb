/*
 * COM-visible result-pane interfaces: a pane receives the admin manager on Initialise and is told
 * when it is shown or hidden. A hoster adds show and hide overloads that take a control CLSID
 * string.
 */
using System;
using System.Runtime.InteropServices;

namespace PMAdminControls
{
    [ComVisible(true)]
    [Guid("28CB6DE9-2C77-4740-83EF-9128A7600182")]
    public interface IResultPane
    {
        void Initialise(IAdminManager iAdminManager);

        void OnHide();

        void OnShow();
    }

    [ComVisible(true)]
    [Guid("332E644C-B94F-459E-9B44-0C85AF285787")]
    public interface IControlHoster : IResultPane
    {
        void OnShow(String sClsidControl);

        void OnHide(String sClsidControl);
    }
}
