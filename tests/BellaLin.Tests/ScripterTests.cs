/*
 * Checks that property ids map to their script keywords and that an "ISO=100" line yields an
 * IsoScripter.
 */
using BellaLin;
using EDSDKLib;
using Xunit;

public class ScripterTests
{
    [Fact]
    public void ScriptKeywordsMatchTheirProperties()
    {
        Assert.Equal("ISO", PropScripter.CommandName(EDSDK.kEdsPropID_ISOSpeed));
        Assert.Equal("ColorTemperature2", PropScripter.CommandName(EDSDK.kEdsPropID_ColorTemperature2SettingsA));
        Assert.IsType<IsoScripter>(Scripter.CreateScripter("ISO=100"));
    }
}
