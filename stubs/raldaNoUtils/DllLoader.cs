// Stand-in for raldaNo.Utils' DllLoader (the vendor's loader of a native library and its cdecl exports) and for
// the native realtime-session engine it loads (<prefix>_64.dll / _32.dll), a device and renderer host for audio,
// video and screen capture, server connection and realtime sessions. Neither is served, and the engine is not
// rebuilt: load() takes any library path and loadDelegate binds the engine's export names to RealtimeEngineStandIn,
// a plain engine with no devices and no server. Exports it doesn't have (e.g. the login-token library's) are not
// found (null), as for a library that lacks them.
using System;
using System.Linq;
using System.Linq.Expressions;

namespace raldaNo.Utils
{
    public class DllLoader
    {
        private readonly string _path;
        private RealtimeEngineStandIn _engine;

        public DllLoader(string path)
        {
            _path = path;
        }

        public string Path
        {
            get { return _path; }
        }

        public bool load()
        {
            _engine = new RealtimeEngineStandIn();
            return true;
        }

        public void unload()
        {
            _engine = null;
        }

        /// <summary>
        /// A delegate of the given type that calls the engine's export of that name; null when the engine has no such
        /// export or the library isn't loaded.
        /// </summary>
        public Delegate loadDelegate(Type delegateType, string exportName)
        {
            var engine = _engine;
            if (engine == null || !RealtimeEngineStandIn.HasExport(exportName))
                return null;

            var invoke = delegateType.GetMethod("Invoke");
            var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            var arguments = Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object))));
            Expression call = Expression.Call(Expression.Constant(engine), typeof(RealtimeEngineStandIn).GetMethod("Call"),
                Expression.Constant(exportName), Expression.Constant(invoke.ReturnType, typeof(Type)), arguments);
            if (invoke.ReturnType == typeof(void))
                call = Expression.Block(typeof(void), call);
            else
                call = Expression.Convert(call, invoke.ReturnType);
            return Expression.Lambda(delegateType, call, parameters).Compile();
        }
    }
}
