/*
 * Supplies fixed values to the NativeTracebackIntegration base class for one integration: an
 * internal name, a display name, a version string, iOS and Android library paths, and empty class
 * names.
 */
using Soomla.Traceback;
using Soomla.Traceback.Integrations;
using Soomla;

namespace Soomla.Traceback.Integrations
{
	public class AdMobTracebackIntegration : NativeTracebackIntegration
	{
		private const string TAG = "SoomlaTraceback AdMobIntegration";
		
		/// <summary>
		/// Built on the first read of Instance and reused afterwards; the private constructor keeps
		/// other code from creating more instances.
		/// </summary>
		private static AdMobTracebackIntegration instance = null;
		private AdMobTracebackIntegration() {}

		private static AdMobTracebackIntegration Instance {
			get {
				if(instance == null) {
					instance = new AdMobTracebackIntegration();
				}
				return instance;
			}
		}

		public override string GetIntegrationName() {
			return "admob";
		}

		public override string GetIntegrationDisplayName() {
			return "AdMob";
		}

		public override string GetIntegrationVersion() {
			return "3.1.0";
		}

		public override string[] GetDependencies() {
			// The iOS static library path comes first, then the Android jar path.
			return new string[]{"Plugins/iOS/SoomlaTraceback/libAdMobTracebackIntegration.a","Plugins/Android/SoomlaTraceback/libs/AdMobTracebackIntegration.jar"};
		}

		public override string GetiOSClassName() {
			return "";
		}

		public override string GetAndroidClassName() {
			return "";
		}
	}
}
