using Xunit;
public class SmokeTest
{
    [Fact]
    public void BlockListRoundTrips()
    {
        var cfg = new autoconfigLib.SMTPConfigClass();
        cfg.XML = "<SMTPConfig><BlockList><BlockedHostResponseCode>554</BlockedHostResponseCode></BlockList></SMTPConfig>";
        Assert.Same(cfg.BlockList, cfg.BlockList);
        var r = new autoconfigLib.IPAddressRangeClass { StartIPAddress = "1.2.3.4" };
        cfg.BlockList.BlockedHostsListArray = new object[] { r };
        Assert.Equal("1.2.3.4", ((autoconfigLib.IIPAddressRange)((object[])cfg.BlockList.BlockedHostsListArray)[0]).StartIPAddress);
        Assert.Equal(554, cfg.BlockList.BlockedHostResponseCode);
    }
}
