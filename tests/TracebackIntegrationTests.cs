using System;
using System.Reflection;
using Soomla.Traceback;
using Soomla.Traceback.Integrations;
using Xunit;

public class TracebackIntegrationTests
{
    // The traceback SDK reads each integration through its private static Instance.
    [Theory]
    [InlineData(typeof(VungleTracebackIntegration), "vungle", "Vungle", "4.0.5")]
    [InlineData(typeof(AdMobTracebackIntegration), "admob", "AdMob", "3.1.0")]
    public void IntegrationReportsItsNameVersionAndNativeFiles(Type type, string name, string displayName, string version)
    {
        PropertyInfo instance = type.GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static);
        var integration = (NativeTracebackIntegration)instance.GetValue(null);

        Assert.Same(integration, instance.GetValue(null));
        Assert.Equal(name, integration.GetIntegrationName());
        Assert.Equal(displayName, integration.GetIntegrationDisplayName());
        Assert.Equal(version, integration.GetIntegrationVersion());
        Assert.Equal(new[] {
            "Plugins/iOS/SoomlaTraceback/lib" + displayName + "TracebackIntegration.a",
            "Plugins/Android/SoomlaTraceback/libs/" + displayName + "TracebackIntegration.jar" }, integration.GetDependencies());
        Assert.Equal("", integration.GetiOSClassName());
        Assert.Equal("", integration.GetAndroidClassName());
    }
}
