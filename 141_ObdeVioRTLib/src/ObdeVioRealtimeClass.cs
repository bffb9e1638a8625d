/*
 * Runtime-callable wrapper for a creatable COM class. The extern methods have no managed body, so
 * each call goes to the native object the runtime creates from the class GUID.
 */
namespace ObdeVioRTLib
{
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("6940CFBB-A98A-11D3-80FA-00105A66FB37")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class ObdeVioRealtimeClass : IObdeVioRealtime, ObdeVioRealtime
    {
        
        [DispIdAttribute(1)]
        public virtual extern void About();
        
        [DispIdAttribute(2)]
        [TypeLibFuncAttribute(((short)(64)))]
        public virtual extern int Login([InAttribute()] [MarshalAs(UnmanagedType.BStr)] System.String User, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] System.String Passwort);
        
        [DispIdAttribute(4)]
        public virtual extern void Quit();
    }
}
