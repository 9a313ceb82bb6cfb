/*
 * COM interfaces that bind a wrapper to its inner body-part object after construction;
 * E12Message.BodyPart attaches the MIME root part through IE12BodyPart.
 */
using System;
using System.Runtime.InteropServices;
using PMPolicyEngineLib;
using Microsoft.Exchange.Data.Mime;
using Microsoft.Exchange.Data.Transport;

namespace PME12Wrapper
{
    [Guid("AFB5E970-0389-4024-9605-500F7C8D87CD")]
    public interface IE12BodyPart
    {
        [DispId(1)]void AttachInnerObject(object oInnerBodyPart);
    }

    [Guid("0F6BE2CF-DA41-45e8-9E65-8868B53471F8")]
    public interface IE12BodyParts
    {
        [DispId(1)]void AttachInnerObject(object oInnerBodyPart);
    }
}
