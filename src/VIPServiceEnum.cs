/// <summary>
/// Sent as c2gs_distinguished_guest.type.
/// </summary>
public enum VIPServiceEnum
{
    CopyQQ = 1,
    BindingQQ = 2,
}
