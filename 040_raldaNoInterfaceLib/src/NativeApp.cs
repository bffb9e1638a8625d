/*
 * Loads a native library whose file name depends on process bitness, binds its exported init and
 * destroy functions and those of registered components, then starts it with logging settings. init
 * drives the sequence: build the path, load the library, bind delegates, call native init with a
 * stop callback, then let components set up callbacks. Any failure routes through destroy, which
 * reverses the order: unbind components, call native destroy, clear delegates, unload the library.
 * The stop callback raises NativeAppStopped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

using raldaNo.Utils;

using raldaNo.InterfaceLib.NativeAppTypes;
namespace raldaNo.InterfaceLib {
	public class NativeApp : INativeApp {
		/// <summary>
		/// Created by init and null until then; destroy checks for null before unloading.
		/// </summary>
		private DllLoader m_dllLoader = null;

		//
		// Native delegates
		private DelDestroy        m_delDestroy = null;
		private DelInit           m_delInit = null;

		/// <summary>
		/// Filled by subclasses through addComponent; init binds and sets up only the components
		/// registered by then.
		/// </summary>
		private List<IApplicationComponent> m_listComponents = new List<IApplicationComponent>();

		//
		// Native callbacks
		private DelNativeAppStoppedCallback m_delNativeAppStoppedCallback = null;

		public event NativeAppStoppedEventHandler NativeAppStopped;

		//
		// Native delegate types
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelDestroy();

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate ResultEnum DelInit(
			DelNativeAppStoppedCallback			fpCallback,
			IntPtr								pData,
			[MarshalAs(UnmanagedType.LPWStr)] string strLogDirectory,
			LogSeverityEnum						eLogSeverity,
			bool								bFrameLogEnabled,
			bool								PerfLogEnabled
		);

		//
		// Native callback types
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelNativeAppStoppedCallback(IntPtr pData, ResultEnum eResult);

		//
		//
        public NativeApp() { }

		/// <summary>
		/// Returns false if either export could not be bound, and breaks into an attached debugger
		/// in that case.
		/// </summary>
		private bool loadDelegates() {
			// Load required native delegates
			m_delDestroy = (DelDestroy)	m_dllLoader.loadDelegate(typeof(DelDestroy), "destroy");
			m_delInit = (DelInit)		m_dllLoader.loadDelegate(typeof(DelInit), "init");

			if (m_delDestroy != null && m_delInit != null) {
				return true;
			} else {
				if (Debugger.IsAttached) { Debugger.Break(); }
				return false;
			}
		}

		private void unloadDelegates() {
			// Cleared only after native destroy has run, so the callback delegate passed to native
			// init stays referenced, and is not collected, while the native side may still call
			// it.
			m_delNativeAppStoppedCallback = null;
			m_delDestroy = null;
			m_delInit = null;
		}

		//
		//
		protected bool loadDegatesComponents() {
			bool bSuccess = true;
			// Stops at the first component that fails, so the components after it are not bound.
			foreach (IApplicationComponent comp in m_listComponents) {
				bSuccess = comp.loadDelegates(m_dllLoader);
				if (!bSuccess) { break; }
			}
			return bSuccess;
		}

		protected bool setupCallbacksComponents() {
			bool bSuccess = true;
			foreach (IApplicationComponent comp in m_listComponents) {
				bSuccess = comp.setupCallbacks();
				if (!bSuccess) { break; }
			}
			return bSuccess;
		}

		protected void unloadDegatesComponents() {
			// Every registered component is unbound, including any that were skipped after an
			// earlier failure.
			foreach (IApplicationComponent comp in m_listComponents) {
				comp.unloadDelegates();
			}
		}

		protected void addComponent(IApplicationComponent comp) {
			m_listComponents.Add(comp);
		}

		//
		//
		public void destroy() {
			// Unload delegates from the plugins
			unloadDegatesComponents();

			// Unload delegates from the native app
			if (m_delDestroy != null) { m_delDestroy(); }
			unloadDelegates();

			// Release the native app
			if (m_dllLoader != null)
				m_dllLoader.unload();
		}

		public ResultEnum init(
			string					strDllDirectory,
			string					strDllPrefix,
			string					strLogDirectory,
			LogSeverityEnum			eLogSeverity,
			bool					bFrameLogEnabled,
			bool					bPerfLogEnabled
		) {
			ResultEnum eResult = ResultEnum.Error;

			if (strDllDirectory.Length == 0 || strDllPrefix.Length == 0) {
				eResult = ResultEnum.InvalidParameter;
			} else {
				// No separator is inserted: directory "bin/" and prefix "app" give
				// "bin/app_64.dll" in a 64-bit process and "bin/app_32.dll" otherwise.
				string strDllFullPath = strDllDirectory + strDllPrefix;
				if (Environment.Is64BitProcess) {
					strDllFullPath += "_64.dll";
				} else {
					strDllFullPath += "_32.dll";
				}

				// Create the DLL loader
				m_dllLoader = new DllLoader(strDllFullPath);

				if (m_dllLoader.load()) {
					// Check that all delegates have been loaded
					if (loadDelegates() && loadDegatesComponents()) {
						// Callback to return app stop event
						m_delNativeAppStoppedCallback = 
							new DelNativeAppStoppedCallback((pData, eResultStopped) => {
								// Forward the event
								NativeAppStopped?.Invoke(this, eResultStopped);
							});

						// Now call the init factory method
						eResult = m_delInit(m_delNativeAppStoppedCallback, IntPtr.Zero, strLogDirectory, eLogSeverity, bFrameLogEnabled, bPerfLogEnabled);
						// Components set up their callbacks only after native init succeeds, and a
						// failure there turns the result into Error.
						if (eResult == ResultEnum.Success) {
							eResult = setupCallbacksComponents() ? ResultEnum.Success : ResultEnum.Error;
						} 

					} else {
						// Failed to load DLL functions
						eResult = ResultEnum.FunctionNotFoundInDll;
					}
				} else {
					// Failed to load DLL
					eResult = ResultEnum.DllNotFound;
				}

				// Cleanup if necessary
				if (eResult != ResultEnum.Success) {
					// Also calls native destroy whenever its export was bound, even if native init
					// was never reached.
					destroy();
				}
			}

			// Return result to caller
			return eResult;
		}
	}
}
