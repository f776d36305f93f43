using System;

namespace ProtoBuf.Meta
{
    /// <summary>
    /// Delegate type used to provide type-format information to the TypeModel
    /// (this can be configured on a per TypeModel basis)
    /// </summary>
    public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}
