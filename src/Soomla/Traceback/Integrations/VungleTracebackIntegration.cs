using Soomla.Traceback;



namespace Soomla.Traceback.Integrations {
    public class VungleTracebackIntegration : NativeTracebackIntegration {
		private const string TAG = "SoomlaTraceback VungleIntegration";
		
		private static VungleTracebackIntegration _instance;
		

        /// <summary>
        /// The constructor is private, so the only way to get an instance is the Instance property,
        /// which keeps one shared object per process.
        /// </summary>
        private VungleTracebackIntegration() { }


		private static VungleTracebackIntegration Instance {
			get {
				// The instance is created lazily on first access. There is no locking, so two
				// threads reaching this check together could each build one.
				if (_instance == null) {
					_instance = new VungleTracebackIntegration();
				}
				
				return _instance;
			}
		}
		
		
		/**
		 * The name of the current integration
		 */ 
        public override string GetIntegrationName() {
            return "vungle";
        }


		/**
		 * Get the name of the current integration as it appears in the dashboard
		 * This is the name under "Integration"
		 */
		public override string GetIntegrationDisplayName() {
			return "Vungle";
		}

		/**
		 * The version of the current integration
		 */ 
        public override string GetIntegrationVersion() {
            return "4.0.5";
        }
		
		/**
		 * The platform specific dependencies
		 */
		public override string[] GetDependencies() {
			// Both paths are relative to the Unity Assets folder, one native library per platform.
			return new string[] {"Plugins/iOS/SoomlaTraceback/libVungleTracebackIntegration.a", "Plugins/Android/SoomlaTraceback/libs/VungleTracebackIntegration.jar"};
		}
		

		/**
		 * The iOS integration class name
		 */
		public override string GetiOSClassName() {
			return "";
		}
		
		/**
		 * The Android integration class name
		 */
		public override string GetAndroidClassName() {
			return "";
		}
    }
}
