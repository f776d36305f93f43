/*
 * Carries a single required int, order, under tag 1. Every type name here is fully qualified
 * because the file has no using directives.
 */
namespace ProtoNetWorkMessage
{
namespace pb {
  //@@protoc_insertion_point(namespace_scope)
}  // namespace pb
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"gs2c_continue_sign_in_award")]
  public partial class gs2c_continue_sign_in_award : global::ProtoBuf.IExtensible
  {
    public gs2c_continue_sign_in_award() {}
    
    /// <summary>
    /// For example, order = 7 encodes as 0x08 0x07, and 0 is still written.
    /// </summary>
    private int _order;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int order
    {
      get { return _order; }
      set { _order = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
