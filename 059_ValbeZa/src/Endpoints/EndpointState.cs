/*
 * Mutable state for one endpoint: an attempt count, a connected flag and the endpoint Uri, held in
 * fields behind unchecked get/set properties.
 */
namespace Endpoints;

using System;
internal class EndpointState
{
    private int attempts;

    private bool connected;

    private Uri endpoint;

    /// <summary>
    /// PageSubscriber.LoadPage reads this as a zero-based index into its Uri list.
    /// </summary>
    public int Attempts
    {
        get
        {
            return attempts;
        }

        set
        {
            attempts = value;
        }
    }

    public bool Connected
    {
        get
        {
            return connected;
        }

        set
        {
            connected = value;
        }
    }

    public Uri Endpoint
    {
        get
        {
            return endpoint;
        }

        set
        {
            endpoint = value;
        }
    }
}
