/*
 * Checks that the two ad-network traceback integrations return one shared instance and report
 * their name, display name, version and native library paths. It also checks that both report
 * empty class names.
 */
using System;
using System.Reflection;
using Soomla.Traceback;
using Soomla.Traceback.Integrations;
using Xunit;
using static Xunit.Assert;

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

        // Reading the property a second time returns the same object, so each integration is a
        // single shared instance.
        Same(integration, instance.GetValue(null));
        Equal(name, integration.GetIntegrationName());
        Equal(displayName, integration.GetIntegrationDisplayName());
        Equal(version, integration.GetIntegrationVersion());
        // Both library paths are built from the display name, one for iOS and one for Android.
        Equal(new[] {
            "Plugins/iOS/SoomlaTraceback/lib" + displayName + "TracebackIntegration.a",
            "Plugins/Android/SoomlaTraceback/libs/" + displayName + "TracebackIntegration.jar" }, integration.GetDependencies());
        // Both class names are empty strings rather than null.
        Equal("", integration.GetiOSClassName());
        Equal("", integration.GetAndroidClassName());
    }
}
