/*
 * Declares a minimal COM view of a spreadsheet font object that exposes only its color and
 * underline as variant-typed properties. Calls go through IDispatch using the dispatch IDs on each
 * accessor, so these IDs and the interface GUID must match those of the COM server for the calls
 * to land on the right members.
 */
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The GUID identifies the COM interface, and TypeIdentifier makes the runtime treat this local
    /// declaration as equivalent to any other interface carrying the same GUID. Objects obtained
    /// from the COM server can therefore be cast to it directly.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.Guid("0002084D-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifier]
    public interface Font
    {
        // 摘要:
        //     Returns or sets a Variant value that represents the color of the object. Read/write.
        [global::System.Runtime.InteropServices.DispId(99)]
        object Color { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)] [global::System.Runtime.InteropServices.DispId(99)] get; [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [param: global::System.Runtime.InteropServices.In] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)] [global::System.Runtime.InteropServices.DispId(99)] set; }
        //
        // 摘要:
        //     Returns or sets an XlUnderlineStyle constant that represents the type of underline
        //     applied to the font. For example, double-underlining a cell in a worksheet. Read/write.
        [global::System.Runtime.InteropServices.DispId(106)]
        object Underline { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)] [global::System.Runtime.InteropServices.DispId(106)] get; [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [param: global::System.Runtime.InteropServices.In] [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)] [global::System.Runtime.InteropServices.DispId(106)] set; }
    }
}
