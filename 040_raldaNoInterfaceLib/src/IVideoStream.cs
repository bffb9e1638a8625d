namespace raldaNo.InterfaceLib
{
    /// <summary>
    /// A remote video stream whose frames are drawn into the added controls.
    /// </summary>
    public interface IVideoStream : IRenderStream, IStream
    {
    }
}
