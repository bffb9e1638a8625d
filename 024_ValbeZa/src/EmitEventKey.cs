/*
 * Describes a key that raises the "restore_account" event and passes its account id as the event
 * argument, while equality and hashing look only at the fixed key name.
 */
using System.Runtime.CompilerServices;

internal class EmitEventKey : EmitKeyBase
{
    private readonly long accountId;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EmitEventKey(long a)
    {
        this.accountId = a;
    }

    public override string KeyName
    {
        get { return "Restore"; }
    }

    public override string EmitEventName
    {
        get { return "restore_account"; }
    }

    public override object EmitArg
    {
        get { return this.accountId; }
    }

    public override bool Equals(EmitKeyBase a)
    {
        // Only KeyName is compared, so two keys with different account ids are equal. A null
        // argument gives false, because null never equals "Restore".
        return "Restore" == a?.KeyName;
    }

    public override int GetHashCode()
    {
        // A constant hash agrees with an equality test that ignores accountId.
        return 0;
    }
}
