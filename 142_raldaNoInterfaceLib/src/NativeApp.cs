/*
 * Loads the bitness-specific native DLL, binds its init and destroy exports, and drives a list of
 * components through the same lifecycle. init loads the DLL and binds delegates on the app and on
 * every component. It then calls native init with a stopped callback and lets each component
 * register its own callbacks, and any failure runs destroy. destroy tears down in reverse:
 * components unregister, native destroy runs, then the DLL is unloaded. A subclass adds components
 * through addComponent before init.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using raldaNo.Utils;

namespace raldaNo.InterfaceLib {
	public class NativeApp : INativeApp {
		#region Delegates
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelDestroy();
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate ResultEnum DelInit(DelNativeAppStoppedCallback fpCallback, IntPtr pData, Boolean bLoggingEnabled);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelNativeAppStoppedCallback(IntPtr pData, ResultEnum eResult);
		#endregion Delegates

		#region Eventhandler
		public event NativeAppTypes.NativeAppStoppedEventHandler NativeAppStopped;
		#endregion Eventhandler

		#region Private members
		private DllLoader m_dllLoader;
		/// <summary>
		/// Filled by addComponent, and this order is the order of loading, callback setup and
		/// unloading.
		/// </summary>
		private List<IApplicationComponent> m_listComponents = new List<IApplicationComponent>();
		#endregion Private members

		#region delegates
		private DelDestroy m_delDestroy;
		private DelInit m_delInit;
		/// <summary>
		/// Held in a field so the delegate passed to native init is not collected while the native
		/// side may still call it.
		/// </summary>
		private DelNativeAppStoppedCallback m_delNativeAppStoppedCallback;
		#endregion delegates

		#region Constructor/Destructor
		public NativeApp() {
		}
		#endregion Constructor/Destructor

		#region Private members
		private Boolean loadDelegates() {
			this.m_delDestroy = (DelDestroy) this.m_dllLoader.loadDelegate(typeof(DelDestroy), "destroy");
			this.m_delInit = (DelInit) this.m_dllLoader.loadDelegate(typeof(DelInit), "init");

			if ((this.m_delDestroy != null) && (this.m_delInit != null)) {
				return true;
			}
			else {
				if (System.Diagnostics.Debugger.IsAttached) {
					System.Diagnostics.Debugger.Break();
				}

				return false;
			}
		}

		private void unloadDelegates()
		{
			this.m_delNativeAppStoppedCallback = null;
			this.m_delDestroy = null;
			this.m_delInit = null;
		}

		/// <summary>
		/// Stops at the first component that fails and returns false; an empty list yields true.
		/// </summary>
		protected Boolean loadDegatesComponents() {
			Boolean bSuccess = true;
			foreach (IApplicationComponent comp in m_listComponents) {
				bSuccess = comp.loadDelegates(this.m_dllLoader);
				if (!bSuccess) {
					break;
				}
			}
			return bSuccess;
		}

		protected Boolean setupCallbacksComponents() {
			Boolean bSuccess = true;
			foreach (IApplicationComponent comp in m_listComponents) {
				bSuccess = comp.setupCallbacks();
				if (!bSuccess) {
					break;
				}
			}
			return bSuccess;
		}
		
		protected void unloadDegatesComponents() {
			foreach (IApplicationComponent comp in m_listComponents) {
				comp.unloadDelegates();
			}
		}

		protected void addComponent(IApplicationComponent comp) {
			m_listComponents.Add(comp);
		}
		#endregion Private members

		#region INativeApp implementation
		/// <summary>
		/// Order matters: components unregister their native callbacks before native destroy runs,
		/// and the DLL is unloaded last, after every delegate into it is dropped.
		/// </summary>
		public void destroy() {
			this.unloadDegatesComponents();

			if (this.m_delDestroy != null) this.m_delDestroy();

			this.unloadDelegates();

			this.m_dllLoader.unload();
		}

		public ResultEnum init(String strDllDirectory, String strDllPrefix, Boolean bLoggingEnabled) {
			ResultEnum eResult = ResultEnum.Error;

			// No separator is inserted, so strDllDirectory must end with one; for example "bin/"
			// and "native" give "bin/native_64.dll" in a 64-bit process.
			String strDllName = strDllDirectory + strDllPrefix;
			if (Environment.Is64BitProcess) {
				strDllName += "_64.dll";
			} else {
				strDllName += "_32.dll";
			}
			this.m_dllLoader = new raldaNo.Utils.DllLoader(strDllName);
			if (this.m_dllLoader.load()) {
				if (
					loadDelegates() && 
					loadDegatesComponents()
				) {
					this.m_delNativeAppStoppedCallback = delegate (IntPtr pData, ResultEnum eResultStopped) {
						this.NativeAppStopped?.Invoke(this, eResultStopped);
					};

					// Component callbacks are set up only after native init reports Success.
					eResult = this.m_delInit(this.m_delNativeAppStoppedCallback, IntPtr.Zero, bLoggingEnabled);
					if (eResult == ResultEnum.Success) {
						eResult = setupCallbacksComponents() ? ResultEnum.Success : ResultEnum.Error;
					}
				}
				else {
					eResult = ResultEnum.FunctionNotFoundInDll;
				}
			}
			else {
				eResult = ResultEnum.DllNotFound;
			}

			// Any failure, including a missing DLL, runs destroy, so partial loading is undone
			// before the error is returned.
			if (eResult != ResultEnum.Success) {
				this.destroy();
			}

			return eResult;
		}
		#endregion INativeApp implementation
	}
}
